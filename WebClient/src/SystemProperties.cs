/*
 * Provides a base user control for property views that filter, flatten and download GridView
 * contents. LoadedOnce keeps a per-session list of control IDs, so a view can tell whether its
 * update logic has already run. GetSourceFromGrid copies a grid's header and cell text into a
 * DataTable, and ExportGrid writes that table to a temporary file in App_Data and streams it to
 * the browser as an attachment. SearchGrid hides or shows rows in place and needs no other call
 * first.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using GeneralLib.Export;
using System.Web;

namespace WebClient
{
    /// <summary>
    /// Derived controls implement LoadProperties and ObjectSelected and share the static grid
    /// helpers below.
    /// </summary>
    public abstract class SystemProperties : UserControl
    {
        /*
         * Due to some quirks on how views are created, some of them can be updated multiple times during a single postback,
         * wasting system resources and performance.
         * This property will allow us to execute the update logic only once for the user control in
         * question during a postback.
         */
        public bool LoadedOnce
        {
            set
            {
                // The list lives in Session under one key shared by all controls, so two controls
                // with the same ID share one entry.
                List<String> loadedFeatures = (List<String>) this.Session["loadedfeatures"];
                if(loadedFeatures == null) { loadedFeatures = new List<String>(); }

                // Each ID is stored at most once; assigning again leaves the list unchanged.
                if (!loadedFeatures.Contains(this.ID))
                {
                    loadedFeatures.Add(this.ID);
                    this.Session["loadedfeatures"] = loadedFeatures;
                }
            }
            get
            {
                List<String> loadedFeatures = (List<String>)this.Session["loadedfeatures"];
                
                // With no list stored yet, no control counts as loaded.
                if (loadedFeatures == null) { loadedFeatures = new List<String>(); }

                return loadedFeatures.Contains(this.ID);
            }
        }

        /*
         * This method will load each logic control properties.
         */
        public abstract void LoadProperties(String computerName); 

        /*
         * This method will be executed when a object is selected.
         */
        public abstract void ObjectSelected(List<String> selectedGuids);

        public static void SearchGrid(GridView gv, String keyWord)
        {
            foreach (GridViewRow row in gv.Rows)
            {
                bool show = false;
                // A null or empty keyword shows every row, which resets a previous filter.
                if (string.IsNullOrEmpty(keyWord))
                {
                    show = true;
                }
                else
                {
                    foreach (TableCell cell in row.Cells)
                    {
                        // The match is a case-insensitive substring test, so keyword "srv" shows a
                        // row with a cell "WEB-SRV01".
                        if (cell.Text.ToLower().Contains(keyWord.ToLower()))
                        {
                            show = true;
                            break;
                        }
                    }
                }
                row.Visible = show;
            }
        }

        public static DataTable GetSourceFromGrid(GridView gv, int startColIndex)
        {
            DataTable tbl = new DataTable();
            int colCount = 0;
            foreach (TableCell cell in gv.HeaderRow.Cells)
            {
                // Columns before startColIndex are skipped. With startColIndex 1, a first column
                // such as a checkbox is left out.
                if (colCount < startColIndex)
                {
                    colCount++;
                    continue;
                }
                // Spaces are removed from column names, so the header "Computer Name" becomes the
                // column "ComputerName".
                tbl.Columns.Add(cell.Text.Replace(" ", String.Empty));
                colCount++;
            }
            colCount = 0;
            foreach (GridViewRow row in gv.Rows)
            {
                List<string> values = new List<string>();
                foreach (TableCell cell in row.Cells)
                {
                    if (colCount < startColIndex)
                    {
                    }
                    else
                    {
                        // Cell text is HTML-encoded, "&nbsp;" for an empty cell.
                        values.Add(cell.Text == "&nbsp;" ? string.Empty : HttpUtility.HtmlDecode(cell.Text));
                    }
                    colCount++;

                }
                // The counter is reset so that the skip applies again at the start of the next
                // row.
                colCount = 0;
                // Values fill columns by position, in the order the header defined them.
                tbl.Rows.Add(values.ToArray());
            }
            return tbl;
        }

        public static void ExportGrid(GridView gv, String arg, Page currentPage, int startColIndex)
        {
            // The argument is matched to a FileType name regardless of case, and a name that
            // matches none makes Enum.Parse throw.
            FileType type = (FileType)Enum.Parse(typeof(FileType), arg, true);
            DataTable tbl = GetSourceFromGrid(gv, startColIndex);
            String path = Path.Combine(currentPage.Request.PhysicalApplicationPath, "App_Data");
            // The browser sees "myexport.xls" for Excel and, for example, "myexport.csv" for Csv.
            String fileName = "myexport." + (type == FileType.Excel ? "xls" : type.ToString().ToLower());
            // The 32-digit GUID prefix keeps concurrent exports from writing to the same file on
            // the server.
            path = Path.Combine(path, Guid.NewGuid().ToString("N") + "_" + fileName);
            currentPage.Response.Clear();
            currentPage.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename={0}", fileName));
            switch(type)
            {
                case FileType.Csv:
                    currentPage.Response.ContentType = "text/plain";
                    CSVUtil.CreateCsvFile(path, tbl);
                    break;
                case FileType.Excel:
                    currentPage.Response.ContentType = "application/ms-excel";
                    // Excel and PDF use the same helper, which is told the format through type.
                    ExcelUtil.GetExcelOrPDFFromDatatable(ref tbl, path, type);
                    break;
                case FileType.Html:
                    currentPage.Response.ContentType = "text/html";
                    HTMLUtil.CreateHTMLFile(path, "Export", HtmlTheme.Blue, tbl);
                    break;
                case FileType.PDF:
                    currentPage.Response.ContentType = "application/pdf";
                    ExcelUtil.GetExcelOrPDFFromDatatable(ref tbl, path, type);
                    break;
            }

            currentPage.Response.WriteFile(path);
            // The contents are flushed to the client before the temporary file is deleted.
            currentPage.Response.Flush();
            try
            {
                // Deletion errors are ignored, so a locked file never breaks a download that has
                // already been sent.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch { }
            // The file is the whole answer: the page is not rendered after it.
            currentPage.Response.End();
        }
    }
}
