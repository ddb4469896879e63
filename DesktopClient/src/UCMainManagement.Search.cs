/*
 * Filters, fills and acts on the dgvReport grid of a user control. PopulateGrid rebuilds the
 * grid's columns for the chosen category and filter, copies their header texts into the
 * search-column dropdown, starts bgwReports and then waits on a progress dialog. While that runs,
 * SetRecord and SetProgressText move each found record and the progress text onto the UI thread.
 * The search button hides every row in which no cell passes the selected comparison, and the clear
 * button shows all rows again. SelectedGridRows reads the distinguishedname cell of the selected
 * rows, and PopulateMouseRightClickForm rebuilds the context and side menus from the current
 * category's actions, adding features for users.
 */
using SELNELIAUtil;
using CommonLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DesktopClient
{
    public partial class UCMainManagement : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Shows a row when at least one of its cells qualifies and hides it otherwise. A cell
        /// qualifies when its column passes the ddwnSearchFilter choice and its text passes the
        /// ddwnSearchContain comparison against tbSearch. Case sensitivity comes from the loaded
        /// mail content settings.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            #region Local
            CommonLib.MailContentSettings currentSetting = CommonLib.MailContentSettings.Load(false);
            #endregion

            #region Method body
            // An empty search box leaves every row's visibility unchanged; btnSearchClear_Click is
            // what shows all rows again.
            if (tbSearch.Text == null || tbSearch.Text.Equals(string.Empty))
            {
                return;
            }

            #region Main body
            // Filter all rows matching the search criteria to be shown
            var rowEnumerator = ((IEnumerable)dgvReport.Rows).GetEnumerator();
            while (rowEnumerator.MoveNext())
            {
                DataGridViewRow row = (DataGridViewRow)rowEnumerator.Current;

                bool matchFound = false;

                foreach (DataGridViewCell cl in row.Cells)
                {
                    #region Custom PSM
                    #region Condition
                    // With "all" in any casing, every cell is tested. Otherwise only cells whose
                    // column header text exactly equals the dropdown text are tested, so with
                    // "Name" selected the other columns are skipped. PopulateGrid fills the
                    // dropdown with those same header texts.
                    if (!string.Equals(ddwnSearchFilter.Text, "all", StringComparison.InvariantCultureIgnoreCase)
                        && ddwnSearchFilter.Text != cl.OwningColumn.HeaderText)
                        continue;
                    #endregion
                    #region List of all cases
                    // Maps the lowercased comparison names from ddwnSearchContain to switch cases.
                    // A name missing from the map leaves matchFound false for every cell, so every
                    // row gets hidden.
                    Dictionary<string, int> dic = new Dictionary<string, int>()
                    {
                        { "contains", 0 },
                        { "ends with", 1 },
                        { "starts with", 2 },
                        { "is", 3 },
                        { "not contains", 4 },
                        { "not equals", 5 }
                    };

                    if (dic.TryGetValue(ddwnSearchContain.Text.ToLower(), out int searchAction))
                    {
                        switch (searchAction)
                        {
                            // Case-insensitive example: cell "Smith" and search "smi" give
                            // "smith".Contains("smi"), which is a match.
                            case 0:
                                matchFound = currentSetting.CaseSensitiveSearch ?
                                    Convert.ToString(cl.Value).Contains(tbSearch.Text) :
                                    Convert.ToString(cl.Value).ToLower().Contains(tbSearch.Text.ToLower());
                                break;
                            // Cases 0 and 1 read the raw cell value through Convert.ToString,
                            // which turns null into an empty string. Cases 2, 3 and 5 read
                            // FormattedValue, the text the grid displays.
                            case 1:
                                matchFound = Convert.ToString(cl.Value).EndsWith(tbSearch.Text, currentSetting.CaseSensitiveSearch ?
                                    StringComparison.InvariantCulture :
                                    StringComparison.InvariantCultureIgnoreCase);
                                break;
                            case 2:
                                matchFound = cl.FormattedValue.ToString().StartsWith(tbSearch.Text, currentSetting.CaseSensitiveSearch ?
                                    StringComparison.InvariantCulture :
                                    StringComparison.InvariantCultureIgnoreCase);
                                break;
                            case 3:
                                matchFound = cl.FormattedValue.ToString().Equals(tbSearch.Text, currentSetting.CaseSensitiveSearch ?
                                    StringComparison.InvariantCulture :
                                    StringComparison.InvariantCultureIgnoreCase);
                                break;
                            // Negated cases match when the text is absent, and one matching cell
                            // keeps a row. So a row with cells "abc" and "xyz", searched with "not
                            // contains" for "a", stays visible through its second cell.
                            case 4:
                                matchFound = currentSetting.CaseSensitiveSearch ?
                                    !cl.FormattedValue.ToString().Contains(tbSearch.Text) :
                                    !Convert.ToString(cl.Value).ToLower().Contains(tbSearch.Text.ToLower());
                                break;
                            case 5:
                                matchFound = cl.FormattedValue.ToString().Equals(
                                    tbSearch.Text, currentSetting.CaseSensitiveSearch ?
                                    StringComparison.InvariantCulture :
                                    StringComparison.InvariantCultureIgnoreCase) == false;
                                break;
                            default:
                                break;
                        }
                    }

                    // Stops at the first matching cell so that a later non-matching cell cannot
                    // reset matchFound to false.
                    if (matchFound)
                        break;
                    #endregion
                    #endregion
                }
                // Rows are hidden rather than removed, so clearing the search restores them
                // without reloading.
                row.Visible = matchFound;
            }
            #endregion

            #endregion
        }

        /// <summary>
        /// Empties the search text and makes every row visible again; the column and comparison
        /// dropdowns keep their choices.
        /// </summary>
        private void btnSearchClear_Click(object sender, EventArgs e)
        {
            tbSearch.Text = string.Empty;

            IEnumerator enumerator = ((IEnumerable)dgvReport.Rows).GetEnumerator();
            try
            {
                DataGridViewRow row;
                while (enumerator.MoveNext())
                {
                    row = (DataGridViewRow)enumerator.Current;

                    row.Visible = true;
                }
            }
            finally
            {
                // Disposes the enumerator only when it implements IDisposable, the same step
                // foreach takes with a non-generic enumerator.
                if (enumerator is IDisposable)
                    (enumerator as IDisposable).Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the grid's columns for the selected category and filter, starts a background
        /// load that fills the rows, and blocks on a progress dialog until it closes. Both dropdown
        /// Tags must hold values; otherwise the method returns with stopped false and the grid
        /// unchanged.
        /// </summary>
        private void PopulateGrid()
        {
            #region Local
            AvailableFilters filter;
            ObjectType type;
            #endregion

            #region method body
            // stopped stays false unless the progress dialog closes with OK at the end of this
            // method.
            stopped = false;

            #region Some validation
            if (ddwnCategory.Tag == null)
                return;

            if (ddwnFiter.Tag == null)
                return;
            #endregion

            filter = (AvailableFilters)ddwnFiter.Tag;

            type = (ObjectType)ddwnCategory.Tag;

            // Rows and columns are both cleared before the new columns are added, so records from
            // the previous category never sit under the new headers.
            dgvReport.Rows.Clear();
            dgvReport.Columns.Clear();

            #region refresh columns

            // Each pair holds a column name as Key and header text as Value. The name is what
            // SelectedGridRows uses to find the distinguishedname cell, and the header text is
            // what the search filter matches.
            var colNamesWithHeaders = ADReportUtil.GetColumnLoadedForFilter(type, filter);

            // Resets the search column to All, because the old headers may not exist in the new
            // column set.
            ddwnSearchFilter.Text = "All";

            ddwnSearchFilter.DropDownItems.Clear();
            ddwnSearchFilter.DropDownItems.Add("All");

            IEnumerator<KeyValuePair<string, string>> enumerator = colNamesWithHeaders.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    dgvReport.Columns.Add(enumerator.Current.Key, enumerator.Current.Value);
                    ddwnSearchFilter.DropDownItems.Add(enumerator.Current.Value);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            #endregion

            // When a load is already running, the columns are rebuilt but no new load starts and
            // no progress dialog appears.
            if (bgwReports.IsBusy)
                return;
            else
                bgwReports.RunWorkerAsync();

            #region Set optional parm
            formProgress = new FormProgress("Loading the records, please wait....", false);

            // Waits for the progress dialog's result; any result other than OK returns early and
            // leaves stopped false.
            if (FormBase.ShowChildDialog(this.ParentForm, formProgress) != DialogResult.OK)
                return;
            #endregion

            stopped = true;
            #endregion
        }

        private void SetProgressText(string progressText)
        {
            // Invoke runs the update on the control's UI thread and blocks the caller until it
            // finishes; formProgress is the dialog that PopulateGrid creates.
            this.Invoke(new EventHandler(delegate { formProgress.SetProgressText = progressText; }));
        }

        /// <summary>
        /// Adds one record as a new grid row from any thread and updates the progress text with the
        /// running count.
        /// </summary>
        private void SetRecord(List<object> vals, int resultCount)
        {
            this.Invoke(new EventHandler(delegate
            {
                #region progressText
                // For example, 0 shows "Searching in progress...", 1 shows "1 record found..." and
                // 5 shows "5 records found...".
                switch (resultCount)
                {
                    case 0:
                        SetProgressText("Searching in progress...");
                        break;
                    case 1:
                        SetProgressText($"{resultCount} record found...");
                        break;
                    default:
                        SetProgressText($"{resultCount} records found...");
                        break;
                }
                #endregion
                #region Method body
                // The values fill the cells in column order, so vals must follow the column order
                // built in PopulateGrid.
                dgvReport.Rows.Add(vals.ToArray());
                #endregion
            }));

        }

        /// <summary>
        /// Returns the distinguishedname cell text of each selected row, or an empty list when
        /// nothing is selected. Every selected row needs a column named distinguishedname holding a
        /// non-null value, or the lookup or ToString throws.
        /// </summary>
        private List<string> SelectedGridRows()
        {
            #region Local
            List<string> distinguishedNames = new List<string>();
            #endregion
            #region method body
            if (dgvReport.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dvcRow in dgvReport.SelectedRows)
                {
                    distinguishedNames.Add(dvcRow.Cells["distinguishedname"].Value.ToString());
                }
            }
            return distinguishedNames;
            #endregion
        }

        /// <summary>
        /// Opens the right-click menu at the mouse pointer's screen position.
        /// </summary>
        private void ShowActionsMenu()
        {
            cmsMouseRightClick.Show(Cursor.Position);
        }

        /// <summary>
        /// Rebuilds the right-click actions and features submenus and the bnRightActions strip from
        /// scratch for the category in ddwnCategory.Tag, which must hold an ObjectType.
        /// </summary>
        private void PopulateMouseRightClickForm()
        {
            #region Local
            ToolStripLabel actionsLabel = new ToolStripLabel("Actions");
            ToolStripLabel featuresLabel = null;
            #endregion

            #region method body

            // Clearing first keeps repeated calls from stacking duplicate items.
            actionsToolStripMenuItem.DropDownItems.Clear();
            featuresToolStripMenuItem.DropDownItems.Clear();
            bnRightActions.Items.Clear();

            var type = (ObjectType)this.ddwnCategory.Tag;

            bnRightActions.Items.Add(actionsLabel);


            // Add the items to the right click form
            foreach (var val in CommonLib.CurrentSettings.GetActionsByCategory(type))
            {
                // Tag holds the action key, so the click handler receives the key rather than the
                // display text.
                ToolStripItem actMnuStrip = actionsToolStripMenuItem.DropDownItems.Add(val.Value);
                actMnuStrip.Tag = val.Key;
                // The image resource name is the key followed by the category name, so key K with
                // category User looks up "KUser". A missing resource yields null, and the item
                // shows text only.
                actMnuStrip.Image = Properties.Resources.ResourceManager.GetObject(string.Format("{0}{1}", val.Key, type)) as System.Drawing.Image;
                actMnuStrip.ImageAlign = ContentAlignment.MiddleLeft;
                actMnuStrip.TextAlign = ContentAlignment.MiddleLeft;

                actMnuStrip.TextImageRelation = TextImageRelation.ImageBeforeText;

                // Each action is repeated as a padded item in bnRightActions with the same text,
                // image and key.
                ToolStripItem mnuStripItem = bnRightActions.Items.Add(val.Value);

                mnuStripItem.Image = Properties.Resources.ResourceManager.GetObject(string.Format("{0}{1}", val.Key, type)) as System.Drawing.Image;
                mnuStripItem.ImageAlign = ContentAlignment.MiddleLeft;
                mnuStripItem.TextAlign = ContentAlignment.MiddleLeft;
                mnuStripItem.Padding = new Padding(6, 4, 6, 4);
                mnuStripItem.TextImageRelation = TextImageRelation.ImageBeforeText;
                mnuStripItem.Tag = val.Key;
            }
            // Removed first: the menus are rebuilt on every category change, and one click must open one dialog.
            actionsToolStripMenuItem.DropDownItemClicked -= new ToolStripItemClickedEventHandler(bnRightActions_ItemClicked);
            actionsToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(bnRightActions_ItemClicked);

            // Only users get features; for other categories the features submenu stays empty after
            // the clear above.
            if (type == ObjectType.User)
            {
                featuresLabel = new ToolStripLabel("Features");
            }

            // Create a header label for the menu
            actionsLabel.BackColor = SystemColors.Highlight;
            actionsLabel.ForeColor = Color.White;
            actionsLabel.Font = new Font(actionsLabel.Font, FontStyle.Bold);
            actionsLabel.TextAlign = ContentAlignment.MiddleCenter;
            actionsLabel.Padding = new Padding(6, 4, 6, 4);

            if (type == ObjectType.User)
            {
                // The features header goes after all action items, so the strip reads: actions
                // label, actions, features label, features.
                bnRightActions.Items.Add(featuresLabel);

                // Create a header label for the menu
                featuresLabel.BackColor = Color.Red;
                featuresLabel.ForeColor = Color.White;
                featuresLabel.Font = new Font(actionsLabel.Font, FontStyle.Bold);
                featuresLabel.TextAlign = ContentAlignment.MiddleCenter;
                featuresLabel.Padding = new Padding(6, 4, 6, 4);

                featuresToolStripMenuItem.DropDownItemClicked -= new ToolStripItemClickedEventHandler(bnRightActions_ItemClicked);
                featuresToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(bnRightActions_ItemClicked);

                // Each AvailableFeatures value gets an item in both places, named and imaged by
                // its enum name, with the enum value itself as Tag. The shared click handler
                // therefore receives either an action key or a feature value.
                foreach (AvailableFeatures feature in Enum.GetValues(typeof(AvailableFeatures)))
                {
                    var mnuStripItem = featuresToolStripMenuItem.DropDownItems.Add(feature.ToString());
                    mnuStripItem.Image = Properties.Resources.ResourceManager.GetObject(feature.ToString()) as System.Drawing.Image;
                    mnuStripItem.ImageAlign = ContentAlignment.MiddleLeft;
                    mnuStripItem.TextAlign = ContentAlignment.MiddleLeft;
                    mnuStripItem.TextImageRelation = TextImageRelation.ImageBeforeText;
                    mnuStripItem.Tag = feature;

                    mnuStripItem = bnRightActions.Items.Add(feature.ToString());
                    mnuStripItem.Image = Properties.Resources.ResourceManager.GetObject(feature.ToString()) as System.Drawing.Image;
                    mnuStripItem.ImageAlign = ContentAlignment.MiddleLeft;
                    mnuStripItem.TextAlign = ContentAlignment.MiddleLeft;
                    mnuStripItem.Padding = new Padding(6, 4, 6, 4);
                    mnuStripItem.TextImageRelation = TextImageRelation.ImageBeforeText;
                    mnuStripItem.Tag = feature;
                }
            }
            #endregion
        }
    }
}
