using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using CommonLib;
using GeneralLib.SchedulerUtil;
using IADManager;
using Xunit;

namespace Tests.Service
{
    // The service program as it runs for its users: SELNELIAService.exe under mono-service, from the test output folder
    // (its port in Configurations/ServiceSettings.xml), called through IADManager.ServiceClient over net.tcp. Needs the
    // test domain (scripts/test-domain.sh tests/bin): its computer TESTPC01 is also the WMI stand-in's computer here
    // (machines/TESTPC01.xml, a copy of localhost.xml).
    public class ServiceFixture : IDisposable
    {
        public const string Scope = "DC=adnm,DC=test";
        public static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(ServiceFixture).Assembly.CodeBase).LocalPath);
        public readonly IAdnwManager Service;
        readonly Process host;

        public ServiceFixture()
        {
            File.Copy(Path.Combine(Bin, "machines", "localhost.xml"), Path.Combine(Bin, "machines", "TESTPC01.xml"), true);
            int port = FreePort();
            Directory.CreateDirectory(Path.Combine(Bin, CommonVariables.ConfigDirName));
            new ServiceSettings { TcpPort = port, InstalledDate = DateTime.Now }.Save(Path.Combine(Bin, CommonVariables.ConfigDirName, "ServiceSettings.xml"));
            host = Process.Start(new ProcessStartInfo("mono-service", string.Format("--debug -l:{0}/svc{1}.lock -d:{2} SELNELIAService.exe", Path.GetTempPath(), port, Bin))
                { UseShellExecute = false, WorkingDirectory = Bin });
            for (int i = 0; i < 60 && !Listens(port); i++)
                Thread.Sleep(500);
            Service = new ServiceClient("localhost", port.ToString()).AdMgrInterface;

            FeatureColumnSettings columns = new FeatureColumnSettings();
            columns.AllFeatureColumns[AvailableFeatures.Services] = new Dictionary<string, string> { { "Name", "Name" }, { "State", "State" } };
            Service.SaveSettings(FeatureColumnSettings.GetXmlStringFromInstance(columns), "ReportColumnSettings.xml");
        }

        public void Dispose()
        {
            host.Kill();
        }

        static bool Listens(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    public class ServiceTests : IClassFixture<ServiceFixture>
    {
        const string Scope = ServiceFixture.Scope;
        readonly IAdnwManager service;

        public ServiceTests(ServiceFixture fixture)
        {
            service = fixture.Service;
        }

        string ComputerGuid() => service.GetGuidFromDistName("CN=TESTPC01,OU=ADNM Test," + Scope, Scope);

        [Fact]
        public void HelloAndSettingsSavedThenLoaded()
        {
            Assert.Equal("Hello World", service.HelloWorld());
            string settings = "<searchsettings><searchsetting objtype=\"Computer\" isneedand=\"false\" propcolumns=\"name,distinguishedname\"><property name=\"cn\" searchoptmode=\"1\" /></searchsetting></searchsettings>";
            Assert.True(service.SaveSettings(settings, "SearchSettings.xml"));
            Assert.True(XNode.DeepEquals(XElement.Parse(settings), XElement.Parse(service.LoadSettings("SearchSettings.xml"))));
        }

        [Fact]
        public void DirectoryObjectsFoundAndNamedFromGuids()
        {
            HelloAndSettingsSavedThenLoaded(); // the search settings the picker reads

            DataTable found = service.GetADobjProperties(Scope, ObjectType.Computer, "TESTPC", Scope);
            DataRow row = found.Rows.Cast<DataRow>().Single(r => (string)r["name"] == "TESTPC01");

            Assert.Equal(ComputerGuid(), row["objectguid"]);
            Assert.Equal(new List<string> { "TESTPC01" }, service.GetNamesFromGuids(new List<string> { ComputerGuid() }, Scope, "name"));
            Assert.Equal("TESTPC01$", service.LoadComputerADProperties("TESTPC01", null, Scope, null)["samaccountname"]);
        }

        [Fact]
        public void ServicesListedStoppedAndStarted()
        {
            string message;
            DataTable services = service.GetNetworkMgtData(AvailableFeatures.Services, "TESTPC01", "", Scope, "", out message);
            Assert.Contains("W32Time", services.Rows.Cast<DataRow>().Select(r => r["Name"]));

            Assert.Equal("0", service.StopService("TESTPC01", "", Scope, "", "W32Time", out message));
            Assert.Equal("Stopped", service.GetNetworkMgtData(AvailableFeatures.Services, "TESTPC01", "", Scope, "", out message)
                .Rows.Cast<DataRow>().Single(r => (string)r["Name"] == "W32Time")["State"]);
            Assert.Equal("0", service.StartService("TESTPC01", "", Scope, "", "W32Time", out message));
        }

        [Fact]
        public void UnknownServiceAndUnknownScopeAreRefused()
        {
            string message;
            Dictionary<ScheduleFeature, int> features;
            Assert.Equal(string.Empty, service.StopService("TESTPC01", "", Scope, "", "NoSuchService", out message));
            Assert.False(service.IsAccessiblePerson("testuser1", "Adnm-User-Pass1", "DC=nowhere,DC=test", out message, out features));
        }

        [Fact]
        public void LicencesOfTheScopesAreInTrial()
        {
            // The trial runs from the first start of the desktop program, which writes this date (DesktopClient Program.RegisterApplication).
            Tests.Desktop.DesktopTests.RegisterApplication();

            string message;
            Assert.Equal(LicStatus.Trial, service.ValidateLicenses(out message)["adnm.test"]);
        }

        [Fact]
        public void ScheduleDueRunsItsReportAndMailsIt()
        {
            // The SMTP server of scripts/start-smtp.sh (started by scripts/test.sh): 127.0.0.1:2525, mails in /tmp/adnm-mail/new.
            MailServerConfiguration mail = new MailServerConfiguration { HostName = "127.0.0.1", Port = 2525, SenderId = "adnm@adnm.test", LoginMailId = "adnm@adnm.test", LoginPassword = "" };
            Assert.True(service.SaveSettings(mail.ConvertClassObjToXml(), "MailConfiguration.xml"));

            DateTime due = DateTime.Now.AddSeconds(75);
            string subject = "Services of TESTPC01 " + Guid.NewGuid();
            NWMSchedule target = new NWMSchedule { Scope = Scope, MailSubject = subject, TargetMailIds = new List<string> { "admin@adnm.test" } };
            target.Info.Add(new NWMScheduleInfo { CompGuids = new List<string> { ComputerGuid() }, FeaturesCode = (int)AvailableFeatures.Services });
            ASNScheduler schedule = new ASNScheduler
            {
                ScheduleId = Guid.NewGuid().ToString(), ScheduleName = "services", ScheType = ScheduleType.Once, Status = ScheduleStatus.Enabled,
                ScheInstance = new OnceSchedule(due.Date, due.Hour, due.Minute), TargetStr = target.GetXmlStringFromInstance()
            };
            try
            {
                Assert.True(service.SaveSchedule(schedule.GetStringFromInstance()));

                Func<string> sent = () => Directory.GetFiles("/tmp/adnm-mail/new").FirstOrDefault(f => File.ReadAllText(f).Contains("Subject: " + subject));
                for (int i = 0; i < 120 && sent() == null; i++)
                    Thread.Sleep(1000);

                Assert.NotNull(sent());
                string reports = Path.Combine(ServiceFixture.Bin, ScheduleUtil.ScheduleDirName, schedule.ScheduleId);
                Assert.Contains("W32Time", File.ReadAllText(Directory.GetFiles(reports, "*_TESTPC01.html").Single()));
            }
            finally
            {
                service.RemoveSchedule(schedule.ScheduleId);
            }
        }
    }
}
