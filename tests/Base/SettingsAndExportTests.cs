using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CommonLib;
using GeneralLib.Export;
using Xunit;

namespace Tests.Base
{
    public class SettingsAndExportTests
    {
        [Fact]
        public void ServiceSettingsKeepPortAndEncryptedInstallDate()
        {
            string path = Path.GetTempFileName();
            DateTime installed = new DateTime(2026, 11, 30, 8, 15, 0);
            new ServiceSettings { TcpPort = 8890, InstalledDate = installed }.Save(path);

            ServiceSettings loaded = ServiceSettings.Load(path);

            Assert.Equal(8890, loaded.TcpPort);
            Assert.Equal(installed, loaded.InstalledDate);
            Assert.DoesNotContain("2026", File.ReadAllText(path));
            Assert.Null(ServiceSettings.Load(path + ".missing"));
        }

        [Fact]
        public void ScopePasswordIsStoredEncryptedAndReadBack()
        {
            CommonSettings settings = new CommonSettings { Scopes = new Dictionary<string, ScopeManagement>() };
            settings.Scopes["DC=adnm,DC=test"] = new ScopeManagement
            {
                DomainName = "adnm.test", Scope = "DC=adnm,DC=test", Username = "Administrator", Password = "S3cret!pw",
                DomainControllers = new List<string> { "127.0.0.1" }, ManagedAdmins = new FeatureManagement()
            };

            string xml = settings.ConvertClassObjToXml();
            ScopeManagement scope = CommonSettings.ConvertXmlToClass(xml).Scopes["DC=adnm,DC=test"];

            Assert.DoesNotContain("S3cret!pw", xml);
            Assert.Equal("S3cret!pw", scope.Password);
            Assert.Equal("127.0.0.1", scope.DomainControllers[0]);
        }

        [Fact]
        public void TableExportedToCsvAndHtmlReadsBack()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Status");
            table.Rows.Add("Spooler", "Running");
            table.Rows.Add("W32Time", "Stopped");
            string csv = Path.GetTempFileName();
            string html = Path.GetTempFileName();

            CSVUtil.CreateCsvFile(csv, table);
            HTMLUtil.CreateHTMLFile(html, "Services <all>", HtmlTheme.Blue, table);

            DataTable read = CSVUtil.GetDatatableFromCSV(csv);
            Assert.Equal("Spooler", read.Rows[0]["Name"]);
            Assert.Equal("Stopped", read.Rows[1]["Status"]);
            string page = File.ReadAllText(html);
            Assert.Contains("Services &lt;all&gt;", page);
            Assert.Contains("Stopped", page);
            Assert.Throws<FileNotFoundException>(() => CSVUtil.GetDatatableFromCSV(csv + ".missing"));
        }
    }
}
