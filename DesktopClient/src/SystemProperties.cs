/*
 * Abstract base user control for views that show a computer's system properties. Subclasses supply
 * loading by computer name and the reaction to selected object GUIDs. Two static helpers work on
 * any DataGridView: one copies its cell values into a DataTable from a given column onward, and
 * the other hides rows that don't contain a keyword.
 */
namespace DesktopClient
{
    using System;

    /// <summary>
    /// Properties of System
    /// </summary>
    public abstract partial class SystemProperties : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemProperties"/> class.
        /// </summary>
        protected SystemProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the properties of a computer.
        /// </summary>
        /// <param name="computerName">Name of the computer.</param>
        public abstract void LoadProperties(string computerName);

        /// <summary>
        /// Handles the selection of objects.
        /// </summary>
        /// <param name="selectedGuids">Guids of the selected objects.</param>
        public abstract void ObjectSelected(System.Collections.Generic.List<string> selectedGuids);

        /// <summary>
        /// Gets source from grid.
        /// </summary>
        /// <returns>Source</returns>
        public static System.Data.DataTable GetSourceFromGrid(System.Windows.Forms.DataGridView gv, int startColIndex)
        {
            // Columns before startColIndex are skipped, so with startColIndex 1 and headers "Id",
            // "Host Name" the table gets one column, "HostName".
            System.Data.DataTable source = new System.Data.DataTable();
            int colIndex = 0;
            foreach (System.Windows.Forms.DataGridViewColumn column in gv.Columns)
            {
                if (colIndex >= startColIndex)
                {
                    // Spaces are removed from the header text to form the column name, so two
                    // headers that differ only by spaces would collide and the DataTable would
                    // reject the duplicate name.
                    source.Columns.Add(column.HeaderText.Replace(" ", string.Empty));
                }

                colIndex++;
            }

            colIndex = 0;
            foreach (System.Windows.Forms.DataGridViewRow row in gv.Rows)
            {
                var items = new System.Collections.Generic.List<string>();
                foreach (System.Windows.Forms.DataGridViewCell col in row.Cells)
                {
                    if (colIndex >= startColIndex)
                    {
                        // Each value becomes a string, and a null cell becomes an empty string.
                        items.Add(Convert.ToString(col.Value));
                    }

                    colIndex++;
                }

                // The counter restarts for each row so the same leading cells are skipped and the
                // item array lines up with the table's columns.
                colIndex = 0;
                source.Rows.Add(items.ToArray());
            }

            return source;
        }

        /// <summary>
        /// Searches the grid.
        /// </summary>
        /// <param name="gv">The GridView.</param>
        /// <param name="keyWord">Keyword</param>
        public static void SearchGrid(System.Windows.Forms.DataGridView gv, string keyWord)
        {
            int rowIndex = 0;
            foreach (System.Windows.Forms.DataGridViewRow row in gv.Rows)
            {
                // The row at index 0 is never filtered and keeps its current visibility.
                if (rowIndex != 0)
                {
                    bool visible = false;
                    // A null or empty keyword makes every other row visible again.
                    if (string.IsNullOrEmpty(keyWord))
                    {
                        visible = true;
                    }
                    else
                    {
                        foreach (System.Windows.Forms.DataGridViewCell cell in row.Cells)
                        {
                            // The match is a case-insensitive substring test on both sides, so
                            // "win" matches "Windows", and the first matching cell is enough.
                            if (Convert.ToString(cell.Value).ToLower().Contains(keyWord.ToLower()))
                            {
                                visible = true;
                                break;
                            }
                        }
                    }

                    row.Visible = visible;
                }

                rowIndex++;
            }
        }
    }
}
