using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonLib;
using DesktopClient;
using SELNELIAUtil;
using Xunit;

namespace Tests.Desktop
{
    /// <summary>
    /// The desktop program's start jobs (007) against the Samba test domain of scripts/test-domain.sh and the
    /// scope it wrote into this folder's Configurations/CommonSettings.xml. Needs a display (DISPLAY).
    /// </summary>
    public class DesktopTests
    {
        static readonly string Domain = Environment.GetEnvironmentVariable("ADNM_DOMAIN");
        static readonly string Scope = "DC=" + Domain.Replace(".", ",DC=");

        /// <summary>
        /// Program.Main's first step: the first-run record under HKCR\.aadnm. Mono writes a key left open (as
        /// RegisterApplication leaves it when no browser opens the product page) about three seconds later; the
        /// flush writes it now, for the service's process to read.
        /// </summary>
        internal static void RegisterApplication()
        {
            typeof(FormMain).Assembly.GetType("DesktopClient.Program")
                .GetMethod("RegisterApplication", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".aadnm"))
                key.Flush();
        }

        [Fact]
        public void FirstRunIsRecordedAndTheTrialRunsFourteenDaysFromIt()
        {
            RegisterApplication();
            string info;
            DateTime installed = ServiceHelperUtilNative.GetInstalledDate(out info);

            Assert.InRange(installed, DateTime.Now.AddYears(-1), DateTime.Now);
            LicStatus expected = installed.AddDays(14) > DateTime.Now ? LicStatus.Trial : LicStatus.TrialExpired;
            Assert.Equal(expected, ADActionUtilNative.ValidateLicenses()[Domain]);
        }

        [Fact]
        public void TheTestDomainsScopeBecomesTheCurrentScope()
        {
            RegisterApplication();
            FormMain.DicLicenseStatus = ADActionUtilNative.ValidateLicenses();
            using (FormMain form = new FormMain())
            {
                form.LoadScopes();
                Assert.Equal(Scope, form._currentScope, StringComparer.InvariantCultureIgnoreCase);
            }
        }

        [Fact]
        public void AScopeWhoseControllerDoesNotAnswerIsNotTaken()
        {
            RegisterApplication();
            string path = Path.Combine(CommonVariables.GetConfigDirectory, ConstString.CommonSettingsXmlFileName);
            string saved = File.ReadAllText(path);
            try
            {
                CommonSettings settings = CommonSettings.ConvertXmlToClass(saved);
                settings.Scopes.Clear();
                settings.Scopes["DC=unreachable,DC=test"] = new ScopeManagement
                {
                    DomainName = "unreachable.test", Scope = "DC=unreachable,DC=test", Username = "Administrator", Password = "x",
                    DomainControllers = new List<string> { "127.0.0.2" }, ManagedAdmins = new FeatureManagement()
                };
                File.WriteAllText(path, settings.ConvertClassObjToXml());
                FormMain.DicLicenseStatus = ADActionUtilNative.ValidateLicenses();
                using (FormMain form = new FormMain())
                {
                    form.LoadScopes();
                    Assert.NotEqual("DC=unreachable,DC=test", form._currentScope);
                }
            }
            finally
            {
                File.WriteAllText(path, saved);
            }
        }

        [Fact]
        public void EveryThemeOfTheMenuHasItsColours()
        {
            foreach (string menuText in new[] { "Red", "Gray", "Blue", "Green" })
            {
                ASNThemeManager manager = new ASNThemeManager((ASNThemes)Enum.Parse(typeof(ASNThemes), menuText, true));
                foreach (PropertyInfo colour in typeof(ASNThemeManager).GetProperties().Where(p => p.PropertyType == typeof(Color)))
                    Assert.False(((Color)colour.GetValue(manager)).IsEmpty, menuText + " " + colour.Name);
            }
        }

        [Fact]
        public void AboutShowsTheProductAndTheLicenceState()
        {
            using (AboutBox1 about = new AboutBox1())
            {
                about.Show();
                string[] texts = about.Controls.Cast<Control>().Select(c => c.Text).ToArray();
                Assert.Contains(CommonVariables.ApplicationName, texts);
                Assert.Contains(FormBase.IsTrialVersion ? "Trial version" : "Licensed version", texts);
            }
        }

        [Fact]
        public void TheHomePanelCountsTheDomainsObjects()
        {
            using (Form host = new Form())
            {
                UcMainHome home = new UcMainHome();
                home._currentScope = Scope;
                host.Controls.Add(home);
                host.Show();
                Control users = home.Controls.Find("lblUserCount", true)[0];
                Control computers = home.Controls.Find("lblComputerCount", true)[0];
                DateTime end = DateTime.Now.AddSeconds(60);
                while ((computers.Text.Contains("{0}") || users.Text.Contains("{0}")) && DateTime.Now < end)
                    Application.DoEvents();

                Assert.Equal("Total users : " + ADActionUtilNative.GetObjectsCount(ObjectType.User, Scope, false), users.Text);
                Assert.Equal("Total computers : " + ADActionUtilNative.GetObjectsCount(ObjectType.Computer, Scope, false), computers.Text);
                Assert.Equal(Domain, home.Controls.Find("lblDomain", true)[0].Text);
            }
        }
    }
}
