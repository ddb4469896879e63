// Stand-in for the ReportViewer control of the ReportViewer controls (Microsoft.Reporting.WinForms),
// which are served nowhere: it shows the report's table in a grid, exports it through
// LocalReport.Render and prints its lines on the printer the print dialog gives.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private DataGridView view;

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            CurrentStatus = new ReportViewerStatus();
            view = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            Controls.Add(view);
        }

        public LocalReport LocalReport { get; private set; }
        public ReportViewerStatus CurrentStatus { get; private set; }
        public PageCountMode PageCountMode { get; set; }
        public DisplayMode DisplayMode { get; private set; }
        public bool ShowContextMenu { get; set; }
        public bool ShowExportButton { get; set; }

        public event EventHandler<EventArgs> StatusChanged;

        /// <summary>Drops the report definition and data sources.</summary>
        public void Reset()
        {
            LocalReport = new LocalReport();
            CurrentStatus.CanExport = false;
            view.Columns.Clear();
        }

        /// <summary>Processes the report and shows its table; the viewer can export once it has.</summary>
        public void RefreshReport()
        {
            view.Columns.Clear();
            List<string[]> table;
            try
            {
                table = LocalReport.GetTable();
            }
            catch (Exception ex)
            {
                table = new List<string[]> { new[] { "Error" }, new[] { ex.Message } };
            }
            for (int c = 0; c < table[0].Length; c++)
                view.Columns.Add("column" + c, table[0][c]);
            for (int i = 1; i < table.Count; i++)
                view.Rows.Add(table[i]);

            CurrentStatus.CanExport = LocalReport.HasDefinition;
            if (StatusChanged != null)
                StatusChanged(this, EventArgs.Empty);
        }

        public void SetDisplayMode(DisplayMode mode)
        {
            DisplayMode = mode;
        }

        /// <summary>
        /// Renders the report in the extension's format to fileName. The callers have asked the user
        /// for that name already, so no second file dialog is shown.
        /// </summary>
        public DialogResult ExportDialog(RenderingExtension extension, string deviceInfo, string fileName)
        {
            string mimeType, encoding, fileNameExtension;
            string[] streams;
            Warning[] warnings;
            byte[] bytes = LocalReport.Render(extension.Name, deviceInfo, out mimeType, out encoding, out fileNameExtension, out streams, out warnings);
            File.WriteAllBytes(fileName, bytes);
            return DialogResult.OK;
        }

        /// <summary>Asks for a printer and prints the report's lines on it.</summary>
        public DialogResult PrintDialog()
        {
            List<string[]> table = LocalReport.GetTable();
            using (PrintDocument document = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                DialogResult result = dialog.ShowDialog(this);
                if (result != DialogResult.OK)
                    return result;

                int next = 0;
                using (Font font = new Font(FontFamily.GenericMonospace, 8))
                {
                    document.PrintPage += (sender, e) =>
                    {
                        float y = e.MarginBounds.Top;
                        float cellWidth = e.MarginBounds.Width / (float)Math.Max(1, table[0].Length);
                        while (next < table.Count && y + font.Height <= e.MarginBounds.Bottom)
                        {
                            for (int c = 0; c < table[next].Length; c++)
                                e.Graphics.DrawString(table[next][c], font, Brushes.Black,
                                    new RectangleF(e.MarginBounds.Left + c * cellWidth, y, cellWidth, font.Height));
                            y += font.Height;
                            next++;
                        }
                        e.HasMorePages = next < table.Count;
                    };
                    document.Print();
                }
                return result;
            }
        }
    }
}
