using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using CommonLib;
using Tests.WebClient;
using Xunit;

namespace Tests.WebPages
{
    // A logged-on browser on the site: each postback sends what the page holds (hidden fields, text boxes, checked
    // boxes, selected options) with the fields the user changed, named by control ID or the end of their name.
    class Visitor
    {
        readonly CookieContainer cookies = new CookieContainer();
        readonly string url;
        string path;
        public string Page;

        public Visitor(string url)
        {
            this.url = url;
            Get("Logon.aspx");
            Post("tbUser", "Administrator", "tbPassword", "Adnm-Test-Pass1", "btnLogin", "Log on");
        }

        public string Get(string path) { return Send(path, null, null); }

        public string Post(params string[] fields)
        {
            return Send(path, Encoding.UTF8.GetBytes(string.Join("&", Form(fields).Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value)))), "application/x-www-form-urlencoded");
        }

        public string Click(string imageButton) { return Post(imageButton + ".x", "1", imageButton + ".y", "1"); }

        public string Upload(string fileName, string content, params string[] fields)
        {
            string b = "adnm" + Guid.NewGuid().ToString("N");
            StringBuilder s = new StringBuilder();
            foreach (KeyValuePair<string, string> f in Form(fields))
                s.AppendFormat("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n", b, f.Key, f.Value);
            s.AppendFormat("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\n\r\n{3}\r\n--{0}--\r\n", b, Name("fuLic"), fileName, content);
            return Send(path, Encoding.UTF8.GetBytes(s.ToString()), "multipart/form-data; boundary=" + b);
        }

        public string Text(string id) { return HttpUtility.HtmlDecode(Regex.Match(Page, "id=\"(\\w+_)?" + id + "\"[^>]*>([^<]*)<").Groups[2].Value); }

        public string Value(string id) { string value; return Form(new string[0]).TryGetValue(Name(id), out value) ? value : null; }

        public string Row(string text) { return Regex.Split(Page, "<tr").FirstOrDefault(r => r.Contains(text)) ?? string.Empty; }

        public string InRow(string text, string id) { return Regex.Match(Row(text), "(name=\"|__doPostBack\\(&#39;)([^\"&]*\\$" + Regex.Escape(id) + ")[\"&]").Groups[2].Value; }

        public string Tree(string id, string node) { return HttpUtility.HtmlDecode(Regex.Match(Page, "\\$" + id + "&#39;,&#39;sel\\|([\\d_]+)&#39;\\)\"[^>]*>" + node).Groups[1].Value); }

        Dictionary<string, string> Form(string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Page, "<input ([^>]*)>"))
            {
                string a = m.Groups[1].Value, type = Attr(a, "type") ?? "text", name = Attr(a, "name");
                if (name != null && !a.Contains("disabled=") && !"submit image file button".Contains(type) && (!"checkbox radio".Contains(type) || a.Contains("checked=")))
                    form[name] = Attr(a, "value") ?? (type == "checkbox" ? "on" : string.Empty);
            }
            foreach (Match m in Regex.Matches(Page, "<select [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match o = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!o.Success && !m.Value.Contains("multiple"))
                    o = Regex.Match(m.Groups[2].Value, "<option[^>]* value=\"([^\"]*)\"");
                if (o.Success)
                    form[m.Groups[1].Value] = HttpUtility.HtmlDecode(o.Groups[1].Value);
            }
            for (int i = 0; i < fields.Length; i += 2)
                form[Name(fields[i])] = fields[i].StartsWith("__EVENTTARGET") ? Name(fields[i + 1]) : fields[i + 1];
            return form;
        }

        string Name(string id)
        {
            string suffix = Regex.Match(id, "\\.[xy]$").Value, control = id.Substring(0, id.Length - suffix.Length);
            IEnumerable<string> names = Regex.Matches(Page, "name=\"([^\"]+)\"|__doPostBack\\(&#39;([^&]+)&#39;").Cast<Match>().Select(m => m.Groups[1].Value + m.Groups[2].Value);
            return (control.StartsWith("__") ? control : names.FirstOrDefault(n => n == control || n.EndsWith("$" + control)) ?? control) + suffix;
        }

        static string Attr(string a, string name)
        {
            Match m = Regex.Match(a, "(^|\\s)" + name + "=\"([^\"]*)\"");
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[2].Value) : null;
        }

        string Send(string to, byte[] body, string type)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + to);
            request.CookieContainer = cookies;
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = type;
                using (Stream s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader r = new StreamReader(response.GetResponseStream()))
                {
                    path = response.ResponseUri.PathAndQuery.TrimStart('/');
                    return Page = r.ReadToEnd();
                }
            }
            catch (WebException e) when (e.Response != null)
            {
                string error = new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
                throw new Exception(to + ": " + HttpUtility.HtmlDecode(Regex.Match(error, "<h2[^>]*>(.*?)</h2>.*?<div class=\"details\"[^>]*>(.{0,900})", RegexOptions.Singleline).Value), e);
            }
        }
    }

    // Each job of the web client's pages, run from its page against the service, the test domain and the WMI stand-in.
    public class WebPagesTests : IClassFixture<WebSiteFixture>
    {
        const string Scope = WebSiteFixture.Scope, Test = "OU=ADNM Test," + Scope;
        readonly WebSiteFixture site;

        public WebPagesTests(WebSiteFixture site)
        {
            this.site = site;
            // The trial runs from the desktop program's first start, which records it here (as tests/Service does).
            Tests.Desktop.DesktopTests.RegisterApplication();
            // The computer reports show every column, and the object pickers find users, groups and computers by name, whatever
            // other tests left in the output this site was copied from.
            site.Service.SaveSettings(Settings("Default_ReportColumnSettings.xml"), "ReportColumnSettings.xml");
            site.Service.SaveSettings("<searchsettings>" + string.Concat(new[] { "User", "Group", "Computer" }.Select(t => string.Format(
                "<searchsetting objtype=\"{0}\" isneedand=\"false\" propcolumns=\"name\"><property name=\"name\" searchoptmode=\"1\" /></searchsetting>", t))) + "</searchsettings>", "SearchSettings.xml");
        }

        Visitor Open(string page)
        {
            Visitor v = new Visitor(site.Url);
            v.Get(page);
            return v;
        }

        static void Pick(Visitor v, string opener, string selector, string keyword)
        {
            v.Post(opener, "x");
            v.Post(selector + "$tbKeyWord", keyword, selector + "$btnSearch", "Search");
            v.Post(selector + "$gvData$ctl02$cbRow", "on", selector + "$btnOK", "OK");
        }

        string Settings(string file) { return site.Service.LoadSettings(file); }

        [Fact]
        public void ScopeIsAddedCheckedEditedAndRemoved()
        {
            Visitor v = Open("Manages-Scopes.aspx");
            v.Post("btnAdd", "Add scope");
            // The password is typed before the controllers: the popup's own postbacks keep it until OK.
            v.Post("tbDomain", "adnm.test", "tbScope", Test, "tbUsername", "Administrator@adnm.test", "tbPassword", "Adnm-Test-Pass1", "tbDC", "localhost", "btnAddDC", "Add");
            v.Post("tbDC", "127.0.0.1", "btnAddDC", "Add");
            v.Post("lbDCs", "127.0.0.1", "btnUpDC", "Up");
            v.Post("btnOK", "OK");
            Assert.Contains("dc=\"127.0.0.1,localhost\"", Settings("CommonSettings.xml"));

            // The added scope is the grid's second row, after the test domain's own.
            v.Post("gvScopes$ctl03$btnStatus", "Check");
            Assert.Equal("Success", v.Text("gvScopes_ctl03_lblStatus_1"));
            v.Click("gvScopes$ctl03$imgEdit");
            v.Post("cbEditPwd", "on", "tbPassword", "wrong", "btnOK", "OK");
            v.Post("gvScopes$ctl03$btnStatus", "Check");
            Assert.NotEqual("Success", v.Text("gvScopes_ctl03_lblStatus_1"));
            Assert.NotEmpty(v.Text("gvScopes_ctl03_lblStatus_1"));

            v.Click("gvScopes$ctl03$imgDelete");
            Assert.Contains("removed successfully", v.Page);
            Assert.DoesNotContain(Test, Settings("CommonSettings.xml"));
        }

        [Fact]
        public void AdminIsPickedAndGivenFeatures()
        {
            try
            {
                Visitor v = Open("AdminAccountSettings.aspx?scope=" + HttpUtility.UrlEncode(Scope));
                v.Post("btnAdd", "Add");
                Pick(v, "btnPickAdmin", "ucObjSelector", "testuser2");
                v.Post("cblFeatures$1", "Services", "cblAdminFeatures$3", "DisplaySettings", "btnOK", "OK");

                FeatureManagementInfo admin = CommonSettings.ConvertXmlToClass(Settings("CommonSettings.xml")).Scopes[Scope].ManagedAdmins.featuresmanagementlist.Last();
                Assert.Equal(site.Service.GetGuidFromDistName("CN=testuser2," + Test, Scope), admin.UserGUID);
                Assert.Equal((int)AvailableFeatures.Services, admin.ManagedFeatures[ScheduleFeature.ComputerMgmt]);
                Assert.Equal((int)AdminFeatures.DisplaySettings, admin.ManagedFeatures[ScheduleFeature.AdminMgmt]);
            }
            finally
            {
                site.SetScope(true);
            }
        }

        [Fact]
        public void ComputerSearchSettingsAreSaved()
        {
            Visitor v = Open("AD-Search-Settings.aspx");
            v.Post("computerSettings$BtnAddAttr", "Add");
            v.Post("computerSettings$ddlAttrs", "dnshostname", "computerSettings$cblConds$3", "Equals", "computerSettings$btnOk", "OK");
            v.Post("computerSettings$btnAddAttrRes", "Add");
            v.Post("computerSettings$ddlAttrs", "operatingsystem", "computerSettings$btnOk", "OK");
            v.Post("btnSave", "Save");

            Assert.Equal("Settings saved.", v.Text("lblResult"));
            Assert.Contains("<property name=\"dnshostname\" searchoptmode=\"8\" />", Settings("SearchSettings.xml"));
            Assert.Contains("propcolumns=\"name,operatingsystem\"", Settings("SearchSettings.xml"));
        }

        [Fact]
        public void MailSettingsAreSavedAndATestMailSent()
        {
            Visitor v = Open("Mail-Configuration.aspx");
            string to = Guid.NewGuid().ToString("N") + "@adnm.test";
            v.Post("tbHost", "127.0.0.1", "tbPort", "2525", "tbUser", to, "btnSave", "Save");
            Assert.Contains("<user>" + to + "</user>", Settings("MailConfiguration.xml"));
            v.Post("tbHost", string.Empty, "btnTest", "Test");
            Assert.Equal("The SMTP host was not specified", v.Text("lblResult"));

            v.Post("tbHost", "127.0.0.1", "btnTest", "Test");
            Assert.Equal("Success", v.Text("lblResult"));
            for (int i = 0; i < 20 && !Directory.GetFiles("/tmp/adnm-mail/new").Any(f => File.ReadAllText(f).Contains(to)); i++)
                Thread.Sleep(500);
            Assert.Contains(Directory.GetFiles("/tmp/adnm-mail/new"), f => File.ReadAllText(f).Contains("To: " + to));
        }

        [Fact]
        public void ChosenThemeStylesTheNextPage()
        {
            Visitor v = Open("Display-Settings.aspx");
            v.Post("theme", "rbRed", "btnSave", "Save");
            Assert.Equal("Theme set successfully.", v.Text("lblResult"));
            Assert.Contains("href=\"styles/green.css\"", v.Get("Home.aspx"));
            v.Get("Display-Settings.aspx");
            v.Post("theme", "rbBlue", "btnSave", "Save");
        }

        [Fact]
        public void LicenceFileFailingTheRulesIsRefusedWithItsMessage()
        {
            Visitor v = Open("License-Registration.aspx");
            Assert.Contains("No licences registered.", v.Page);
            v.Upload("licence.txt", "text", "btnRegister", "Register");
            Assert.Contains("Please select xml files only.", v.Text("lblResult"));
            v.Upload("licence.xml", "<licenses><license><key>none</key></license></licenses>", "btnRegister", "Register");
            Assert.Equal("Your license is expired.", v.Text("lblResult"));
        }

        [Fact]
        public void ComputersOfAScopeAreListedBrowsedExportedAndOpened()
        {
            Visitor v = Open("Computer-Management.aspx");
            Assert.Contains(">TESTPC01<", v.Page);
            v.Post("btnBrowse", "Browse");
            v.Post("__EVENTTARGET", "tvObjs", "__EVENTARGUMENT", "ec|0");
            v.Post("__EVENTTARGET", "tvObjs", "__EVENTARGUMENT", "sel|" + v.Tree("tvObjs", "OU=ADNM Test"));
            v.Post("ucScopeSelector$btnOK", "OK");
            Assert.Contains("value=\"" + Test + "\"", v.Page);
            Assert.Contains(">TESTPC01<", v.Page);

            v.Post(v.InRow(">TESTPC01<", "cbSelect"), "on", "__EVENTTARGET", "lnkServices");
            Assert.Equal("TESTPC01", v.Text("lblComp"));
            Assert.Contains(">W32Time<", v.Page);

            v.Get("Computer-Management.aspx");
            string csv = v.Post("__EVENTTARGET", "lnkCSV");
            Assert.StartsWith("Name,Operatingsystem,", csv);
            Assert.Contains("TESTPC01,,", csv);
        }

        [Fact]
        public void EveryTabOfTheComputerLoads()
        {
            // The tabs after the first are reached by their header's postback, as a browser posts it, and show their data in its response.
            Visitor v = Open("Computer-Properties.aspx?name=TESTPC01&feature=Services");
            Assert.NotEmpty(v.Text("UcServices_lblResult"));
            string[] tabs = { "UcComputer_Common_Properties", "UcServices", "UcProcesses", "UcInstalled_Programs", "UcDevices", "UcUserRights" };
            for (int tab = 2; tab < tabs.Length; tab++)
            {
                v.Post("__EVENTTARGET", "tcComProp", "__EVENTARGUMENT", tab.ToString());
                Assert.NotEmpty(v.Text(tabs[tab] + "_lblResult"));
            }
            v.Post("__EVENTTARGET", "tcComProp", "__EVENTARGUMENT", "0");
            Assert.Contains("value=\"CN=TESTPC01," + Test + "\"", v.Page);
            v.Get("Computer-Properties.aspx?name=" + Environment.MachineName + "&feature=Processes");
            v.Post("__EVENTTARGET", "tcComProp", "__EVENTARGUMENT", "6");
            Assert.Equal(Environment.MachineName.ToLower(), v.Text("lblCompName").ToLower());
            Assert.NotEmpty(v.Text("lblSessionResult"));
            Assert.Contains("Records", v.Text("lblEnvResult"));
        }

        [Fact]
        public void ComputerGetsADescriptionAndAManager()
        {
            // TESTPC01 leaves the group first, whatever an earlier run left.
            System.Data.DataTable computer = new System.Data.DataTable("data_action");
            computer.Columns.Add("dn");
            computer.Columns.Add("result");
            computer.Rows.Add("CN=TESTPC01," + Test, string.Empty);
            site.Service.DoActions(ADAction.Unjoin, computer, "CN=Test Group," + Test, ObjectType.Computer, Scope);
            Visitor v = Open("Computer-Properties.aspx?name=TESTPC01&feature=Properties");
            Pick(v, "btnChangeMgr", "ucObjSelector", "testuser2");
            Pick(v, "btnAdd", "ucObjSelector", "Test Group");
            string description = "web " + Guid.NewGuid().ToString("N");
            v.Post("tbDescription", description, "btnApply", "Apply");

            v.Get("Computer-Properties.aspx?name=TESTPC01&feature=Properties");
            Assert.Contains("value=\"" + description + "\"", v.Page);
            Assert.Contains("value=\"CN=testuser2," + Test + "\"", v.Page);
            Assert.Contains("value=\"CN=Test Group," + Test + "\"", v.Page);
        }

        [Fact]
        public void ServiceIsPausedResumedAndGetsAStartType()
        {
            Visitor v = Open("Computer-Properties.aspx?name=TESTPC01&feature=Services");
            v.Post("__EVENTTARGET", v.InRow(">LanmanServer<", "lnkProp"));
            v.Get(Regex.Unescape(Regex.Match(v.Page, "fnOpenModal\\('([^']*)'\\)").Groups[1].Value));
            Assert.Equal("Running", v.Text("lblStatus"));

            v.Post("btnPause", "Pause");
            Assert.Equal("Paused", v.Text("lblStatus"));
            v.Post("btnResume", "Resume");
            Assert.Equal("Running", v.Text("lblStatus"));
            v.Post("cbEditStartType", "on", "ddlTypes", "Manual", "btnApply", "Apply");
            Assert.Contains("selected=\"selected\" value=\"Manual\"", v.Get("Windows-Service-Properties.aspx?service=LanmanServer&name=TESTPC01"));
            v.Post("cbEditStartType", "on", "ddlTypes", "Automatic", "btnApply", "Apply");
            Assert.Equal("0", v.Text("lblResult"));
        }

        [Fact]
        public void ColumnIsHiddenFromTheServicesTable()
        {
            string saved = Settings("ReportColumnSettings.xml");
            try
            {
                Visitor v = Open("Computer-Properties.aspx?name=TESTPC01&feature=Services");
                v.Post("btnShoHideCol", "Columns");
                v.Post("lbSelected", "Description", "btnLeft", "<");
                v.Post("ucShowHideCols$btnOK", "OK");
                Assert.DoesNotContain(">Description</th>", v.Page);
                Assert.Contains(">Path</th>", v.Page);
            }
            finally
            {
                site.Service.SaveSettings(saved, "ReportColumnSettings.xml");
            }
        }

        [Fact]
        public void ProcessIsStartedAndEnded()
        {
            string program = Path.Combine(Path.GetTempPath(), "adnmweb" + Guid.NewGuid().ToString("N").Substring(0, 8));
            File.Copy("/bin/sleep", program);
            Process.Start("chmod", "+x " + program).WaitForExit();
            Visitor v = Open("Computer-Properties.aspx?name=" + Environment.MachineName + "&feature=Processes");
            v.Post("btnStart", "x");
            Assert.Equal("Cannot start process because a file name has not been provided.", v.Text("lblResult"));
            v.Post("tbProcessName", program + " 60", "btnStart", "x");
            Assert.Contains("started successfully", v.Text("lblResult"));

            v.Post("btnRefresh", "Refresh");
            v.Post(v.InRow(">" + Path.GetFileName(program) + "<", "btnKill"), "End");
            Assert.Contains("stopped successfully", v.Text("lblResult"));
            File.Delete(program);
        }

        [Fact]
        public void ComputerIsConnectedWithOtherCredentials()
        {
            Visitor v = Open("Connect-Computer.aspx?feature=Devices");
            v.Post("btnOK", "OK");
            Assert.Equal("Please enter the computer name", v.Text("lblResult"));
            Pick(v, "btnSelectComp", "ucObjSelector", "TESTPC");
            v.Post("tbUser", "Administrator@adnm.test", "tbPassword", "Adnm-Test-Pass1", "btnOK", "OK");

            Assert.Equal("?feature=Devices&name=TESTPC01", v.Value("hfVal"));
            v.Get("Computer-Properties.aspx" + v.Value("hfVal"));
            Assert.Contains("Records", v.Text("UcDevices_lblResult"));
        }

        [Fact]
        public void UserJoinsAndLeavesAGroupAndIsDisabledAndEnabled()
        {
            Visitor v = Open("AD-Object-Actions.aspx?f=Join");
            v.Post("btnAction", "x");
            Assert.Equal("Please select the group.", v.Text("lblError"));
            // The first removal leaves the user out of the group, whatever an earlier run left.
            string[] actions = { "Unjoin", "Join", "Unjoin", "Disable", "Enable" };
            for (int i = 0; i < actions.Length; i++)
            {
                v.Get("AD-Object-Actions.aspx?f=" + actions[i]);
                if (actions[i].EndsWith("oin"))
                    Pick(v, "btnbrowseGroup", "ucObjSelector", "Test Group");
                Pick(v, "btnAddObjs", "ucAddObjSel", "testuser3");
                v.Post("btnAction", "x");
                Assert.True(i == 0 || v.Row("CN=testuser3," + Test).Contains("successfully"), actions[i]);
            }
        }

        [Fact]
        public void ScheduleIsCreatedEditedAndRemoved()
        {
            Visitor v = Open("New-Schedule.aspx");
            string name = "web " + Guid.NewGuid().ToString("N");
            DateTime due = DateTime.Now.AddHours(1);
            v.Post("tbName", name, "StartNextButton", "Next");
            v.Post("rblTime", "Daily", "tbStartDate", DateTime.Today.ToString("MM/dd/yyyy"),
                "tbHour", (due.Hour % 12).ToString(), "ddlAMPM", due.Hour > 12 ? "PM" : "AM", "tbMinute", "0", "StepNextButton", "Next");
            v.Post("StepNextButton", "Next");
            v.Post("FinishButton", "Finish");
            Assert.Equal("Please select the computers and features.", v.Text("lblResult"));
            v.Post("FinishPreviousButton", "Previous");
            v.Post("btnAdd", "Add action");
            Pick(v, "btnBrowse", "ucSelectObjects", "TESTPC");
            v.Post("cblFeatures$1", "Services", "ucScheAction$btnOK", "OK");
            v.Post("StepNextButton", "Next");
            v.Post("FinishButton", "Finish");
            Assert.Contains("Active", v.Row(name));

            v.Click(v.InRow(name, "imgEdit"));
            Assert.Equal(name, v.Value("tbName"));
            v.Post("tbName", name + " edited", "StartNextButton", "Next");
            Assert.Contains("value=\"" + (due.Hour % 12) + "\"", v.Page);
            v.Post("wizSchedule$tbEndDate", due.AddDays(9).ToString("MM/dd/yyyy"), "StepNextButton", "Next");
            v.Post("StepNextButton", "Next");
            v.Post("FinishButton", "Finish");
            Assert.Contains("features=\"2\"", site.Service.LoadAllConfiguredSchedules().Single(s => s.Contains(name)));
            Assert.Contains("Active", v.Row(name + " edited"));

            v.Click(v.InRow(name + " edited", "imgDelete"));
            Assert.DoesNotContain(site.Service.LoadAllConfiguredSchedules(), s => s.Contains(name));
        }

        [Fact]
        public void PlaceholderPagesOpen()
        {
            Visitor v = new Visitor(site.Url);
            Assert.Contains("<h2>User Management</h2>", v.Get("User-Management.aspx"));
            Assert.Contains("<h2>Bulk Management</h2>", v.Get("Bulk-Management.aspx"));
            Assert.Contains(">alex morgan<", v.Get("Bulk-Object-Create.aspx"));
        }
    }
}
