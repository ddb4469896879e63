using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonLib;
using DesktopClient;
using GeneralLib.FileUtil;
using GeneralLib.SchedulerUtil;
using SELNELIAUtil;
using Tests.Service;
using Xunit;
using static Tests.Desktop.FormAccess;

namespace Tests.DesktopConfig
{
    /// <summary>
    /// The desktop program's configuration screens (007: scopes, search settings, mail server, configuration
    /// properties, attribute layouts), registration and the web client's download zip, against the Samba test
    /// domain and the SMTP server of scripts/test.sh. Needs a display (DISPLAY). Settings files are put back.
    /// </summary>
    public class DesktopConfigTests
    {
        internal static readonly string Domain = Environment.GetEnvironmentVariable("ADNM_DOMAIN");
        internal static readonly string Scope = "DC=" + Domain.Replace(".", ",DC=");

        internal static void Set(object o, string textBox, string text) => Get<TextBox>(o, textBox).Text = text;
        internal static void Invoke(object o, string handler) => o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });

        /// <summary>Runs action; the dialog it opens is handed to answer (or cancelled) and closed.</summary>
        internal static void Answer(Action action, Action<Form> answer = null)
        {
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !before.Contains(f));
                if (dialog == null)
                    return;
                timer.Stop();
                answer?.Invoke(dialog);
                if (dialog.Visible)
                    dialog.Close();
            };
            timer.Start();
            action();
            timer.Dispose();
        }

        /// <summary>Runs action and puts the configuration files back as they were.</summary>
        static void Keep(Action action, params string[] files)
        {
            string[] paths = files.Select(f => Path.Combine(CommonVariables.GetConfigDirectory, f)).ToArray();
            string[] saved = paths.Select(p => File.Exists(p) ? File.ReadAllText(p) : null).ToArray();
            try { action(); }
            finally
            {
                for (int i = 0; i < paths.Length; i++)
                    if (saved[i] == null) File.Delete(paths[i]); else File.WriteAllText(paths[i], saved[i]);
            }
        }

        [Fact]
        public void AScopeIsAddedTestedAndEdited()
        {
            string ou = "OU=ADNM Test," + Scope;
            Func<ScopeManagement> saved = () => CommonSettings.ConvertXmlToClass(ServiceHelperUtilNative.LoadSettings(ConstString.CommonSettingsXmlFileName)).Scopes[ou];
            Keep(() =>
            {
                using (UCScopeManagement page = new UCScopeManagement(Scope, false))
                {
                    Set(page, "tbDomain", Domain);
                    Set(page, "tbScope", ou);
                    Set(page, "tbUser", Environment.GetEnvironmentVariable("ADNM_DOMAIN_USER"));
                    Set(page, "tbPassword", Environment.GetEnvironmentVariable("ADNM_DOMAIN_PASSWORD"));
                    Set(page, "tbControllers", Environment.GetEnvironmentVariable("ADNM_DOMAIN_CONTROLLER"));
                    Invoke(page, "btnSave_Click");
                    Invoke(page, "btnTest_Click");
                    Assert.Equal("Connected to the scope.", Get<Label>(page, "lblResult").Text);

                    Get<ListBox>(page, "lstScopes").SelectedItem = ou;
                    Set(page, "tbControllers", "127.0.0.1, localhost");
                    Invoke(page, "btnSave_Click");
                    Assert.Equal(new List<string> { "127.0.0.1", "localhost" }, saved().DomainControllers);

                    Set(page, "tbPassword", "wrong");
                    Invoke(page, "btnTest_Click");
                    Assert.StartsWith("Not connected", Get<Label>(page, "lblResult").Text);
                }
            }, ConstString.CommonSettingsXmlFileName);
        }

        [Fact]
        public void AScopeWithoutDomainIsNotSaved()
        {
            using (UCScopeManagement page = new UCScopeManagement(Scope, false))
            {
                Set(page, "tbScope", "OU=Nowhere," + Scope);
                Invoke(page, "btnSave_Click");
                Assert.Equal("Please enter the domain and the scope.", Get<Label>(page, "lblResult").Text);
            }
            Assert.DoesNotContain("OU=Nowhere", ServiceHelperUtilNative.LoadSettings(ConstString.CommonSettingsXmlFileName));
        }

        [Fact]
        public void AUserSearchAttributeIsSavedAndThePickerSearchesByIt()
        {
            Keep(() =>
            {
                using (UCMainSearchSettings page = new UCMainSearchSettings())
                {
                    page.Show();
                    UCSubSearchSettings users = (UCSubSearchSettings)Get<TabControl>(page, "tabTypes").TabPages[0].Controls[0];
                    ObjTypeSearchSetting setting = new ObjTypeSearchSetting { objType = ObjectType.User };
                    setting.propertyWidSearchMode["userprincipalname"] = (int)SearchMode.EndsWith;
                    setting.propColList["name"] = "name";
                    users.SetToUI(setting);
                    Invoke(page, "btnSave_Click");
                }
                List<object> names = ObjectPickerUtilNative.GetADobjProperties(Scope, ObjectType.User, "1@" + Domain, false, Scope).Rows.Cast<DataRow>().Select(r => r["name"]).ToList();
                Assert.Contains("testuser1", names);
                Assert.DoesNotContain("testuser2", names);
            }, ConstString.SearchSettingsXmlFileName);
        }

        [Fact]
        public void MailSettingsAreSavedForTheServiceAndATestMailIsSent()
        {
            string account = Guid.NewGuid().ToString("N") + "@" + Domain;
            Keep(() =>
            {
                using (UCMailConfiguration page = new UCMailConfiguration())
                {
                    Set(page, "tbHost", "127.0.0.1");
                    Set(page, "tbPort", "2525");
                    Set(page, "tbUser", account);
                    Set(page, "tbSender", "adnm@" + Domain);
                    Invoke(page, "btnSave_Click");
                    Invoke(page, "btnTest_Click");
                    Assert.Equal("Success", Get<Label>(page, "lblResult").Text);
                }
                Assert.Equal(account, MailServerConfiguration.ConvertXmlToClass(ServiceHelperUtilNative.LoadSettings(ConstString.MailConfigurationXmlFileName)).LoginMailId);
                Assert.Contains(Directory.GetFiles("/tmp/adnm-mail/new"), f => File.ReadAllText(f).Contains("To: " + account));
            }, ConstString.MailConfigurationXmlFileName);
        }

        [Fact]
        public void AConfigurationPropertyIsKept()
        {
            Keep(() =>
            {
                using (UCMainConfigProperties page = new UCMainConfigProperties(Scope, false))
                {
                    Get<DataGridView>(page, "dgvSettings").Rows.Cast<DataGridViewRow>().First(r => "NoOfObjs".Equals(r.Cells[1].Value)).Cells[2].Value = "250";
                    Invoke(page, "btnSave_Click");
                }
                Assert.Equal(250, ADMgmtSettings.Load().CreationSettings.NoOfObjs);
            }, CommonVariables.ADMgmtSettingsFileName, CommonVariables.MailContentSettingsFileName, CommonVariables.MacroMgmtFileName, CommonVariables.MacroActionsFileName);
        }

        [Fact]
        public void AUserAttributeLayoutIsEditedSavedAndPreviewed()
        {
            Keep(() =>
            {
                using (FormAttrConfig form = new FormAttrConfig(Scope, false))
                {
                    form.Show();
                    Answer(() => Invoke(form, "btnAddTab_Click"), d => { ((FormAttrTab)d).Tabs["Test tab"] = "Test tab"; d.DialogResult = DialogResult.OK; });
                    Get<ComboBox>(form, "cmbTabs").SelectedItem = "Test tab";
                    Invoke(form, "cmbTabs_SelectionChangeCommitted");
                    Answer(() => Invoke(form, "btnAddAttr_Click"), d => { Set(d, "tbLdapName", "description"); Set(d, "tbDisplayName", "Description"); d.DialogResult = DialogResult.OK; });
                    Answer(() => Invoke(form, "btnSaveTop_Click"));
                    TabControl preview = null;
                    Answer(() => Invoke(form, "btnPreview_Click"), d => preview = Get<TabControl>(d, "tabAttributes"));
                    Assert.Contains("Test tab", preview.TabPages.Cast<TabPage>().Select(p => p.Text));
                }
                ADPropertiesTabConfig tab = ADPropertiesTemplate.Load(ObjectType.User, false, false).AdPropertyTabs.Single(t => t.Name == "Test tab");
                Assert.Equal("Description", tab.AdPropertyParams.Single().DisplayName);
            }, Path.Combine(CommonVariables.PropertyFilesDirName, "User.xml"));
        }

        [Fact]
        public void RegistrationListsTheLicenceStateAndRefusesAWrongLicenceFile()
        {
            using (FormRegisteredLics page = new FormRegisteredLics())
                Assert.Contains(Get<DataGridView>(page, "dgvLicenses").Rows.Cast<DataGridViewRow>(),
                    r => Domain.Equals(r.Cells[0].Value) && ADActionUtilNative.ValidateLicenses()[Domain].Equals(r.Cells[1].Value));

            // A licence file whose key is no licence: the dates it yields fail the licence rules.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<licenses><license><key>no-licence</key></license></licenses>");
            using (FormLicense form = new FormLicense())
            {
                Set(form, "tbLicenseFile", file);
                Invoke(form, "btnRegister_Click");
                Assert.Equal("Your license is expired.", Get<Label>(form, "lblResult").Text);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void TheWebClientsDownloadZipCarriesTheInstallerAndTheSite()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string err;
            FormWebInterface.CreateDownloadZip(Path.Combine(Directory.CreateDirectory(dir).FullName, "web.zip"), out err);
            Assert.Equal(string.Empty, err);
            CompressUtil.ExtractZip(Path.Combine(dir, "web.zip"), Path.Combine(dir, "package"));
            CompressUtil.ExtractZip(Path.Combine(dir, "package", "ClientFiles.zip"), Path.Combine(dir, "site"));

            Assert.True(File.Exists(Path.Combine(dir, "package", "ADNMWebClientInstaller.exe")));
            Assert.Equal(Environment.MachineName, ClientSettings.Load(Path.Combine(dir, "package", "ClientSettings.xml")).ServerName);
            Assert.True(File.Exists(Path.Combine(dir, "site", "Logon.aspx")));
            Assert.True(File.Exists(Path.Combine(dir, "site", "bin", "WebClient.dll")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TheWebClientIsNotInstalledWithoutASitePort()
        {
            using (FormWebInterface form = new FormWebInterface())
            {
                form.Show();
                Set(form, "tbSitePort", string.Empty);
                Form told = null;
                Answer(() => Get<Button>(form, "btnContinue").PerformClick(), f => told = f);
                Assert.Equal("MessageBoxForm", told?.GetType().Name);
            }
        }
    }

    /// <summary>Schedules through the service (mono-service, as ServiceFixture starts it), as the schedule page makes them.</summary>
    public class DesktopScheduleTests : IClassFixture<ServiceFixture>
    {
        readonly ServiceFixture fixture;

        public DesktopScheduleTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ADailyServicesScheduleIsCreatedListedEditedAndDeleted()
        {
            string scope = DesktopConfigTests.Scope, name = "Services " + Guid.NewGuid();
            if (string.IsNullOrEmpty(fixture.Service.LoadSettings(ConstString.MailConfigurationXmlFileName)))
                fixture.Service.SaveSettings(new MailServerConfiguration { HostName = "127.0.0.1", Port = 2525 }.ConvertClassObjToXml(), ConstString.MailConfigurationXmlFileName);
            using (FormNewSchedule form = new FormNewSchedule(null, scope, false))
            {
                DesktopConfigTests.Set(form, "tbScheduleName", name);
                Get<DataGridView>(form, "dgvComputers").Rows.Add("CN=TESTPC01,OU=ADNM Test," + scope, "Services", "", "");
                Get<ListBox>(form, "lstbxEmailId").Items.Add("admin@adnm.test");
                DesktopConfigTests.Invoke(form, "btnSave_Click");
            }

            UCScheduleList list = new UCScheduleList(scope, false);
            DataGridViewRow row = Get<DataGridView>(list, "dgvSchedules").Rows.Cast<DataGridViewRow>().Single(r => name.Equals(r.Cells[1].Value));
            string id = (string)row.Cells[0].Value;
            try
            {
                Assert.InRange((DateTime)row.Cells[5].Value, DateTime.Now, DateTime.Now.AddDays(1));
                using (FormNewSchedule form = new FormNewSchedule(id, scope, false))
                {
                    Get<NumericUpDown>(form, "nudRecurDaysfrDay").Value = 2;
                    DesktopConfigTests.Invoke(form, "btnSave_Click");
                }
                ASNScheduler schedule = ASNScheduler.GetSchedulerFromString(fixture.Service.GetSchedule(id));
                Assert.Equal(2, ((DailySchedule)schedule.ScheInstance).RunEveryNDays);
                Assert.Equal(fixture.Service.GetGuidFromDistName("CN=TESTPC01,OU=ADNM Test," + scope, scope), NWMSchedule.GetInstanceFromXmlStr(schedule.TargetStr).Info.Single().CompGuids.Single());

                list.Show();
                row.Selected = true;
                DesktopConfigTests.Answer(() => DesktopConfigTests.Invoke(list, "btnDelete_Click"), d => d.DialogResult = DialogResult.OK);
                Assert.DoesNotContain(fixture.Service.LoadAllConfiguredSchedules(), s => s.Contains(id));
            }
            finally
            {
                fixture.Service.RemoveSchedule(id);
                list.Dispose();
            }
        }
    }
}
