using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonLib;
using DesktopClient;
using Xunit;
using static Tests.Desktop.FormAccess;

namespace Tests.DesktopComputers
{
    /// <summary>
    /// The desktop program's computer management window (UCAllMangement and its report tabs) on the WMI stand-in:
    /// this computer, and ADNM8PC, a copy of its data file that the service jobs may change. The AD properties tab
    /// reads TESTPC01 of the Samba test domain. Needs a display (DISPLAY).
    /// </summary>
    public class ComputerManagementTests
    {
        static readonly string Scope = "DC=" + Environment.GetEnvironmentVariable("ADNM_DOMAIN").Replace(".", ",DC=");
        static readonly string Machines = Path.Combine(CommonVariables.GetExeDirectory, "machines");

        public ComputerManagementTests()
        {
            File.Copy(Path.Combine(Machines, "localhost.xml"), Path.Combine(Machines, "ADNM8PC.xml"), true);
            File.Copy(Path.Combine(CommonVariables.GetConfigDirectory, ConstString.Default_ReportColumnsXmlFileName),
                Path.Combine(CommonVariables.GetConfigDirectory, ConstString.ReportColumnsXmlFileName), true);
        }

        /// <summary>The window opened from the home panel on feature for computer, once its first tab has loaded.</summary>
        static UCAllMangement Open(AvailableFeatures feature, string computer, bool isCurrentDomain)
        {
            ComputerSelection selection = new ComputerSelection { ComputerName = computer, Feature = feature };
            selection.DistinguishedName = SELNELIAUtil.ADActionUtilNative.GetDnFromName(computer, Scope, false);
            UCAllMangement window = new UCAllMangement(feature, ObjectType.Computer, selection, Scope, isCurrentDomain);
            window.Show();
            DateTime end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end && (Report(window) == null ? Get<TabPage>(window, "Propertiestabpage").Controls.Count == 0 : !Report(window)._isLoad))
                Application.DoEvents();
            return window;
        }

        static UCCommonConfigReports Report(UCAllMangement window)
        {
            return Get<TabControl>(window, "tabconProperties").SelectedTab.Controls.OfType<UCCommonConfigReports>().FirstOrDefault();
        }

        static DataGridView Grid(UCAllMangement window)
        {
            return Get<DataGridView>(Report(window), "dgvConfigReports");
        }

        static string Result(UCAllMangement window)
        {
            return Get<Label>(Report(window), "lblResult").Text;
        }

        static string[] Column(UCAllMangement window, string column)
        {
            return Grid(window).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        [Fact]
        public void EveryTabShowsItsReportForThisComputer()
        {
            using (UCAllMangement window = Open(AvailableFeatures.Services, Environment.MachineName, true))
            {
                TabControl tabs = Get<TabControl>(window, "tabconProperties");
                // Programs read the remote registry, which Mono lacks.
                foreach (TabPage page in tabs.TabPages.Cast<TabPage>().Where(p => !new[] { "Properties", "Programs", "SystemInfo" }.Contains((string)p.Tag)))
                {
                    tabs.SelectedTab = page;
                    Assert.True(Grid(window).Rows.Count > 0, page.Tag + ": " + Result(window));
                    Assert.Equal(SELNELIAUtil.ServiceHelperUtilNative.GetListOfColumnsForFeature((AvailableFeatures)Enum.Parse(typeof(AvailableFeatures), (string)page.Tag)).Count, Grid(window).Columns.Count);
                }
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => (string)p.Tag == "SystemInfo");
                Assert.Equal(Environment.MachineName, Get<Label>(window, "lblComputerNameGIOthers").Text);
            }
        }

        [Fact]
        public void ATypedDomainComputerShowsItsDirectoryProperties()
        {
            using (FormComputerSelection selection = new FormComputerSelection(true, false, Scope, "Properties"))
            {
                selection.Show();
                Get<TextBox>(selection, "tbComputer").Text = "TESTPC01";
                Get<Button>(selection, "btnOk").PerformClick();
                Assert.StartsWith("CN=TESTPC01,", selection._computerSelection.DistinguishedName);
            }
            using (UCAllMangement window = Open(AvailableFeatures.Properties, "TESTPC01", false))
                Assert.Contains(All(Get<TabPage>(window, "Propertiestabpage")).OfType<TextBox>(), t => t.Text == "TESTPC01");
        }

