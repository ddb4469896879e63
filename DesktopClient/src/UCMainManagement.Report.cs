/*
 * Fills the report toolbar's category, filter and search-column drop-downs, builds a row filter
 * expression from the chosen search column, runs the report on a background worker and exports the
 * grid to a file. PopulateCategory selects the first category and then calls PopulateFilters, so
 * the filter list matches the category kept in ddwnCategory.Tag. The worker reads the selected
 * category and filter Tags together with the tree's selected scope and passes them to
 * ADReportUtil.ExecuteReport. Every export first copies the grid into a DataTable of formatted
 * strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using GeneralLib.Export;
using SELNELIAUtil;
using CommonLib;
using ASNExportLib;

namespace DesktopClient
{
    public partial class UCMainManagement : UserControl
    {
        /// <summary>
        /// Reads the category from ddwnCategory.Tag, so that Tag must be set before this runs. The
        /// old items are cleared first, so repeated calls replace the list instead of adding to it.
        /// </summary>
        private void PopulateFilters()
        {
            ObjectType thisCategory = (ObjectType)ddwnCategory.Tag;
            ToolStripItem item;

            // For the All category, one "All objects" entry is added.
            ddwnFiter.DropDownItems.Clear();
            if (thisCategory == ObjectType.Unknown)
            {
                item = ddwnFiter.DropDownItems.Add("All objects");
                item.Tag = AvailableFilters.All;
            }
            else
            {
                foreach (var filterDescription in CurrentSettings.GetFilterByCategory(thisCategory))
                {
                    item = ddwnFiter.DropDownItems.Add(filterDescription.Value);
                    item.Tag = filterDescription.Key;
                    item.Name = string.Format("{0}{1}", thisCategory, filterDescription.Key);
                    // The image resource name is the category followed by the filter key. When no
                    // such resource exists, the "as" cast leaves Image null.
                    item.Image = Properties.Resources.ResourceManager.GetObject(string.Format("{0}{1}", thisCategory, filterDescription.Key)) as Image;
                }
            }
            // The first item becomes the default selection. Its Tag is copied as well, because
            // bgwReports_DoWork casts ddwnFiter.Tag to AvailableFilters.
            if (ddwnFiter.DropDownItems.Count > 0)
            {
                ddwnFiter.Text = ddwnFiter.DropDownItems[0].Text;
                ddwnFiter.Tag = ddwnFiter.DropDownItems[0].Tag;
            }
        }

        private void PopulateCategory()
        {
            // With no object types in the settings, this returns before PopulateFilters and the
            // right-click setup run.
            if (CurrentSettings.GetObjectTypesWithDisplayName == null) return;
            ToolStripItem item;
            foreach (var category in CurrentSettings.GetObjectTypesWithDisplayName)
            {
                item = ddwnCategory.DropDownItems.Add(category.Value);
                item.Name = category.Key.ToString();
                item.Image = Properties.Resources.ResourceManager.GetObject(category.Key.ToString()) as Image;
                item.Tag = category.Key;
            }
            if (ddwnCategory.DropDownItems.Count > 0)
            {
                ddwnCategory.Text = ddwnCategory.DropDownItems[0].Text;
                ddwnCategory.Tag = ddwnCategory.DropDownItems[0].Tag;
            }
            PopulateFilters();
            PopulateMouseRightClickForm();
        }

        /// <summary>
        /// "All" is added first, ahead of one entry per grid column header. GetSerchFieldWithValue
        /// matches that exact text.
        /// </summary>
        private void PopulateSearchField()
        {
            ddwnSearchFilter.DropDownItems.Clear();
            ddwnSearchFilter.DropDownItems.Add("All");
            foreach (DataGridViewColumn item in dgvReport.Columns)
            {
                ddwnSearchFilter.DropDownItems.Add(item.HeaderText);
            }
        }

        private string GetSerchFieldWithValue(string searchText)
        {
            string filter;
            // Single quotes are doubled so the value stays inside its quoted literal, e.g. O'Neil
            // becomes O''Neil.
            searchText = (searchText ?? string.Empty).Replace("'", "''");
            if (ddwnSearchFilter.Text == "All")
            {
                filter = string.Empty;
                foreach (ToolStripItem item in ddwnSearchFilter.DropDownItems)
                {
                    if (item.Text == "All") continue;
                    filter += string.Format("{0} = '{1}' or ", item.Text, searchText);
                }
                // This trims the last " or ". For columns Name and Mail with text x, the loop
                // builds "Name = 'x' or Mail = 'x' or ". Cutting at the last 'o' leaves "Name =
                // 'x' or Mail = 'x' ".
                filter = filter.Remove(filter.LastIndexOf('o'));
            }
            else
                filter = string.Format("{0} = '{1}'", ddwnSearchFilter.Text, searchText);
            return filter;
        }

        private void bgwReports_DoWork(object sender, DoWorkEventArgs e)
        {
            string scope = string.Empty;
            ProgressDelegate pd = new ProgressDelegate(this.SetProgressText);
            AddRecordDelegate ard = SetRecord;
            AvailableFilters filter = (AvailableFilters)ddwnFiter.Tag;
            ObjectType category = (ObjectType)ddwnCategory.Tag;

            // The tree view is read through Invoke so the access runs on the UI thread, not the
            // worker thread.
            this.Invoke(new EventHandler(delegate
            {
                scope = tvScope.SelectedNode.Text;
            }));
            // The progress and record delegates let the report post text and rows back to the
            // form. stopped is passed by reference, so the report sees the field itself.
            ADReportUtil.ExecuteReport(category, filter, scope, _currentScope, _isCurrentDomain, pd, ard, ref stopped);
        }

        void bgwReports_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs when the worker ends, whether the report finished or failed, and it closes
            // the progress display.
            formProgress.Stop();
        }

        private void ddwnSave_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null) return;
            // The item's Tag is parsed into FileType, ignoring case.
            FileType fType = (FileType)Enum.Parse(typeof(FileType), e.ClickedItem.Tag.ToString(), true);
            DataTable dt = GetSourceFromGrid();
            SaveFileDialog sf = new SaveFileDialog();

            if (fType == FileType.Html)
            {
                sf.Filter = "HTML File|*.html";
                if (DialogResult.OK != sf.ShowDialog()) return;

                HTMLUtil.CreateHTMLFile(sf.FileName, string.Format("{0}.html ", ddwnFiter.Text), HtmlTheme.Green, dt);
                return;
            }

            if (fType == FileType.Csv)
            {
                sf.Filter = "CSV File|*.csv";
                if (DialogResult.OK != sf.ShowDialog()) return;

                CSVUtil.CreateCsvFile(sf.FileName, dt);
                return;
            }

            // HTML and CSV have already returned above. Excel and PDF get their own filters, and
            // any other type falls through to Word.
            sf.Filter = fType == FileType.Excel ? "EXCEL File|*.xls" : fType == FileType.PDF ? "PDF File|*.pdf" : "MS Word|*.doc";

            if (DialogResult.OK != sf.ShowDialog()) return;

            string msg;
            ASNExporter export = new ASNExporter(dt);
            export.ExportDataSource(sf.FileName, out msg);
        }

        private DataTable GetSourceFromGrid()
        {
            DataTable dt = new DataTable();

            foreach (DataGridViewColumn item in dgvReport.Columns)
            {
                // Each column is named from the header text up to the first space, so "Last Logon"
                // becomes "Last".
                dt.Columns.Add(item.HeaderText.Split(' ')[0]);
            }

            foreach (DataGridViewRow row in dgvReport.Rows)
            {
                List<string> list = new List<string>();
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // FormattedValue is used, so the exported table holds the text as it is
                    // displayed in the grid, with every column stored as a string.
                    list.Add(cell.FormattedValue.ToString());
                }
                dt.Rows.Add(list.ToArray());
            }

            return dt;
        }
    }
}
