using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonLib;
using DesktopClient;
using SELNELIAUtil;
using Xunit;
using static Tests.Desktop.FormAccess;

namespace Tests.DesktopManagement
{
    /// <summary>
    /// The desktop program's management panel (UCMainManagement) and bulk action dialog (FormActions) against the
    /// Samba test domain of scripts/test-domain.sh, through the scope it wrote into this folder's configuration.
    /// Modal dialogs are answered by a UI timer that ticks inside their loop. Needs a display (DISPLAY).
    /// </summary>
    public class ManagementTests
    {
        static readonly string Scope = "DC=" + Environment.GetEnvironmentVariable("ADNM_DOMAIN").Replace(".", ",DC=");
        static readonly string TestOu = "OU=ADNM Test," + Scope;
        static readonly string Group = "CN=Test Group," + TestOu;
        static string User(int i) { return "CN=testuser" + i + "," + TestOu; }

        /// <summary>Answers the next save file dialog with path.</summary>
        static void SaveAs(string path)
        {
            OnDialog(f => f.GetType().Name == "DialogForm", f =>
            {
                All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All(f).OfType<Button>().First(b => b.Text.Contains("Save")).PerformClick();
            });
        }

        /// <summary>Answers the next object picker: searches for keyword and picks every object found.</summary>
        static void PickObjects(string keyword)
        {
            OnDialog(f => f is FormObjectPicker, f =>
            {
                Get<TextBox>(f, "tbKeyword").Text = keyword;
                Get<Button>(f, "btnSearch").PerformClick();
                Get<DataGridView>(f, "dgvObjects").SelectAll();
                Get<Button>(f, "btnOk").PerformClick();
            });
        }

        /// <summary>One attribute of an object, read afresh through the program's template loading.</summary>
        static string Read(string dn, string attribute)
        {
            ADPropertiesTemplate template = new ADPropertiesTemplate();
            template.AdPropertyTabs.Add(new ADPropertiesTabConfig());
            template.AdPropertyTabs[0].AdPropertyParams.Add(new ADPropertyParameters { LdapName = attribute });
            ADActionUtilNative.LoadTemplateWithValues(dn, Scope, template);
            return Convert.ToString(template.AdPropertyTabs[0].AdPropertyParams[0].Value);
        }

        /// <summary>The panel on a shown host, opened on the scope's enabled users (the report constructor).</summary>
        static UCMainManagement Panel(Form host)
        {
            UCMainManagement panel = new UCMainManagement(ObjectType.User, AvailableFilters.Enabled, false, Scope);
            host.Size = new Size(1200, 700);
            host.Controls.Add(panel);
            host.Show();
            return panel;
        }

        /// <summary>Expands the scope's root, selects the test OU and generates its report.</summary>
        static DataGridView Report(UCMainManagement panel)
        {
            TreeView tree = Get<TreeView>(panel, "tvScope");
            tree.Nodes[0].Expand();
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == TestOu);
            Get<ToolStripButton>(panel, "btnGeneratereport").PerformClick();
            return Get<DataGridView>(panel, "dgvReport");
        }

