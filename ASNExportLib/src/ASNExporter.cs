/*
 * Wraps tabular data in a report viewer form so it can be exported, printed or print-previewed.
 * The data comes either as a ready DataTable or as a string copy of a DataGridView's columns from
 * a chosen index onward. Each action first records the requested action on the form. It runs at
 * once if the form's render state is Completed, and otherwise only shows the form.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace ASNExportLib
{
    public class ASNExporter
    {
        public FormReportViewer FormControl;
        private DataTable tableDataSource;
        private MemoryStream m_rdl;
        private bool initialized = false;

        public bool IsInitialized
        {
            get { return this.initialized; }
        }


        private Dictionary<String, RenderingExtension> renderingExts = null;
        private bool reportViewerLoaded = false;

        public ASNExporter(DataTable data)
        {
            this.tableDataSource = data;
            this.renderingExts = new Dictionary<String, RenderingExtension>();
            this.initialized = true;
            this.FormControl = new FormReportViewer(data);
        }

        /// <summary>
        /// With a null grid, initialized stays false and the form is built with a null table.
        /// </summary>
        public ASNExporter(DataGridView dataGridView, int startColIndex)
        {
            this.initialized = false;
            this.renderingExts = new Dictionary<String, RenderingExtension>();

            if (dataGridView != null)
            {
                this.initialized = true;
                tableDataSource = new DataTable();

                // Columns and cells use the same startColIndex filter so each row array lines up
                // with the columns; with five grid columns and startColIndex 2, columns 2 to 4 are
                // copied and each row array has three strings.
                foreach (DataGridViewColumn col in dataGridView.Columns)
                    if (col.Index >= startColIndex)
                        tableDataSource.Columns.Add(col.Name);

                foreach (System.Windows.Forms.DataGridViewRow row in dataGridView.Rows)
                {
                    List<string> list = new List<string>();

                    foreach (System.Windows.Forms.DataGridViewCell cell in row.Cells)
                        if (cell.ColumnIndex >= startColIndex) list.Add(cell.FormattedValue.ToString());

                    tableDataSource.Rows.Add(list.ToArray());
                }
            }

            this.FormControl = new FormReportViewer(this.tableDataSource);
        }

        private void startform()
        {
            this.FormControl.Show();
        }
        /// <summary>
        /// The file name is stored on the form first; if rendering is not complete, this returns
        /// false with an empty message.
        /// </summary>
        public bool ExportDataSource(String fileName, out String message)
        {
            bool result;
            message = String.Empty;
            result = false;
            FormControl.ExportFileName = fileName;
            FormControl.ReqAction = RequestedAction.Export;
            if (FormControl.renderState == RenderState.Completed)
            {
                result = FormControl.Export(fileName, out message);
            }
            else
            {
                startform();
            }
            return result;
        }

        /// <summary>
        /// The form is closed before it is disposed.
        /// </summary>
        public void Dispose()
        {
        	FormControl.Close();
        	FormControl.Dispose();
        }

  
        public void PrintPreview()
        {
			FormControl.ReqAction = RequestedAction.PrintPreview;

			if (FormControl.renderState != RenderState.Completed)
			{
				startform();
				return;
			}

			// These steps run only once rendering has completed.
			FormControl.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
			FormControl.ShowInTaskbar = true;
			FormControl.WindowState = FormWindowState.Maximized;
    }

    public void Print()
    {
        FormControl.ReqAction = RequestedAction.Print;

        if (FormControl.renderState == RenderState.Completed) {
            FormControl.Print();
        }
        else {
            startform();
        }
    }
}
}
