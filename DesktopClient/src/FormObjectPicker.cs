using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CommonLib;
using SELNELIAUtil;

namespace DesktopClient
{
    /// <summary>
    /// Searches the scope for objects of the given types (ObjectPickerUtilNative.GetADobjProperties,
    /// with the attributes of the search settings) and returns the chosen rows' distinguished names.
    /// </summary>
    public class FormObjectPicker : FormBase
    {
        private ObjectType[] _types;
        private bool _multiSelect;
        private string _currentScope;
        private bool _isCurrentDomain;

        private ComboBox cmbType;
        private TextBox tbKeyword;
        private Button btnSearch;
        private DataGridView dgvObjects;
        private Button btnOk;
        private Button btnCancel;

        public List<string> SelectedObjects = new List<string>();

        public FormObjectPicker(ObjectType[] types, bool multiSelect, string currentScope, bool isCurrentDomain)
        {
            InitializeComponent();
            _types = types;
            _multiSelect = multiSelect;
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
            foreach (ObjectType type in types)
                cmbType.Items.Add(type);
            if (cmbType.Items.Count > 0)
                cmbType.SelectedIndex = 0;
            dgvObjects.MultiSelect = multiSelect;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (cmbType.SelectedItem == null)
                return;
            dgvObjects.DataSource = ObjectPickerUtilNative.GetADobjProperties(_currentScope, (ObjectType)cmbType.SelectedItem, tbKeyword.Text, _isCurrentDomain, _currentScope);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SelectedObjects.Clear();
            foreach (DataGridViewRow row in dgvObjects.SelectedRows)
            {
                DataRowView rowView = row.DataBoundItem as DataRowView;
                if (rowView == null)
                    continue;
                DataTable table = rowView.Row.Table;
                SelectedObjects.Add(Convert.ToString(table.Columns.Contains("distinguishedname") ? rowView.Row["distinguishedname"] : rowView.Row[0]));
            }
            if (SelectedObjects.Count == 0)
            {
                MessageBox.Show("Please select the objects.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.tbKeyword = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.dgvObjects = new System.Windows.Forms.DataGridView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvObjects)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Location = new System.Drawing.Point(12, 12);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(120, 21);
            // 
            // tbKeyword
            // 
            this.tbKeyword.Location = new System.Drawing.Point(140, 12);
            this.tbKeyword.Name = "tbKeyword";
            this.tbKeyword.Size = new System.Drawing.Size(300, 20);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(448, 10);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 24);
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgvObjects
            // 
            this.dgvObjects.AllowUserToAddRows = false;
            this.dgvObjects.AllowUserToDeleteRows = false;
            this.dgvObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvObjects.Location = new System.Drawing.Point(12, 42);
            this.dgvObjects.Name = "dgvObjects";
            this.dgvObjects.ReadOnly = true;
            this.dgvObjects.RowHeadersVisible = false;
            this.dgvObjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvObjects.Size = new System.Drawing.Size(516, 280);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(362, 330);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(448, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "Cancel";
            // 
            // FormObjectPicker
            // 
            this.AcceptButton = this.btnSearch;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(540, 366);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.tbKeyword);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.dgvObjects);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FormObjectPicker";
            this.Text = "Select objects";
            ((System.ComponentModel.ISupportInitialize)(this.dgvObjects)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
