/*
 * Lets the user pick an object category and filter, browse a directory scope in a tree, build a
 * report grid and run actions on rows picked from it. The constructor stores the scope and then
 * simulates clicks on the category and filter items. The category handler puts the chosen
 * ObjectType in ddwnCategory.Tag, and the action and double-click handlers later cast it back.
 * Tree nodes load lazily: each one gets an empty placeholder child, which is swapped for real
 * children on first expand. The "name" and "distinguishedname" cells of the first selected row
 * fill the shared _computerSelection, and property edits are written back only when the dialog
 * returns OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using CommonLib;

namespace DesktopClient
{
    public partial class UCMainManagement : UserControl
    {
        /// <summary>
        /// _currentScope and _isCurrentDomain must be set before InitializeUC, because InitializeUC
        /// reads _currentScope.
        /// </summary>
        public UCMainManagement(ObjectType objType, AvailableFilters filter, bool isCurrentDomain, string scope)
        {
            _computerSelection = new ComputerSelection(); //initializing the computerselection object
            InitializeComponent();
            _currentScope = scope;
            _isCurrentDomain = isCurrentDomain;
            // Fills the category and filter items, which the clicks below find by name.
            InitializeUC();
            // Find(...)[0] throws if no item has that name. The filter item's name is the
            // ObjectType name followed by the AvailableFilters name, and the search includes
            // nested items.
            if (!string.IsNullOrEmpty(scope))
            {
                // PerformClick simulates a user choice, so the click handling sets Text and Tag,
                // not this constructor.
                ddwnCategory.DropDownItems.Find(objType.ToString(), false)[0].PerformClick();
                ddwnFiter.DropDownItems.Find(string.Format("{0}{1}", objType, filter), true)[0].PerformClick();
            }
        }

        private void InitializeUC()
        {
            //setting navigator renderer
            bnReport.Renderer = new ASNRenderer();

            _displaySettings = new DisplaySettings();

            splitContainer1.Paint += new PaintEventHandler(splitContainer1_Paint);

            PopulateCategory();
            // With a scope, the tree is emptied and the scope goes into Tag, which the create and
            // computer handlers read as a string. The visible root node is added later, in
            // UCMainManagement_Load.
            if (!string.IsNullOrEmpty(_currentScope))
            {
                tvScope.Nodes.Clear();
                tvScope.Tag = _currentScope;
            }

            // Just after the Clear above, SelectedNode is null, so when a scope is given no grid
            // is built during construction.
            if (tvScope.SelectedNode != null && tvScope.SelectedNode.Text != "")
            {
                PopulateGrid();
                PopulateSearchField();
            }

            cmsMouseRightClick.Renderer = new ASNRenderer();
        }

        /// <summary>
        /// e.Node.Text is passed as the distinguished name to search under, so the root's text must
        /// be the scope itself.
        /// </summary>
        private void tvScope_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            //if expanding a node which contains fakenode under it, perform ldap search and get child nodes
            if (e.Node.Nodes.Count == 1 && string.IsNullOrEmpty(e.Node.Nodes[0].Text))
            {
                // Clearing the placeholder means a node whose search returns nothing ends with no
                // children and is never queried again.
                e.Node.Nodes.Clear();
                foreach (var dn in SELNELIAUtil.ObjectPickerUtilNative.GetOUAndContainerObjPropertiesFromDN(e.Node.Text, _isCurrentDomain, _currentScope))
                {
                    // Each child gets its own empty placeholder so it shows an expand arrow and
                    // loads on demand.
                    e.Node.Nodes.Add(dn).Nodes.Add("");
                }
            }
        }

        private void UCMainManagement_Load(object sender, EventArgs e)
        {
            //if a scope is provided add it to tree view
            if (!string.IsNullOrEmpty(_currentScope))
            {
                TreeNode nodeToAdd = tvScope.Nodes.Add(_currentScope);
                nodeToAdd.Nodes.Add("");
                // Selecting the root is what lets the generate, refresh and action handlers pass
                // their "Select scope first" checks.
                tvScope.SelectedNode = tvScope.Nodes[0];
            }

        }

        private void splitContainer1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.FillRectangle(new SolidBrush(FormBase.themeManager.MainHeaderStartBackColor), (sender as SplitContainer).SplitterRectangle);
        }

        private void btnGeneratereport_Click(object sender, EventArgs e)
        {
            // Generate and refresh both need a selected tree node. Without one, only the message
            // changes and the grid stays as it was.
            if (tvScope.SelectedNode != null)
            {
                PopulateGrid();
            }
            else
            {
                lblResult.Text = "Select scope first";
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (tvScope.SelectedNode == null)
            {
                lblResult.Text = "Select scope first";
                return;
            }

            PopulateGrid();
        }

        private void bnRightActions_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The checks run in order: the grid must have rows, then a selection. Only the first
            // selected row feeds _computerSelection, and a null cell value makes ToString throw.
            if (dgvReport.Rows.Count <= 0)
            {
                lblResult.Text = "Generate report first";
                return;
            }

            if (dgvReport.SelectedRows.Count <= 0)
            {
                lblResult.Text = "Select data form Generated report";
                return;
            }

            ObjectType objType = (ObjectType)ddwnCategory.Tag;
            _computerSelection.ComputerName = dgvReport.SelectedRows[0].Cells["name"].Value.ToString();
            _computerSelection.DistinguishedName = dgvReport.SelectedRows[0].Cells["distinguishedname"].Value.ToString();

            // The clicked item's Tag type picks the branch: an ADAction edits or runs an action,
            // an AvailableFeatures opens the create view, and any other Tag does nothing.
            if (e.ClickedItem.Tag is ADAction)
            {
                #region if action is edit

                if ((ADAction)e.ClickedItem.Tag == ADAction.Properties)
                {
                    ADPropertiesTemplate props = ADPropertiesTemplate.Load(objType, false, false);
                    SELNELIAUtil.ADActionUtilNative.LoadTemplateWithValues(_computerSelection.DistinguishedName, _currentScope, props);

                    FormADProperties UpdateAttributeForm = new FormADProperties(props, PropertyWindowMode.SingleObjectView, _currentScope, _isCurrentDomain);
                    LoadForm(UpdateAttributeForm, FormBorderStyle.None);

                    // If the dialog does not return OK, nothing is written to the directory.
                    if (DialogResult.OK != LoadForm(ParentForm, UpdateAttributeForm))
                    {
                        return;
                    }
                    ADMgmtSettings mgmtSetting = ADMgmtSettings.Load();

                    // The text returned by UpdateObject is shown as the result. The update mode
                    // comes from the freshly loaded ADMgmtSettings.
                    lblResult.Text = SELNELIAUtil.ADObjectCreationUtil.UpdateObject(_computerSelection.DistinguishedName, UpdateAttributeForm.GetAttributesAsDic(), mgmtSetting.UpdationSettings.AttrUpdationMode, _currentScope, _isCurrentDomain);
                    return;
                }

                #endregion

                #region any other action on the selected rows

                // Unlike the edit branch, which uses only the first row, FormActions receives
                // every selected row.
                FormActions frm = new FormActions((ObjectType)ddwnCategory.Tag, (ADAction)e.ClickedItem.Tag, SelectedGridRows(), _currentScope, _isCurrentDomain);
                LoadForm(ParentForm, frm);
                return;

                #endregion
            }

            #region if action is load form for Create

            if (e.ClickedItem.Tag is AvailableFeatures) //that is add new
            {
                AvailableFeatures feature = (AvailableFeatures)e.ClickedItem.Tag;

                // Enum.Parse works only when the category's display text equals an ObjectType
                // name; otherwise it throws.
                UCAllMangement frm = new UCAllMangement(feature, (ObjectType)Enum.Parse(typeof(ObjectType), ddwnCategory.Text), _computerSelection, (string)tvScope.Tag, _isCurrentDomain);
                LoadForm(frm, FormBorderStyle.None);

                LoadForm(ParentForm, frm);
            }

            #endregion
        }


        #region region for showing mouse right click on the selected row

        private void dgvReport_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // A right-click opens the menu only if a row is already selected. The click itself
                // selects nothing here.
                if (dgvReport.SelectedRows.Count > 0)
                {
                    ShowActionsMenu();
                }
            }
        }

        #endregion

        private void ddwnCategory_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            //after changing the item selection, category tag need to changed as well
            ddwnCategory.Text = e.ClickedItem.Text;
            ddwnCategory.Tag = e.ClickedItem.Tag;
            // The cast throws if the item is not a ToolStripMenuItem or its Tag is not an
            // ObjectType.
            _ = (ObjectType)(e.ClickedItem as ToolStripMenuItem).Tag;

            // The filters and the right-click menu are rebuilt for the new type. The grid is
            // cleared because its columns belonged to the old type.
            PopulateFilters();

            PopulateMouseRightClickForm();

            //clear datagridview columns
            dgvReport.Rows.Clear();
            dgvReport.Columns.Clear();

        }

        private void ddwnFiter_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Text shows the choice, and Tag keeps the value that goes with it.
            ddwnFiter.Text = e.ClickedItem.Text;
            ddwnFiter.Tag = e.ClickedItem.Tag;
        }

        private void ddwnSearchFilter_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ddwnSearchFilter.Text = e.ClickedItem.Text;
            ddwnSearchFilter.Tag = e.ClickedItem.Tag;
        }

        private void ddwnSearchContain_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ddwnSearchContain.Text = e.ClickedItem.Text;
            ddwnSearchContain.Tag = e.ClickedItem.Tag;

        }



        private void dgvReport_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative RowIndex is a header double-click and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            ObjectType objType = (ObjectType)ddwnCategory.Tag;
            // This reads SelectedRows[0], not e.RowIndex, so it depends on the double-click having
            // selected the row.
            _computerSelection.DistinguishedName = dgvReport.SelectedRows[0].Cells["distinguishedname"].Value.ToString();

            // Computers open computer management. Every other type opens the property editor.
            if (objType == ObjectType.Computer)
            {
                _computerSelection.ComputerName = dgvReport.SelectedRows[0].Cells["name"].Value.ToString();
                UCAllMangement computerManagement = new UCAllMangement(AvailableFeatures.Properties, (ObjectType)ddwnCategory.Tag, _computerSelection, (string)tvScope.Tag, _isCurrentDomain);
                LoadForm(computerManagement, FormBorderStyle.None);
                LoadForm(ParentForm, computerManagement);
            }
            else
            {
                // This follows the same load, edit and update sequence as the Properties action in
                // bnRightActions_ItemClicked.
                ADPropertiesTemplate properties = ADPropertiesTemplate.Load(objType, false, false);

                SELNELIAUtil.ADActionUtilNative.LoadTemplateWithValues(_computerSelection.DistinguishedName, _currentScope, properties);

                FormADProperties UpdateAttributeForm = new FormADProperties(properties, PropertyWindowMode.SingleObjectView, _currentScope, _isCurrentDomain);
                LoadForm(UpdateAttributeForm, FormBorderStyle.None);

                if (DialogResult.OK != LoadForm(ParentForm, UpdateAttributeForm))
                {
                    return;
                }
                ADMgmtSettings mgmtSetting = ADMgmtSettings.Load();

                lblResult.Text = SELNELIAUtil.ADObjectCreationUtil.UpdateObject(_computerSelection.DistinguishedName, UpdateAttributeForm.GetAttributesAsDic(), mgmtSetting.UpdationSettings.AttrUpdationMode, _currentScope, _isCurrentDomain);
            }
        }
    }
}
