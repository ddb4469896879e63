/*
 * Lets a user choose, for each AD object category, which attributes appear on which property tabs
 * and in what order, then preview, save or reset that layout. The form keeps one
 * ADPropertiesTemplate in memory. PopulateTemplate rebuilds the grid and the tabs combo box from
 * it, and each handler changes the template's lists and the matching grid rows together. Grid row
 * indices match a tab's AdPropertyParams list only while a single tab is selected, so editing,
 * deleting, moving and adding are offered only in that view. Nothing is written until Save, and
 * changing category or restoring defaults replaces the in-memory template.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// When shown as a dialog, Cancel closes the form through its DialogResult, while Save writes
    /// the layout and leaves the form open.
    /// </summary>
    public class FormAttrConfig : FormBase
    {
        /// <summary>
        /// Passed to every Load and Save call, and chooses which directory Save creates first.
        /// </summary>
        private bool isCreation;
        /// <summary>
        /// Kept only to hand on to the preview window, together with _isCurrentDomain.
        /// </summary>
        private string _currentScope ;
        private bool _isCurrentDomain;


        public FormAttrConfig(string currentScope, bool isCurrentDomain)
        {
            InitializeComponent();
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
            // The user layout is shown first, so the grid, the tabs and Restore default have a
            // template and a category from the start.
            objType = ObjectType.User;
            // Assigning SelectedItem in code does not raise SelectionChangeCommitted, so the
            // category change confirmation is not shown here.
            cmbCategory.SelectedItem = objType.ToString();
            template = ADPropertiesTemplate.Load(objType, isCreation, false);
            PopulateTemplate();
        }

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// The layout being edited. The grid and the tab list are only views of it, so every change
        /// must be made to both this object and the grid.
        /// </summary>
        private ADPropertiesTemplate template;
        /// <summary>
        /// The category the template was loaded for. It is set here and on a confirmed category
        /// change, and Restore default reads it.
        /// </summary>
        private ObjectType objType;

        #region Windows Form Designer generated code
        /// <summary>  
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgvAttrs = new System.Windows.Forms.DataGridView();
            this.colUpdate = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colMoveUp = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colMoveDown = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colTab = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLdap = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisplay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEdit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOptions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAttrType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHelp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnRestoreDefault = new System.Windows.Forms.Button();
            this.btnSaveTop = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnAddAttr = new System.Windows.Forms.Button();
            this.btnAddTab = new System.Windows.Forms.Button();
            this.cmbTabs = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancelTop = new System.Windows.Forms.Button();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttrs)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dgvAttrs, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1018, 362);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // dgvAttrs
            // 
            this.dgvAttrs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAttrs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUpdate,
            this.colDelete,
            this.colMoveUp,
            this.colMoveDown,
            this.colTab,
            this.colLdap,
            this.colDisplay,
            this.colEdit,
            this.colOptions,
            this.colAttrType,
            this.colHelp});
            this.dgvAttrs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAttrs.Location = new System.Drawing.Point(3, 38);
            this.dgvAttrs.Name = "dgvAttrs";
            this.dgvAttrs.ReadOnly = true;
            this.dgvAttrs.RowHeadersVisible = false;
            this.dgvAttrs.Size = new System.Drawing.Size(1012, 321);
            this.dgvAttrs.TabIndex = 1;
            this.dgvAttrs.AllowUserToAddRows = false;
            this.dgvAttrs.AllowUserToDeleteRows = false;
            this.dgvAttrs.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAttrs_CellClick);
            // 
            // colUpdate
            // 
            this.colUpdate.Name = "colUpdate";
            this.colUpdate.HeaderText = "Edit";
            this.colUpdate.ReadOnly = true;
            // 
            // colDelete
            // 
            this.colDelete.Name = "colDelete";
            this.colDelete.HeaderText = "Delete";
            this.colDelete.ReadOnly = true;
            // 
            // colMoveUp
            // 
            this.colMoveUp.Name = "colMoveUp";
            this.colMoveUp.HeaderText = "Move up";
            this.colMoveUp.ReadOnly = true;
            // 
            // colMoveDown
            // 
            this.colMoveDown.Name = "colMoveDown";
            this.colMoveDown.HeaderText = "Move down";
            this.colMoveDown.ReadOnly = true;
            // 
            // colTab
            // 
            this.colTab.Name = "colTab";
            this.colTab.HeaderText = "Tab name";
            this.colTab.ReadOnly = true;
            // 
            // colLdap
            // 
            this.colLdap.Name = "colLdap";
            this.colLdap.HeaderText = "Attribute ldap name";
            this.colLdap.ReadOnly = true;
            // 
            // colDisplay
            // 
            this.colDisplay.Name = "colDisplay";
            this.colDisplay.HeaderText = "Attribute display name";
            this.colDisplay.ReadOnly = true;
            // 
            // colEdit
            // 
            this.colEdit.Name = "colEdit";
            this.colEdit.HeaderText = "Allow to edit";
            this.colEdit.ReadOnly = true;
            // 
            // colOptions
            // 
            this.colOptions.Name = "colOptions";
            this.colOptions.HeaderText = "Options";
            this.colOptions.ReadOnly = true;
            // 
            // colAttrType
            // 
            this.colAttrType.Name = "colAttrType";
            this.colAttrType.HeaderText = "Attribute type";
            this.colAttrType.ReadOnly = true;
            // 
            // colHelp
            // 
            this.colHelp.Name = "colHelp";
            this.colHelp.HeaderText = "Attribute help text";
            this.colHelp.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1012, 29);
            this.panel1.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnRestoreDefault);
            this.panel3.Controls.Add(this.btnCancelTop);
            this.panel3.Controls.Add(this.btnSaveTop);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(703, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(309, 29);
            this.panel3.TabIndex = 2;
            // 
            // btnRestoreDefault
            // 
            this.btnRestoreDefault.Location = new System.Drawing.Point(49, 3);
            this.btnRestoreDefault.Name = "btnRestoreDefault";
            this.btnRestoreDefault.Size = new System.Drawing.Size(95, 23);
            this.btnRestoreDefault.TabIndex = 11;
            this.btnRestoreDefault.Text = "Restore default";
            this.btnRestoreDefault.UseVisualStyleBackColor = true;
            this.btnRestoreDefault.Click += new System.EventHandler(this.btnRestoreDefault_Click);
            // 
            // btnSaveTop
            // 
            this.btnSaveTop.Location = new System.Drawing.Point(150, 3);
            this.btnSaveTop.Name = "btnSaveTop";
            this.btnSaveTop.Size = new System.Drawing.Size(75, 23);
            this.btnSaveTop.TabIndex = 3;
            this.btnSaveTop.Text = "Save";
            this.btnSaveTop.UseVisualStyleBackColor = true;
            this.btnSaveTop.Click += new System.EventHandler(this.btnSaveTop_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnPreview);
            this.panel2.Controls.Add(this.btnAddAttr);
            this.panel2.Controls.Add(this.btnAddTab);
            this.panel2.Controls.Add(this.cmbTabs);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cmbCategory);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(697, 29);
            this.panel2.TabIndex = 1;
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(611, 3);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 9;
            this.btnPreview.Text = "Preview...";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnAddAttr
            // 
            this.btnAddAttr.Location = new System.Drawing.Point(485, 3);
            this.btnAddAttr.Name = "btnAddAttr";
            this.btnAddAttr.Size = new System.Drawing.Size(120, 23);
            this.btnAddAttr.TabIndex = 7;
            this.btnAddAttr.Text = "Add new attribute...";
            this.btnAddAttr.UseVisualStyleBackColor = true;
            this.btnAddAttr.Click += new System.EventHandler(this.btnAddAttr_Click);
            // 
            // btnAddTab
            // 
            this.btnAddTab.Location = new System.Drawing.Point(418, 3);
            this.btnAddTab.Name = "btnAddTab";
            this.btnAddTab.Size = new System.Drawing.Size(61, 23);
            this.btnAddTab.TabIndex = 4;
            this.btnAddTab.Text = "Tabs...";
            this.btnAddTab.UseVisualStyleBackColor = true;
            this.btnAddTab.Click += new System.EventHandler(this.btnAddTab_Click);
            // 
            // cmbTabs
            // 
            this.cmbTabs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTabs.FormattingEnabled = true;
            this.cmbTabs.Location = new System.Drawing.Point(257, 5);
            this.cmbTabs.Name = "cmbTabs";
            this.cmbTabs.Size = new System.Drawing.Size(155, 21);
            this.cmbTabs.TabIndex = 3;
            this.cmbTabs.Items.AddRange(new object[] { "All" });
            this.cmbTabs.SelectionChangeCommitted += new System.EventHandler(this.cmbTabs_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(211, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Tabs : ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Object category : ";
            // 
            // btnCancelTop
            // 
            this.btnCancelTop.Location = new System.Drawing.Point(231, 3);
            this.btnCancelTop.Name = "btnCancelTop";
            this.btnCancelTop.Size = new System.Drawing.Size(75, 23);
            this.btnCancelTop.TabIndex = 4;
            this.btnCancelTop.Text = "Cancel";
            this.btnCancelTop.UseVisualStyleBackColor = true;
            this.btnCancelTop.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Items.AddRange(new object[] { "User", "Group", "Computer", "Contact" });
            this.cmbCategory.Location = new System.Drawing.Point(100, 5);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(81, 21);
            this.cmbCategory.TabIndex = 10;
            this.cmbCategory.SelectionChangeCommitted += new System.EventHandler(this.cmbCategory_SelectionChangeCommitted);
            // 
            // FormAttrConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 362);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormAttrConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure AD Object Attributes - ASN Active Directory ";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttrs)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private DataGridView dgvAttrs;
        private Panel panel1;
        private Panel panel3;
        private Button btnSaveTop;
        private Panel panel2;
        private Button btnPreview;
        private Button btnAddAttr;
        private Button btnAddTab;
        private ComboBox cmbTabs;
        private Label label2;
        private Label label1;
        private Button btnCancelTop;
        /// <summary>
        /// The four button columns must stay at indices 0 to 3, because the click handler and the
        /// visibility code refer to them by index, and it ignores clicks on columns 4 and above.
        /// </summary>
        private DataGridViewButtonColumn colUpdate;
        private DataGridViewButtonColumn colDelete;
        private DataGridViewButtonColumn colMoveUp;
        private DataGridViewButtonColumn colMoveDown;
        private DataGridViewTextBoxColumn colTab;
        private DataGridViewTextBoxColumn colLdap;
        private DataGridViewTextBoxColumn colDisplay;
        private DataGridViewTextBoxColumn colEdit;
        private DataGridViewTextBoxColumn colOptions;
        private DataGridViewTextBoxColumn colAttrType;
        private DataGridViewTextBoxColumn colHelp;
        /// <summary>
        /// Its items must match ObjectType names, since handlers parse the selected text into
        /// ObjectType and the constructor selects objType.ToString().
        /// </summary>
        private ComboBox cmbCategory;
        private Button btnRestoreDefault;

        /// <summary>
        /// Rebuilds the tab list and the grid from template and always leaves the All view
        /// selected, with the buttons hidden and adding disabled. Callers use it after replacing
        /// the template or its tabs.
        /// </summary>
        private void PopulateTemplate()
        {
            dgvAttrs.Rows.Clear();
            cmbTabs.Items.Clear();
            cmbTabs.Items.Add("All");
            cmbTabs.SelectedIndex = 0;
            btnAddAttr.Enabled = false;

            // SelectedIndex was just set to 0, so these are false: in the All view, rows from
            // several tabs are mixed, and a row index would not match the single tab list that the
            // click handler indexes.
            dgvAttrs.Columns[0].Visible = cmbTabs.SelectedIndex != 0;
            dgvAttrs.Columns[1].Visible = cmbTabs.SelectedIndex != 0;
            dgvAttrs.Columns[2].Visible = cmbTabs.SelectedIndex != 0;
            dgvAttrs.Columns[3].Visible = cmbTabs.SelectedIndex != 0;

            if (template != null)
            {
                foreach (ADPropertiesTabConfig tab in template.AdPropertyTabs)
                {
                    cmbTabs.Items.Add(tab.Name);

                    foreach (ADPropertyParameters attr in tab.AdPropertyParams)
                    {
                        // Eleven values in column order: four button captions, then tab name, LDAP
                        // name, display name, editable flag, options joined by comma and space,
                        // type and help text.
                        dgvAttrs.Rows.Add(new object[] {
                            "Edit...","Delete","Move up","Move down",tab.Name,attr.LdapName, attr.DisplayName, attr.Editable, string.Join(", ", attr.Options.ToArray()),attr.PropertyType, attr.HelpInfo
                        });
                    }

                }
            }
        }

        /// <summary>
        /// Reachable only with a specific tab selected, because the button is enabled only then.
        /// The grid then holds exactly that tab's attributes, so the row count equals the tab's
        /// attribute count, and the returned position indexes both the list and the grid.
        /// </summary>
        private void btnAddAttr_Click(object sender, EventArgs e)
        {
            ADPropertyParameters param;
            ObjectType objType;

            // This local objType shadows the field and is parsed fresh from the category box.
            objType = (ObjectType)Enum.Parse(typeof(ObjectType), cmbCategory.SelectedItem.ToString(), true);
            FormConfigAttribute frm = new FormConfigAttribute(objType, dgvAttrs.Rows.Count);

            if (DialogResult.OK != FormBase.ShowChildDialog(this, frm))
                return;

            param = frm.GetAttribute;

            //Save attribute to template
            ADPropertiesTabConfig t = template.AdPropertyTabs.Find(x => x.Name.Equals(cmbTabs.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
            // If no tab matches the selected name, the new attribute is dropped without notice.
            if (t != null)
            {
                t.AdPropertyParams.Insert(frm.GetPosition, param);

                //Add attribute to UI list
                dgvAttrs.Rows.Insert(frm.GetPosition, new object[]{
                        "Edit...","Delete","Move up","Move down",cmbTabs.Text,param.LdapName, param.DisplayName, param.Editable, string.Join(", ", param.Options.ToArray()),param.PropertyType, param.HelpInfo
                    });
            }
        }

        /// <summary>
        /// Hands the current tab names, without All, to FormAttrTab as a dictionary whose keys and
        /// values are both the name, then rebuilds the template's tab list from the dictionary it
        /// returns.
        /// </summary>
        private void btnAddTab_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> tabs;

            tabs = new Dictionary<string, string>();
            foreach (object item in cmbTabs.Items)
            {
                tabs[item.ToString()] = item.ToString();
            }
            tabs.Remove("All");

            FormAttrTab frm = new FormAttrTab(tabs);

            if (DialogResult.OK != FormBase.ShowChildDialog(this, frm))
            {
                return;
            }

            cmbTabs.Items.Clear();
            cmbTabs.Items.Add("All");

            tabs = frm.Tabs;

            List<ADPropertiesTabConfig> tabConfigs = new List<ADPropertiesTabConfig>();
            // Each returned entry is read as new name (key) and former name (value). A tab matched
            // by the value is renamed and keeps its attributes, and an unmatched entry becomes an
            // empty tab; for example {"Account", "General"} turns General into Account. Tabs
            // missing from the result are dropped with their attributes, and the new order is the
            // dictionary's enumeration order.
            foreach (KeyValuePair<string, string> item in tabs)
            {
                ADPropertiesTabConfig config = template.AdPropertyTabs.Find(x => x.Name.Equals(item.Value, StringComparison.InvariantCultureIgnoreCase));
                if (config == null)
                {
                    config = new ADPropertiesTabConfig();
                    config.Name = item.Key;

                }
                else
                {
                    config.Name = item.Key;
                }

                tabConfigs.Add(config);
            }

            template.AdPropertyTabs = tabConfigs;

            // Rebuilding returns the view to All.
            PopulateTemplate();
        }

        /// <summary>
        /// Header clicks arrive with RowIndex -1, and columns 4 and above hold text, so only the
        /// four button columns act.
        /// </summary>
        private void dgvAttrs_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            ADPropertiesTabConfig config;
            ADPropertyParameters param;
            ObjectType objType;
            FormConfigAttribute frm;
            DataGridViewRow item;

            if (e.RowIndex < 0 || e.ColumnIndex >= 4)
                return;

            // The row index is used directly as an index into the selected tab's list. This holds
            // because the buttons are visible only while the grid shows that single tab.
            config = template.AdPropertyTabs.Find(x => x.Name.Equals(cmbTabs.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase));
            param = config.AdPropertyParams[e.RowIndex];
            objType = (ObjectType)Enum.Parse(typeof(ObjectType), cmbCategory.SelectedItem.ToString(), true);

            switch (e.ColumnIndex)
            {
                case 1:
                    if (DialogResult.OK != MessageBox.Show("Are you sure to delete this attribute?", CommonLib.CommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                        return;

                    // The template list and the grid are changed at the same index, so the two
                    // stay aligned.
                    config.AdPropertyParams.Remove(param);
                    dgvAttrs.Rows.RemoveAt(e.RowIndex);
                    break;
                case 0:
                    // The dialog gets the row count and the current index, so the position it
                    // returns falls within the tab's list.
                    frm = new FormConfigAttribute(param, objType, dgvAttrs.Rows.Count, e.RowIndex);

                    if (DialogResult.OK != FormBase.ShowChildDialog(this, frm))
                        return;

                    if (config == null)
                        return;

                    param = frm.GetAttribute;
                    // On a move, both lists remove then insert. For example, with [A,B,C,D,E],
                    // editing B at 1 with position 3 gives [A,C,D,E] and then [A,C,D,B,E], the
                    // same in the grid and in the template.
                    if (e.RowIndex != frm.GetPosition)
                    {
                        config.AdPropertyParams.RemoveAt(e.RowIndex);
                        config.AdPropertyParams.Insert(frm.GetPosition, param);
                        dgvAttrs.Rows.RemoveAt(e.RowIndex);
                        dgvAttrs.Rows.Insert(frm.GetPosition, new object[]{
                            "Edit...","Delete","Move up","Move down",cmbTabs.Text,param.LdapName,param.DisplayName,param.Editable,string.Join(", ", param.Options.ToArray()),param.PropertyType, param.HelpInfo
                        });
                    }
                    else
                    {
                        config.AdPropertyParams[frm.GetPosition] = param;
                        dgvAttrs.Rows[frm.GetPosition].SetValues(new object[]{
                            "Edit...","Delete","Move up","Move down",cmbTabs.Text,param.LdapName,param.DisplayName,param.Editable,string.Join(", ", param.Options.ToArray()),param.PropertyType, param.HelpInfo
                        });
                    }

                    break;
                case 2:
                    // Nothing happens on the first row. Otherwise the same row object moves up one
                    // place in the grid and the parameter moves up one place in the list, so index
                    // 3 goes to 2 in both.
                    if (e.RowIndex <= 0)
                        return;

                    item = dgvAttrs.Rows[e.RowIndex];
                    dgvAttrs.Rows.RemoveAt(e.RowIndex);
                    dgvAttrs.Rows.Insert(e.RowIndex - 1, item);
                    config.AdPropertyParams.Remove(param);
                    config.AdPropertyParams.Insert(e.RowIndex - 1, param);
                    break;
                case 3:
                    // Nothing happens on the last row. Otherwise this mirrors Move up with index +
                    // 1.
                    if (e.RowIndex >= dgvAttrs.Rows.Count - 1)
                        return;

                    item = dgvAttrs.Rows[e.RowIndex];
                    dgvAttrs.Rows.RemoveAt(e.RowIndex);
                    dgvAttrs.Rows.Insert(e.RowIndex + 1, item);
                    config.AdPropertyParams.Remove(param);
                    config.AdPropertyParams.Insert(e.RowIndex + 1, param);
                    break;

            }
        }

        private void cmbCategory_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Confirming discards all unsaved edits for the current category. On cancel, the box
            // is set back to the template's AccType; because the assignment is made in code, this
            // handler does not run again.
            if (DialogResult.OK != MessageBox.Show("If you change the category, all the unsaved settings for thi category will lost. Are you sure to continue?", "GardaLin", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
            {
                cmbCategory.SelectedItem = template.AccType.ToString();
                return;
            }

            objType = (ObjectType)Enum.Parse(typeof(ObjectType), cmbCategory.SelectedItem.ToString(), true);
            // Loads the stored layout with the third argument false, as the constructor does, and
            // resets the view to All.
            template = ADPropertiesTemplate.Load(objType, isCreation, false);
            PopulateTemplate();

        }

        private void btnSaveTop_Click(object sender, EventArgs e)
        {
            string message;
            // Makes sure the target folder exists before Save runs; CreateDirectory does nothing
            // if the folder already exists.
            System.IO.Directory.CreateDirectory(isCreation ? CommonVariables.GetADObjectsCreateTemplateDirectory : CommonVariables.GetPropertyFilesDirectory);
            // A layout with no file yet has no name, and a null name cannot be written.
            template.Name = template.Name ?? template.AccType.ToString();
            template.Save(isCreation, out message);
            // Whatever message Save returns through its out parameter is shown, whether it reports
            // success or failure.
            MessageBox.Show(message, CommonVariables.ApplicationName);
        }

        /// <summary>
        /// Switching tabs rebuilds the grid. All lists every tab's attributes under their own tab
        /// names and hides the buttons, while a named tab lists only its own attributes in list
        /// order, so row i is AdPropertyParams[i]. If no tab matches the name, the grid stays
        /// empty.
        /// </summary>
        private void cmbTabs_SelectionChangeCommitted(object sender, EventArgs e)
        {
            dgvAttrs.Columns[0].Visible = cmbTabs.SelectedIndex != 0;
            dgvAttrs.Columns[1].Visible = cmbTabs.SelectedIndex != 0;
            dgvAttrs.Columns[2].Visible = cmbTabs.SelectedIndex != 0;
            dgvAttrs.Columns[3].Visible = cmbTabs.SelectedIndex != 0;
            btnAddAttr.Enabled = cmbTabs.SelectedIndex != 0;
            dgvAttrs.Rows.Clear();
            ADPropertiesTabConfig config;
            if (cmbTabs.SelectedIndex == 0)
            {
                foreach (ADPropertiesTabConfig tab in template.AdPropertyTabs)
                {
                    foreach (ADPropertyParameters item in tab.AdPropertyParams)
                    {
                        dgvAttrs.Rows.Add(new object[] {
                            "Edit...","Delete","Move up","Move down",tab.Name,item.LdapName, item.DisplayName, item.Editable, string.Join(", ", item.Options.ToArray()), item.PropertyType, item.HelpInfo
                        });
                    }
                }
            }
            else if ((config = template.AdPropertyTabs.Find(x => x.Name.Equals(cmbTabs.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase))) != null)
            {
                foreach (ADPropertyParameters item in config.AdPropertyParams)
                {
                    dgvAttrs.Rows.Add(new object[] {
                            "Edit...","Delete","Move up","Move down",cmbTabs.SelectedItem.ToString(),item.LdapName, item.DisplayName, item.Editable, string.Join(", ", item.Options.ToArray()), item.PropertyType, item.HelpInfo
                        });
                }
            }
        }

        /// <summary>
        /// Shows the in-memory template, unsaved edits included, in preview mode, using the scope
        /// and domain flag given to the constructor.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            FormADProperties frmProp = new FormADProperties(template, PropertyWindowMode.Preview, _currentScope, _isCurrentDomain);
            frmProp.Text = string.Format("AD {0} Properties Preview - {1}", template.AccType, CommonVariables.CompanyName);
            FormBase.ShowChildDialog(this, frmProp);
        }

        private void btnRestoreDefault_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK != MessageBox.Show("Are you sure to restore the default settings?", CommonLib.CommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }

            // The third argument is true only here. The reload replaces every in-memory edit for
            // the current category, and the view returns to All.
            template = ADPropertiesTemplate.Load(objType, isCreation, true);

            PopulateTemplate();
        }
    }
}