        static string[] Names(DataGridView grid, bool visibleOnly)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible || !visibleOnly).Select(r => (string)r.Cells["name"].Value).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void TheScopeTreeListsTheOUsAndTheReportItsUsersThatSearchFilters()
        {
            using (Form host = new Form())
            {
                UCMainManagement panel = Panel(host);
                Assert.Equal(ObjectType.User, Get<ToolStripDropDownButton>(panel, "ddwnCategory").Tag);
                Assert.Equal(AvailableFilters.Enabled, Get<ToolStripDropDownButton>(panel, "ddwnFiter").Tag);
                DataGridView grid = Report(panel);
                Assert.Subset(new HashSet<string>(Names(grid, false)), new HashSet<string> { "testuser1", "testuser2", "testuser3" });

                Get<ToolStripTextBox>(panel, "tbSearch").Text = "TESTUSER2";
                Get<ToolStripButton>(panel, "btnSearch").PerformClick();
                Assert.Equal(new[] { "testuser2" }, Names(grid, true));
                Get<ToolStripButton>(panel, "btnSearchClear").PerformClick();
                Assert.Equal(Names(grid, false), Names(grid, true));
            }
        }

        [Fact]
        public void TheReportIsSavedAsCsvHtmlExcelAndPdf()
        {
            using (Form host = new Form())
            {
                UCMainManagement panel = Panel(host);
                Report(panel);
                foreach (string type in new[] { "Csv", "Html", "Excel", "PDF" })
                {
                    string path = Path.Combine(Path.GetTempPath(), "adnm-report-" + Guid.NewGuid() + "." + (type == "Excel" ? "xls" : type.ToLower()));
                    SaveAs(path);
                    // Excel and PDF are written by the exporter's viewer once it has rendered; it says so in a message box.
                    bool answered = type == "Csv" || type == "Html";
                    if (!answered)
                        OnDialog(f => f.GetType().Name == "MessageBoxForm", f => { OK(f); answered = true; });
                    ToolStripDropDownButton save = Get<ToolStripDropDownButton>(panel, "ddwnSave");
                    save.DropDownItems.Cast<ToolStripItem>().Single(i => type.Equals(i.Tag)).PerformClick();
                    for (DateTime end = DateTime.Now.AddSeconds(60); !answered && DateTime.Now < end; )
                        Application.DoEvents();
                    foreach (Form viewer in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "FormReportViewer").ToList())
                        viewer.Close();
                    Assert.Contains(type == "PDF" ? "testuser1" : "CN=testuser1," + TestOu, File.ReadAllText(path));
                    File.Delete(path);
                }
            }
        }

        [Fact]
        public void TheDescriptionEditedInThePropertiesWindowIsWrittenToTheUser()
        {
            ADPropertiesTemplate template = new ADPropertiesTemplate { AccType = ObjectType.User, Name = "User" };
            template.AdPropertyTabs.Add(new ADPropertiesTabConfig { Name = "General" });
            template.AdPropertyTabs[0].AdPropertyParams.Add(new ADPropertyParameters { LdapName = "description", DisplayName = "Description", Editable = true });
            Directory.CreateDirectory(CommonVariables.GetPropertyFilesDirectory);
            string message;
            Assert.True(template.Save(false, out message), message);
            string text = "Edited " + Guid.NewGuid();
            try
            {
                using (Form host = new Form())
                {
                    UCMainManagement panel = Panel(host);
                    DataGridView grid = Report(panel);
                    grid.ClearSelection();
                    grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["name"].Value == "testuser1").Selected = true;
                    bool shown = false;
                    OnDialog(f => f is FormADProperties, f =>
                    {
                        shown = true;
                        All(f).OfType<CheckBox>().Single(c => c.Name == "cbEdit").Checked = true;
                        All(f).OfType<TextBox>().Single(c => c.Name == "tbValue").Text = text;
                        All(f).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    });
                    // The row's right-click menu, Actions, Properties...
                    Get<ToolStripMenuItem>(panel, "actionsToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single(i => ADAction.Properties.Equals(i.Tag)).PerformClick();
                    Assert.True(shown);
                }
                Assert.Equal(text, Read(User(1), "description"));
                ADObjectCreationUtil.UpdateObject(User(1), new Dictionary<string, object> { { "co", "Germany" } }, AttributeUpdationMode.ContinueOnFailure, Scope, false);
                Assert.Equal("Germany", Read(User(1), "co"));
            }
            finally
            {
                ADObjectCreationUtil.UpdateObject(User(1), new Dictionary<string, object> { { "description", null }, { "co", null } }, AttributeUpdationMode.ContinueOnFailure, Scope, false);
            }
        }

        /// <summary>Runs one action of FormActions on the objects and returns the results column.</summary>
        static string[] Act(ADAction action, string target, params string[] dns)
        {
            using (FormActions form = new FormActions(ObjectType.User, action, dns.ToList(), Scope, false))
            {
                form.Show();
                Get<TextBox>(form, "tbTarget").Text = target;
                Get<Button>(form, "btnAction").PerformClick();
                DataGridView grid = Get<DataGridView>(form, "dgvData");
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(r.Cells[1].Value.ToString().Contains("success") ? Color.Green : Color.Red, r.Cells[1].Style.ForeColor));
                return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
            }
        }

        [Fact]
        public void TwoUsersAreDisabledThenAddedToAGroupAndBack()
        {
            try
            {
                Assert.All(Act(ADAction.Disable, null, User(1), User(2)), r => Assert.Equal("Disabled successfully", r));
                Assert.Equal("514", Read(User(1), "useraccountcontrol"));
                Assert.Equal("514", Read(User(2), "useraccountcontrol"));
                Assert.All(Act(ADAction.Join, Group, User(1), User(2)), r => Assert.Contains("Added to the group successfully", r));
                Assert.Contains(Group, Read(User(2), "memberof"));
            }
            finally
            {
                Act(ADAction.Unjoin, Group, User(1), User(2));
                Act(ADAction.Enable, null, User(1), User(2));
            }
            Assert.DoesNotContain(Group, Read(User(1), "memberof"));
            Assert.Equal("512", Read(User(1), "useraccountcontrol"));
        }

        [Fact]
        public void AnActionOnAnObjectThatNoLongerExistsIsReportedInItsRow()
        {
            string result = Act(ADAction.Disable, null, "CN=nosuchuser," + TestOu).Single();
            Assert.NotEqual("Disabled successfully", result);
            Assert.False(string.IsNullOrEmpty(result));
        }

        [Fact]
        public void AnActionOnAScopeNoLongerConfiguredEndsWithItsError()
        {
            using (FormActions form = new FormActions(ObjectType.User, ADAction.Disable, new List<string> { User(1) }, "DC=nosuch,DC=test", false))
            {
                form.Show();
                bool told = false;
                OnDialog(f => f.GetType().Name == "MessageBoxForm", f => { told = true; OK(f); });
                DateTime end = DateTime.Now.AddSeconds(30);
                OnDialog(f => f == Get<FormProgress>(form, "formProgress") && DateTime.Now > end, f => f.Close());
                Get<Button>(form, "btnAction").PerformClick();
                Assert.True(told);
            }
        }

        [Fact]
        public void ContinueClickedWhileAStoppedActionEndsItsObjectIsTakenOnceItHasEnded()
        {
            using (FormActions form = new FormActions(ObjectType.User, ADAction.Disable, new List<string> { "CN=nosuchuser1," + TestOu, "CN=nosuchuser2," + TestOu }, Scope, false))
            {
                form.Show();
                BackgroundWorker worker = Get<BackgroundWorker>(form, "bgwAction");
                Button action = Get<Button>(form, "btnAction");
                DataGridView grid = Get<DataGridView>(form, "dgvData");
                // Stop is clicked as the first result is shown, while the worker waits for that.
                bool stopped = false;
                grid.CellValueChanged += delegate
                {
                    if (!stopped)
                        Get<Button>(Get<FormProgress>(form, "formProgress"), "btnStop").PerformClick();
                    stopped = true;
                };
                action.PerformClick();
                Assert.True(worker.IsBusy);
                action.PerformClick();
                while (worker.IsBusy)
                    Application.DoEvents();

                action.PerformClick();
                Assert.False(action.Visible);
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.False(string.IsNullOrEmpty((string)r.Cells[1].Value)));
            }
        }

        [Fact]
        public void GroupsPickedIntoTheEmptyBoxAreTheTargets()
        {
            using (FormActions form = new FormActions(ObjectType.User, ADAction.Join, new List<string>(), Scope, false))
            {
                form.Show();
                PickObjects("Test Group");
                Get<Button>(form, "btnScope").PerformClick();
                Assert.Equal(Group, Get<TextBox>(form, "tbTarget").Text);
            }
        }

        [Fact]
        public void TheActionDialogPicksObjectsAndScopeAndSavesAddsColumnsAndResets()
        {
            ObjTypeSearchSetting setting = new ObjTypeSearchSetting { objType = ObjectType.User };
            setting.propColList["samaccountname"] = "Logon name";
            setting.propertyWidSearchMode["samaccountname"] = (int)SearchMode.StartsWith;
            SearchSetting settings = SearchSetting.Load();
            settings.searchPars[ObjectType.User] = setting;
            string saved = File.Exists(CommonVariables.GetSearchSettingsFilePath) ? File.ReadAllText(CommonVariables.GetSearchSettingsFilePath) : string.Empty;
            File.WriteAllText(CommonVariables.GetSearchSettingsFilePath, SearchSetting.GetXmlStringFromInstance(settings));
            string csv = Path.Combine(Path.GetTempPath(), "adnm-actions-" + Guid.NewGuid() + ".csv");
            try
            {
            using (FormActions form = new FormActions(ObjectType.User, ADAction.Move, new List<string>(), Scope, false))
            {
                form.Show();
                Assert.Equal(MacroSettings.Load(false).Macros.Count, Get<ContextMenuStrip>(form, "cmsMacros").Items.Count);
                DataGridView grid = Get<DataGridView>(form, "dgvData");

                PickObjects("testuser");
                Get<Button>(form, "btnAddObjs").PerformClick();
                Assert.Subset(new HashSet<string>(grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value)), new HashSet<string> { User(1), User(2), User(3) });

                OnDialog(f => f is FormScopePicker, f =>
                {
                    TreeView tree = Get<TreeView>(f, "tvScope");
                    tree.Nodes[0].Expand();
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == TestOu);
                    Get<Button>(f, "btnOk").PerformClick();
                });
                Get<Button>(form, "btnScope").PerformClick();
                Assert.Equal(TestOu, Get<TextBox>(form, "tbTarget").Text);

                OnDialog(f => f is FormAddRemoveColADObjUpdate, f =>
                {
                    Get<TextBox>(f, "tbLdapName").Text = "description";
                    Get<TextBox>(f, "tbValue").Text = "lab";
                    Get<CheckBox>(f, "cbSuffix").Checked = true;
                    Get<Button>(f, "btnOk").PerformClick();
                });
                Get<ToolStripMenuItem>(form, "tsmiCols").PerformClick();
                Assert.Equal(new[] { "lab1", "lab2" }, grid.Rows.Cast<DataGridViewRow>().Take(2).Select(r => (string)r.Cells["description"].Value));

                OnDialog(f => f is FormCreateUserBasic, f =>
                {
                    Get<TextBox>(f, "tbPassword").Text = "Adnm-User-Pass2";
                    Get<Button>(f, "btnOk").PerformClick();
                });
                Get<ToolStripMenuItem>(form, "tsmiBasicOptions").PerformClick();
                Assert.Equal("Adnm-User-Pass2", Get<CreateUserBasicOptions>(form, "basicOptions").Password);

                SaveAs(csv);
                if (FormBase.IsTrialVersion)
                    OnDialog(f => f.GetType().Name == "MessageBoxForm", OK); // the trial's notice: two rows are saved
                Get<ToolStripMenuItem>(form, "tsmiSave").PerformClick();
                Assert.Contains("lab1", File.ReadAllText(csv));

                OnDialog(f => f.GetType().Name == "MessageBoxForm", OK);
                Get<ToolStripMenuItem>(form, "tsmiReset").PerformClick();
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal(2, grid.Columns.Count);
            }
            }
            finally
            {
                File.WriteAllText(CommonVariables.GetSearchSettingsFilePath, saved);
                File.Delete(csv);
            }
        }
    }
}
