/*
 * Fills a grid with rows from a remote computer in the background, then lets the user search,
 * export, change columns, and start or stop processes or open service properties. LoadReport
 * builds the columns for the connection's feature and starts bgwReports, whose DoWork hands rows
 * back through SetRecord and status text through SetProgressText, each marshalled onto the UI
 * thread. The modal progress dialog and the completion handler share the stopped and _isLoad
 * flags. Every command afterwards acts on the ConnectionInfo kept by the last LoadReport call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SELNELIAUtil;
using GeneralLib;
using GeneralLib.Export;
using CommonLib;
using ASNExportLib;

namespace DesktopClient
{
    public partial class UCCommonConfigReports : UserControl
    {
        /// <summary>
        /// Connection given to the latest LoadReport call; read by every command handler, so none
        /// of them works before LoadReport has run.
        /// </summary>
        private ConnectionInfo info;
        /// <summary>
        /// True once a load has finished without being stopped; while it is true, LoadReport keeps
        /// the current rows and only updates the stored connection.
        /// </summary>
        public bool _isLoad = false;
        /// <summary>
        /// Passed by ref into the fetch, so setting it while the worker runs is visible to that
        /// call; reset to false after each completion.
        /// </summary>
        private bool stopped = false;
        /// <summary>
        /// Status text written by the worker thread and shown in lblResult once the worker
        /// completes.
        /// </summary>
        string message;
        FormProgress formProgress;

        public UCCommonConfigReports()
        {
            InitializeComponent();
            bnSearchAndProcesses.Renderer = new ASNRenderer();
            // Mono sizes a tool strip text box by its text (an empty one gets no width): keep the
            // designed widths.
            tbSearch.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
            tbStartProcesses.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
        }

        /// <summary>
        /// Write-only, so a host can place its own text in the result label.
        /// </summary>
        public string SetResultText { set { lblResult.Text = value; } }
        

        public void LoadReport(ConnectionInfo info)
        {
            // The latest connection is kept: Refresh, Kill, Start and Properties act on the
            // computer chosen last (Change Computer passes a new one).
            this.info = info;
            if (!_isLoad && !bgwReports.IsBusy)
            {
                lblResult.Text = string.Empty;
                dgvConfigReports.Rows.Clear();
                dgvConfigReports.Columns.Clear();
                formProgress = new FormProgress(string.Format("Connecting {0}. Please wait...", info.MachineName), false);
                // Each pair supplies the column name as Key and the header as Value; the Kill and
                // Properties commands later read the cell in the column named "Name".
                foreach (KeyValuePair<string, string> item in ServiceHelperUtilNative.GetListOfColumnsForFeature(info.Feature))
                {
                    dgvConfigReports.Columns.Add(item.Key, item.Value);
                }
                // The worker receives its own copy of the connection reference, so its fetch uses
                // the computer chosen at start even if info changes later.
                bgwReports.RunWorkerAsync(info);
                // Modal: this call blocks until the progress form closes, and the worker's
                // callbacks fill the grid meanwhile. An OK result marks the run as stopped, so the
                // finished load is not counted as loaded.
                if (FormBase.ShowChildDialog(this.ParentForm, formProgress) == DialogResult.OK)
                {
                    stopped = true;
                }
            }
        }

        private void btnStartProcesses_Click(object sender, EventArgs e)
        {
            string message;

            // Shows the returned value followed by the message from the call, then leaves the grid
            // as it is.
            MessageBox.Show(string.Format(
                "{0} {1}",
                AdnwNativeManager.StartProcess(info.MachineName
                    , string.Empty
                    , info.Scope
                    , string.Empty
                    , tbStartProcesses.Text
                    , info.IsCurrentDomain
                    , out message), message));
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SystemProperties.SearchGrid(dgvConfigReports, tbSearch.Text);
        }

        private void btnShowHideColumn_Click(object sender, EventArgs e)
        {
            FormShowHideColumns formShowHideColumns = new FormShowHideColumns(info.Feature);
            formShowHideColumns.FormBorderStyle = FormBorderStyle.FixedSingle;
            FormBase.ShowChildDialog(this.ParentForm, formShowHideColumns);
            if (formShowHideColumns.DialogResult == DialogResult.OK)
            {
                // Clearing the flag forces a full reload, which rebuilds the columns from the
                // feature's column list.
                _isLoad = false;
                LoadReport(info);
            }
        }

        private void ddnExport_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            // The menu item's Tag names the format; parsing ignores case, so "CSV" maps to
            // FileType.Csv. A Tag that matches no FileType member throws here.
            FileType ft = (FileType)Enum.Parse(typeof(FileType), ((ToolStripMenuItem)e.ClickedItem).Tag.ToString(), true);
            DataTable src = GetSourceFromGrid();
            SaveFileDialog sfdSaveAs = new SaveFileDialog();
            // CSV and HTML have their own writers; Excel, PDF and Word all go to ASNExporter, and
            // the user only chooses the file name through the filter.
            if (ft == FileType.Csv)
            {
                sfdSaveAs.Filter = "CSV File|*.csv";
                if (DialogResult.OK == sfdSaveAs.ShowDialog())
                {
                    CSVUtil.CreateCsvFile(sfdSaveAs.FileName, src);
                }
            }
            else if (ft == FileType.Html)
            {
                sfdSaveAs.Filter = "HTML File|*.html";
                if (DialogResult.OK == sfdSaveAs.ShowDialog())
                {
                    HTMLUtil.CreateHTMLFile(sfdSaveAs.FileName, info.Scope + " " + info.Feature, HtmlTheme.Blue, src);
                }
            }
            else if (ft == FileType.Excel || ft == FileType.PDF || ft == FileType.Word)
            {
                // Example: ft = PDF fails the Excel test and passes the PDF test, giving "PDF
                // File|*.pdf".
                sfdSaveAs.Filter = ft == FileType.Excel ? "EXCEL File|*.xls" : ft == FileType.PDF ? "PDF File|*.pdf" : "MS Word|*.doc";
                if (DialogResult.OK == sfdSaveAs.ShowDialog())
                {
                    ASNExporter exporter = new ASNExporter(src);
                    string msgOut;
                    exporter.ExportDataSource(sfdSaveAs.FileName, out msgOut);
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            _isLoad = false;
            tbSearch.Text = string.Empty;
            tbStartProcesses.Text = string.Empty;
            LoadReport(info);
        }

        /// <summary>
        /// Copies what the grid shows: headers become column names and every cell becomes its
        /// formatted text, so the export carries strings only.
        /// </summary>
        private DataTable GetSourceFromGrid()
        {
            DataTable dt = new DataTable();

            foreach (DataGridViewColumn col in dgvConfigReports.Columns)
            {
                // DataTable refuses duplicate column names, so two headers that are equal after
                // trimming make Add throw.
                dt.Columns.Add(col.HeaderText.Trim(new char[] { ' ' }));
            }

            foreach (DataGridViewRow row in dgvConfigReports.Rows)
            {
                List<string> rowData = new List<string>();
                foreach (DataGridViewCell cell in row.Cells)
                {
                    rowData.Add(cell.FormattedValue.ToString());
                }
                dt.Rows.Add(rowData.ToArray());
            }
            return dt;
        }

        private void btnProperties_Click(object sender, EventArgs e)
        {
            ShowServiceProperties();
        }

        private void btnKill_Click(object sender, EventArgs e)
        {
            string message = string.Empty, processName;

            if (dgvConfigReports.SelectedRows.Count == 0)
                return;

            // Only the first selected row is used, taken from its "Name" cell.
            processName = dgvConfigReports.SelectedRows[0].Cells["Name"].Value.ToString();

            MessageBox.Show(string.Format(
                "{0} {1}",
                AdnwNativeManager.KillProcess(info.MachineName
                    , string.Empty
                    , info.Scope
                    , string.Empty
                    , processName
                    , info.IsCurrentDomain
                    , out message), message));
            // Reload so the grid reflects the process list after the kill attempt.
            _isLoad = false;
            LoadReport(info);
        }

        private void dgvConfigReports_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The context menu appears at the cursor only for the Services feature and only
                // when a row is selected.
                if (info.Feature == CommonLib.AvailableFeatures.Services && dgvConfigReports.SelectedRows.Count > 0)
                {
                    cmsMenu.Show(Control.MousePosition);
                }
            }
        }

        private void dgvConfigReports_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (info.Feature == CommonLib.AvailableFeatures.Services)
            {
                ShowServiceProperties();
            }
        }

        /// <summary>
        /// Does nothing without a selection; otherwise queries the first selected service on the
        /// current machine and shows the result in a modal child dialog.
        /// </summary>
        private void ShowServiceProperties()
        {
            string message = string.Empty;
            if (dgvConfigReports.SelectedRows.Count == 0)
                return;
            string name = dgvConfigReports.SelectedRows[0].Cells["Name"].Value.ToString();
            UCServiceProperties ucp = new UCServiceProperties();
            ucp._currentScope = info.Scope;
            ucp._isCurrentDomain = info.IsCurrentDomain;
            ucp._machineName = info.MachineName;
            ucp.SetProperties(AdnwNativeManager.ServiceProperties(name, info.MachineName, string.Empty, info.Scope, string.Empty, info.IsCurrentDomain, out message));
            FormBase.ShowChildDialog(this.ParentForm, ucp);
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ShowServiceProperties();
        }

        #region BackgroundWorker

        private void bgwReports_DoWork(object sender, DoWorkEventArgs e)
        {
            // Uses the argument passed to RunWorkerAsync rather than the field, which the UI
            // thread may replace.
            ConnectionInfo info = e.Argument as ConnectionInfo;
            ProgressDelegate prDelg = new ProgressDelegate(SetProgressText);
            AddRecordDelegate arDelg = new AddRecordDelegate(SetRecord);

            // Blocks until the fetch ends; rows and progress come back only through the two
            // delegates.
            AdnwNativeManager.GetNetworkMgtData(info.Feature, info.MachineName, info.UserName, info.Scope, info.Password, info.IsCurrentDomain, prDelg, arDelg, ref stopped, out message);
        }

        private void bgwReports_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            formProgress.Close();
            // Example: a run the user stopped leaves _isLoad false, so the next LoadReport fetches
            // again.
            _isLoad = !stopped;
            stopped = false;

            lblResult.Text = message;
            // Properties and Kill are only ever made visible here; once shown they stay visible
            // for later loads. The start box and button are switched on or off on every
            // completion.
            if (info.Feature == CommonLib.AvailableFeatures.Services)
            {
                btnProperties.Visible = true;
            }
            if (info.Feature == CommonLib.AvailableFeatures.Processes)
            {
                btnKill.Visible = true;
            }
            btnStartProcesses.Visible = (info.Feature == CommonLib.AvailableFeatures.Processes);
            tbStartProcesses.Visible = (info.Feature == CommonLib.AvailableFeatures.Processes);
        }

        private void SetProgressText(string progressText)
        {
            // Invoke runs the update on the UI thread and waits for it to finish, so the worker
            // cannot run ahead of the progress form.
            this.Invoke(new EventHandler(delegate(object o, EventArgs e)
            {
                formProgress.SetProgressText = progressText;
            }));
        }

        private void SetRecord(List<object> vals, int resultCount)
        {
            this.Invoke(new EventHandler(delegate(object o, EventArgs e)
            {
                // Values are placed into cells in the order of the columns added by LoadReport.
                dgvConfigReports.Rows.Add(vals.ToArray());
                formProgress.ShowStop = true;
                // Scrolls so the newest row is in view; the maximum is set again on every row from
                // resultCount before the bar advances.
                dgvConfigReports.FirstDisplayedScrollingRowIndex = dgvConfigReports.Rows.Count - 1;
                formProgress.SetProgressMax = resultCount;
                formProgress.UpdateProgress();
            }));
        }

        #endregion

        /// <summary>
        /// Returns the first columnCount values of the row as strings; for example, columnCount 3
        /// reads row[0], row[1] and row[2].
        /// </summary>
        private List<string> RowToList(DataRow row, int columnCount)
        {
            List<string> rowData = new List<string>();
            for (int i = 0; i < columnCount; i++)
            {
                rowData.Add(row[i].ToString());
            }
            return rowData;
        }
    }
}
