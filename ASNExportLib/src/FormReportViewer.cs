/*
 * Builds a report definition from the columns of a DataTable, shows the table's rows in a
 * ReportViewer, and then carries out one requested action: export to a file, print, or print
 * preview. On Load it generates and loads the definition, binds the table as "MyData", and maps
 * the viewer's PDF, Excel and Word renderers to the extensions pdf, xls and doc. When
 * StatusChanged first finds that the viewer can export, it marks rendering as complete and starts
 * a two-second timer. The timer's tick runs ReqAction, so callers set ReqAction and ExportFileName
 * before the timer fires.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace ASNExportLib
{
    public class FormReportViewer : Form
    {
        /// <summary>
        /// Its columns become the report fields, and its rows are bound as the report data.
        /// </summary>
        private DataTable tableDataSource;
        public RequestedAction ReqAction;
        public string ExportFileName;
        private bool initialized = false;
        /// <summary>
        /// The current report definition, which is disposed and replaced each time
        /// LoadReportViewerWithDataSource runs.
        /// </summary>
        private MemoryStream m_rdl;
        /// <summary>
        /// Keys are lower-case file extensions without the dot, filled by LoadRenderingExtensions
        /// and looked up by Export.
        /// </summary>
        private Dictionary<string, RenderingExtension> renderingExts = null;

        /// <summary>
        /// Starts as NotStarted and becomes Completed once the viewer reports that it can export.
        /// </summary>
        public RenderState renderState;
        public ASNExporter exporter;

        private IContainer components = null;
        public ReportViewer reportViewer1;
        private Timer timer1;

        public FormReportViewer(DataTable tableDataSource): base()
        {
            renderingExts = new Dictionary<string, RenderingExtension>();
            ReqAction = RequestedAction.None;

            InitializeComponent();
            this.tableDataSource = tableDataSource;
            this.ExportFileName = String.Empty;

            this.renderState = RenderState.NotStarted;
        }

        /// <summary>
        /// Column names are returned in the table's column order.
        /// </summary>
        private List<string> GetAvailableFields()
        {
            List<string> availableFields = new List<string>();

            foreach (DataColumn col in tableDataSource.Columns)
            {
                availableFields.Add(col.ColumnName);
            }
            return availableFields;
        }

        /// <summary>
        /// Every column is passed both as available and as selected. The position is reset to 0 so
        /// the viewer reads the definition from its start.
        /// </summary>
        private MemoryStream GenerateRdl(List<string> allFields)
        {
            MemoryStream rdl = new MemoryStream();
            RdlGenerator rdlGen = new RdlGenerator();
            rdlGen.AllFields = allFields;
            rdlGen.SelectedFields = allFields;
            rdlGen.WriteXml(rdl);

            rdl.Position = 0;
            return rdl;
        }

        private void DumpRdl(MemoryStream rdl)
        {
        }

        /// <summary>
        /// The definition must be generated before ShowReport loads it, and the old stream is
        /// disposed first so that only one is held at a time.
        /// </summary>
        internal void LoadReportViewerWithDataSource()
        {
            // get the dataset's  columns names
            List<string> availableFields = GetAvailableFields();

            if (m_rdl != null)
                m_rdl.Dispose();
            m_rdl = GenerateRdl(availableFields);

            DumpRdl(m_rdl);
            ShowReport();
        }

        private void ShowReport()
        {
            // Reset clears the previous report state, so the definition and the "MyData" source
            // are attached to a fresh report on each call.
            this.reportViewer1.Reset();
            // init rdl for report viewer
            reportViewer1.LocalReport.LoadReportDefinition(m_rdl);
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("MyData", this.tableDataSource));
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Renderer names are lower-cased before comparison, so "EXCEL" is stored under "xls".
        /// Renderers other than these three are ignored, and repeated calls overwrite the same
        /// keys.
        /// </summary>
        internal void LoadRenderingExtensions()
        {
            RenderingExtension[] exts = reportViewer1.LocalReport.ListRenderingExtensions();
            foreach (RenderingExtension ext in exts)
            {
                String name = ext.Name;
                name = name.ToLower();
                if ("pdf".Equals(name))
                    renderingExts[name] = ext;
                else if ("excel".Equals(name))
                    renderingExts["xls"] = ext;
                else if ("word".Equals(name))
                    renderingExts["doc"] = ext;
            }
        }

        public RenderState RenderingState { get { 
            return this.renderState;
        } }

        public bool Export(string fileName, out string message)
        {
            bool result = false;
            message = string.Empty;
            try
            {
                // For example, "C:\out\Report.PDF" gives ".PDF", then "PDF" after trimming the
                // dot, then the key "pdf".
                string fileType = System.IO.Path.GetExtension(fileName).Trim(new char[] { '.' }).ToLower();
                // When the extension has no matching renderer, nothing is exported and message
                // stays empty.
                if (renderingExts.ContainsKey(fileType))
                {
                    // The success box below appears only when the user confirmed the dialog.
                    DialogResult dialogResult = reportViewer1.ExportDialog(renderingExts[fileType], string.Empty, fileName);
                    // A cancelled dialog leaves message empty, while "success" is set only on OK.
                    if (dialogResult == DialogResult.OK)
                    {
                        MessageBox.Show("Report saved successfully", "SollevexNet Exporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        message = "success";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is both shown to the user and returned through message.
                message = ex.Message;
                MessageBox.Show(message, "SollevexNet Exporter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            return result;
        }

        private void FormReportViewer_Load(object sender, EventArgs e)
        {
            LoadReportViewerWithDataSource();
            LoadRenderingExtensions();
        }

        private void reportViewer1_RenderingBegin(object sender, CancelEventArgs e)
        {
        }

        private void reportViewer1_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            this.renderState = RenderState.Completed;
        }

        private void FormReportViewer_Shown(object sender, EventArgs e)
        {
        }

        private void reportViewer1_StatusChanged(object sender, EventArgs e)
        {
            // After Completed is reached, later status changes are ignored, so this path starts
            // the timer only once.
            if (this.renderState != RenderState.Completed)
            {
                renderState = this.reportViewer1.CurrentStatus.CanExport ? RenderState.Completed : RenderState.NotStarted;
                if (this.renderState == RenderState.Completed)
                    timer1.Enabled = true;
            }
        }

        public void Print()
        {
            this.reportViewer1.PrintDialog();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so that the action runs once per start.
            timer1.Enabled = false;

            // Export and Print close the form when they finish. PrintPreview instead switches to
            // print layout and shows the window maximized in the taskbar, leaving it open. With
            // None, nothing happens.
            if (ReqAction == RequestedAction.Export)
            {
                string message;
                Export(this.ExportFileName, out message);
                this.Close();
                return;
            }
            else if (ReqAction == RequestedAction.Print)
            {
                this.reportViewer1.PrintDialog();
                this.Close();
                return;
            }
            else if (ReqAction == RequestedAction.PrintPreview)
            {
                reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
                ShowInTaskbar = true;
                WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// The viewer is disposed when the form closes.
        /// </summary>
        private void FormReportViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.reportViewer1.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The viewer fills the form with its export button and context menu hidden, so output goes
        /// only through Export and Print. The form starts minimized and out of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.PageCountMode = Microsoft.Reporting.WinForms.PageCountMode.Estimate;
            this.reportViewer1.ShowContextMenu = false;
            this.reportViewer1.ShowExportButton = false;
            this.reportViewer1.Size = new System.Drawing.Size(554, 273);
            this.reportViewer1.TabIndex = 2;
            this.reportViewer1.StatusChanged += new System.EventHandler<System.EventArgs>(this.reportViewer1_StatusChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 273);
            this.Controls.Add(this.reportViewer1);
            this.Name = "FormReportViewer";
            this.ShowInTaskbar = false;
            this.Text = "FormReportViewer";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormReportViewer_FormClosing);
            this.Load += new System.EventHandler(this.FormReportViewer_Load);
            this.Shown += new System.EventHandler(this.FormReportViewer_Shown);
            this.ResumeLayout(false);
        }
    }
}