        [Fact]
        public void AProcessIsStartedAndKilled()
        {
            string sleep = Path.Combine(Path.GetTempPath(), "adnm8sleep");
            File.Copy("/bin/sleep", sleep, true);
            using (UCAllMangement window = Open(AvailableFeatures.Processes, Environment.MachineName, false))
            {
                UCCommonConfigReports report = Report(window);
                Get<ToolStripTextBox>(report, "tbStartProcesses").Text = sleep + " 30";
                OnDialog(f => f.GetType().Name == "MessageBoxForm", OK);
                Get<ToolStripButton>(report, "btnStartProcesses").PerformClick();
                Assert.Single(Process.GetProcessesByName("adnm8sleep"));

                Get<ToolStripButton>(report, "btnRefresh").PerformClick();
                Grid(window).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "adnm8sleep").Selected = true;
                OnDialog(f => f.GetType().Name == "MessageBoxForm", OK);
                Get<ToolStripButton>(report, "btnKill").PerformClick();
                Assert.Empty(Process.GetProcessesByName("adnm8sleep"));
                Assert.DoesNotContain("adnm8sleep", Column(window, "Name"));
            }
        }

        [Fact]
        public void TheServiceDialogStopsStartsPausesResumesAndChangesStartModeAndLogon()
        {
            string message;
            using (UCServiceProperties dialog = new UCServiceProperties { _machineName = "ADNM8PC", _currentScope = Scope })
            {
                dialog.SetProperties(SELNELIAUtil.AdnwNativeManager.ServiceProperties("Spooler", "ADNM8PC", "", Scope, "", false, out message));
                dialog.Show();
                Func<string, string> press = (button) =>
                {
                    Get<Button>(dialog, button).PerformClick();
                    return string.Join(" ", Get<DataGridView>(dialog, "dgvProperties").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value));
                };
                Assert.Contains("State=Stopped", press("btnStop"));
                Assert.Contains("State=Running", press("btnStart"));
                Assert.Contains("State=Paused", press("btnPause"));
                Assert.Contains("State=Running", press("btnResume"));
                Get<ComboBox>(dialog, "cbStartMode").SelectedItem = "Disabled";
                Assert.Contains("StartMode=Disabled", press("btnStartMode"));
                Get<TextBox>(dialog, "tbAccount").Text = @"ADNM\testuser1";
                Assert.Contains(@"StartName=ADNM\testuser1", press("btnAccount"));
            }
            using (UCAllMangement window = Open(AvailableFeatures.Services, "ADNM8PC", false))
                Assert.Equal("Disabled", Grid(window).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "Spooler").Cells["StartMode"].Value);
        }

        [Fact]
        public void TheGridIsFilteredLimitedToChosenColumnsRefreshedAndSavedAsCsv()
        {
            string csv = Path.Combine(Path.GetTempPath(), "adnm8services.csv");
            File.Delete(csv);
            using (UCAllMangement window = Open(AvailableFeatures.Services, "ADNM8PC", false))
            {
                UCCommonConfigReports report = Report(window);
                SystemProperties.SearchGrid(Grid(window), "spool");
                Assert.Equal(new[] { "RpcSs", "Spooler" }, Grid(window).Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells["Name"].Value));

                OnDialog(f => f is FormShowHideColumns, f =>
                {
                    CheckedListBox list = Get<CheckedListBox>(f, "clbColumns");
                    for (int i = 2; i < list.Items.Count; i++) list.SetItemChecked(i, false);
                    Get<Button>(f, "btnOk").PerformClick();
                });
                Get<ToolStripButton>(report, "btnShowHideColumn").PerformClick();
                Assert.Equal(new[] { "Name", "Display Name" }, Grid(window).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));

                Get<ToolStripButton>(report, "btnRefresh").PerformClick();
                Assert.Equal(7, Grid(window).Rows.Count);
                OnDialog(f => f.GetType().Name == "DialogForm", f =>
                {
                    All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = csv;
                    All(f).OfType<Button>().First(b => b.Text.Contains("Save")).PerformClick();
                });
                ToolStripDropDownButton export = Get<ToolStripDropDownButton>(report, "ddnExport");
                export.DropDownItems.Cast<ToolStripItem>().Single(i => (string)i.Tag == "CSV").PerformClick();
                Assert.Contains("Spooler,Print Spooler", File.ReadAllLines(csv));
            }
        }

        [Fact]
        public void AComputerThatDoesNotAnswerShowsTheErrorAfterChangingComputer()
        {
            using (UCAllMangement window = Open(AvailableFeatures.Services, "ADNM8PC", false))
            {
                OnDialog(f => f is FormComputerSelection, f =>
                {
                    Get<TextBox>(f, "tbComputer").Text = "NOSUCHPC";
                    Get<Button>(f, "btnOk").PerformClick();
                });
                Get<ToolStripButton>(window, "btnChangeComputer").PerformClick();
                Assert.Empty(Grid(window).Rows.Cast<DataGridViewRow>());
                Assert.Contains("RPC server is unavailable", Result(window));
            }
        }
    }
}
