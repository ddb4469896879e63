using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using CommonLib;
using IADManager;
using Xunit;

namespace Tests.WebClient
{
    // The web client as its users reach it: the site (WebClient/site, bin/ from the test output) started by
    // scripts/start-web.sh (fastcgi-mono-server4 behind nginx) and the service SELNELIAService.exe under mono-service,
    // both from a copy of the test output in a temporary folder, on free ports. Needs the test domain
    // (scripts/test-domain.sh tests/bin). The domain's Administrator is made the administrator of its scope, with every
    // feature unless a test asks for fewer, as the scope's admin page does (through the service).
    public class WebSiteFixture : IDisposable
    {
        public const string Scope = "DC=adnm,DC=test";
        static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(WebSiteFixture).Assembly.CodeBase).LocalPath);
        static readonly string Root = Path.GetFullPath(Path.Combine(Bin, "..", ".."));
        readonly string dir = Path.Combine(Path.GetTempPath(), "adnm-web-" + Guid.NewGuid().ToString("N"));
        readonly Process service;
        readonly int webPort = FreePort();
        public readonly IAdnwManager Service;
        public string Url { get { return "http://127.0.0.1:" + webPort + "/"; } }

        public WebSiteFixture()
        {
            string svc = Path.Combine(dir, "service"), site = Path.Combine(dir, "site");
            // The test domain's computer answers WMI through the stand-in's data file of this machine.
            File.Copy(Path.Combine(Bin, "machines", "localhost.xml"), Path.Combine(Bin, "machines", "TESTPC01.xml"), true);
            Copy(Bin, svc);
            Copy(Path.Combine(Root, "WebClient", "site"), site);
            int port = FreePort();
            new ServiceSettings { TcpPort = port, InstalledDate = DateTime.Now }.Save(Path.Combine(svc, CommonVariables.ConfigDirName, "ServiceSettings.xml"));
            service = Process.Start(new ProcessStartInfo("mono-service", string.Format("--debug -l:{0}/service.lock -d:{0} SELNELIAService.exe", svc))
                { UseShellExecute = false, WorkingDirectory = svc });
            for (int i = 0; i < 60 && !Listens(port); i++)
                Thread.Sleep(500);
            Service = new ServiceClient("localhost", port.ToString()).AdMgrInterface;
            SetScope(true);

            new ClientSettings { ServerName = "localhost", TcpPort = port }.Save(Path.Combine(site, "ClientSettings.xml"));
            Assert.Equal(0, Script("--port", webPort.ToString(), "--fastcgi-port", FreePort().ToString(), "--site", site, Bin));
        }

        public void SetScope(bool withScope, int features = 0x37FF, int adminFeatures = 0x1F)
        {
            CommonSettings settings = CommonSettings.ConvertXmlToClass(Service.LoadSettings("CommonSettings.xml"));
            if (!withScope)
            {
                settings.Scopes.Clear();
            }
            else
            {
                ScopeManagement scope = CommonSettings.ConvertXmlToClass(File.ReadAllText(Path.Combine(Bin, CommonVariables.ConfigDirName, "CommonSettings.xml"))).Scopes[Scope];
                scope.ManagedAdmins = new FeatureManagement();
                scope.ManagedAdmins.featuresmanagementlist.Add(Admin("CN=Administrator,CN=Users," + Scope, features, adminFeatures));
                settings.Scopes[Scope] = scope;
            }
            Assert.True(Service.SaveSettings(settings.ConvertClassObjToXml(), "CommonSettings.xml"));
        }

        FeatureManagementInfo Admin(string dn, int features, int adminFeatures)
        {
            FeatureManagementInfo admin = new FeatureManagementInfo { UserGUID = Service.GetGuidFromDistName(dn, Scope) };
            admin.ManagedFeatures[ScheduleFeature.ComputerMgmt] = features;
            admin.ManagedFeatures[ScheduleFeature.AdminMgmt] = adminFeatures;
            return admin;
        }

        public void Dispose()
        {
            Script("--stop", "--port", webPort.ToString());
            service.Kill();
            Directory.Delete(dir, true);
        }

        static int Script(params string[] args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("bash", Path.Combine(Root, "scripts", "start-web.sh") + " " + string.Join(" ", args)) { UseShellExecute = false }))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        static void Copy(string from, string to)
        {
            foreach (string d in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(to + d.Substring(from.Length));
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(f, to + f.Substring(from.Length));
        }

        static bool Listens(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    // A browser session: cookies kept, redirects followed, forms posted back with their hidden fields.
    class Browser
    {
        readonly CookieContainer cookies = new CookieContainer();
        readonly string url;
        public string Page;
        public Uri Address;

        public Browser(string url) { this.url = url; }

        public string Get(string path) { return Send(path, null); }

        public string Post(string path, params string[] fields)
        {
            List<string> form = new List<string>();
            foreach (Match m in Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form.Add(m.Groups[1].Value + "=" + HttpUtility.UrlEncode(HttpUtility.HtmlDecode(m.Groups[2].Value)));
            for (int i = 0; i < fields.Length; i += 2)
                form.Add(fields[i] + "=" + HttpUtility.UrlEncode(fields[i + 1]));
            return Send(path, string.Join("&", form));
        }

        public string LogOn(string user, string password)
        {
            Get("Logon.aspx");
            Match scope = Regex.Match(Page, "<option[^>]*value=\"([^\"]*)\"");
            if (!scope.Success)
                return Post("Logon.aspx", "tbUser", user, "tbPassword", password, "btnLogin", "Log on");
            return Post("Logon.aspx", "ddlScopes", HttpUtility.HtmlDecode(scope.Groups[1].Value), "tbUser", user, "tbPassword", password, "btnLogin", "Log on");
        }

        string Send(string path, string form)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + path);
            request.CookieContainer = cookies;
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                using (StreamWriter w = new StreamWriter(request.GetRequestStream()))
                    w.Write(form);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader r = new StreamReader(response.GetResponseStream()))
            {
                Address = response.ResponseUri;
                return Page = r.ReadToEnd();
            }
        }
    }

    public class WebClientTests : IClassFixture<WebSiteFixture>
    {
        readonly WebSiteFixture site;

        public WebClientTests(WebSiteFixture site) { this.site = site; }

        static bool Shown(string page, string id) { return Regex.IsMatch(page, "id=\"(\\w+_)?" + id + "\""); }

        [Fact]
        public void AdministratorLogsOnToHomeWithEveryTileAndMenu()
        {
            Browser b = new Browser(site.Url);
            string home = b.LogOn("Administrator", "Adnm-Test-Pass1");

            Assert.EndsWith("/Home.aspx", b.Address.AbsolutePath);
            Assert.Contains("Welcome Administrator", home);
            Assert.Contains("Scope: " + WebSiteFixture.Scope, home);
            foreach (string tile in new[] { "MainContent_Services", "MainContent_Sessions", "MainContent_SystemInfo", "MainContent_ManageScopes", "ctl00_Registration" })
                Assert.True(Shown(home, tile), tile);
        }

        [Fact]
        public void AdministratorSeesOnlyTheTilesAndMenusOfItsFeatures()
        {
            site.SetScope(true, (int)(AvailableFeatures.Services | AvailableFeatures.Processes), 0);
            try
            {
                string home = new Browser(site.Url).LogOn("Administrator", "Adnm-Test-Pass1");

                Assert.True(Shown(home, "MainContent_Services") && Shown(home, "MainContent_Processes"));
                Assert.False(Shown(home, "MainContent_Programs") || Shown(home, "MainContent_ManageScopes") || Shown(home, "ctl00_ManageScopes"));
            }
            finally
            {
                site.SetScope(true);
            }
        }

        [Fact]
        public void WrongPasswordShowsTheServiceMessage()
        {
            Browser b = new Browser(site.Url);
            string page = b.LogOn("Administrator", "wrong");

            Assert.EndsWith("/Logon.aspx", b.Address.AbsolutePath);
            Assert.Matches("<span id=\"lblResult\"[^>]*>[^<]+</span>", page);
        }

        [Fact]
        public void PageOpenedWithoutLogonGoesToLogonAndBackAfterIt()
        {
            Browser b = new Browser(site.Url);
            b.Get("Display-Settings.aspx");
            Assert.EndsWith("/Logon.aspx", b.Address.AbsolutePath);

            b.LogOn("Administrator", "Adnm-Test-Pass1");
            Assert.EndsWith("/Display-Settings.aspx", b.Address.AbsolutePath);
        }

        [Fact]
        public void LogoutEndsTheSession()
        {
            Browser b = new Browser(site.Url);
            b.LogOn("Administrator", "Adnm-Test-Pass1");
            b.Get("Logon.aspx?logout=1");
            b.Get("Home.aspx");

            Assert.EndsWith("/Logon.aspx", b.Address.AbsolutePath);
        }

        [Fact]
        public void AboutAndDefaultShowTheirPagesInTheMaster()
        {
            Browser b = new Browser(site.Url);
            b.LogOn("Administrator", "Adnm-Test-Pass1");

            Assert.Contains("<h2>About</h2>", b.Get("About.aspx"));
            Assert.Matches("id=\"ctl00_MainContent_SiteMapPath1\".*Start", b.Get("Default.aspx"));
        }

        [Fact]
        public void WithNoScopeTheDefaultAdminIsSentToAddOne()
        {
            site.SetScope(false);
            try
            {
                Browser b = new Browser(site.Url);
                Assert.DoesNotContain("Authentication failed", b.LogOn("admin", "admin"));
                Assert.Contains("<a href='Manages-Scopes.aspx'>here</a>", b.Page);
                Assert.Contains("Add scope", b.Get("Manages-Scopes.aspx"));
                Assert.Contains("Authentication failed", new Browser(site.Url).LogOn("admin", "wrong"));
            }
            finally
            {
                site.SetScope(true);
            }
        }
    }
}
