using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// Either defines a new attribute column (LDAP name, display name, value and optional running
    /// number) or renames and removes the attribute columns already added.
    /// </summary>
    public class FormAddRemoveColADObjUpdate : FormBase
    {
        private ObjectType _objectType;

        private RadioButton rbAdd;
        private RadioButton rbEdit;
        private Panel pnlAdd;
        private Label lblLdapName;
        private TextBox tbLdapName;
        private Label lblDisplayName;
        private TextBox tbDisplayName;
        private Label lblValue;
        private TextBox tbValue;
        private CheckBox cbPrefix;
        private CheckBox cbSuffix;
        private Label lblStart;
        private NumericUpDown nudStart;
        private Label lblStep;
        private NumericUpDown nudStep;
        private DataGridView dgvColumns;
        private Button btnOk;
        private Button btnCancel;

        public bool IsAddSelected;
        public ADObjectUpdateAttributePars NewColumnsPars = new ADObjectUpdateAttributePars();
        public List<string> RemovedColumns = new List<string>();
        public Dictionary<string, string> UpdatedColumns = new Dictionary<string, string>();

        public FormAddRemoveColADObjUpdate(Dictionary<string, string> columns, ObjectType objectType)
        {
            InitializeComponent();
            _objectType = objectType;
            foreach (KeyValuePair<string, string> column in columns)
                dgvColumns.Rows.Add(column.Key, column.Value, false);
            rbAdd.Checked = true;
        }

        private void rbAdd_CheckedChanged(object sender, EventArgs e)
        {
            pnlAdd.Visible = rbAdd.Checked;
            dgvColumns.Visible = !rbAdd.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            IsAddSelected = rbAdd.Checked;
            if (IsAddSelected)
            {
                if (string.IsNullOrWhiteSpace(tbLdapName.Text))
                {
                    MessageBox.Show("Please enter the attribute name.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                NewColumnsPars = new ADObjectUpdateAttributePars();
                NewColumnsPars.LdapName = tbLdapName.Text.Trim();
                NewColumnsPars.DisplayName = string.IsNullOrWhiteSpace(tbDisplayName.Text) ? NewColumnsPars.LdapName : tbDisplayName.Text.Trim();
                NewColumnsPars.Value = tbValue.Text;
                NewColumnsPars.PrefixIndexing = cbPrefix.Checked;
                NewColumnsPars.SuffixIndexing = cbSuffix.Checked;
                NewColumnsPars.StartingIndex = (int)nudStart.Value;
                NewColumnsPars.Step = (int)nudStep.Value;
            }
            else
            {
                dgvColumns.EndEdit();
                foreach (DataGridViewRow row in dgvColumns.Rows)
                {
                    string name = Convert.ToString(row.Cells[0].Value);
                    if (Convert.ToBoolean(row.Cells[2].Value))
                        RemovedColumns.Add(name);
                    else
                        UpdatedColumns[name] = Convert.ToString(row.Cells[1].Value);
                }
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.rbAdd = new System.Windows.Forms.RadioButton();
            this.rbEdit = new System.Windows.Forms.RadioButton();
            this.pnlAdd = new System.Windows.Forms.Panel();
            this.lblLdapName = new System.Windows.Forms.Label();
            this.tbLdapName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.cbPrefix = new System.Windows.Forms.CheckBox();
            this.cbSuffix = new System.Windows.Forms.CheckBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.nudStart = new System.Windows.Forms.NumericUpDown();
            this.lblStep = new System.Windows.Forms.Label();
            this.nudStep = new System.Windows.Forms.NumericUpDown();
            this.dgvColumns = new System.Windows.Forms.DataGridView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumns)).BeginInit();
            this.pnlAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbAdd
            // 
            this.rbAdd.AutoSize = true;
            this.rbAdd.Location = new System.Drawing.Point(12, 12);
            this.rbAdd.Name = "rbAdd";
            this.rbAdd.Text = "Add a column";
            this.rbAdd.CheckedChanged += new System.EventHandler(this.rbAdd_CheckedChanged);
            // 
            // rbEdit
            // 
            this.rbEdit.AutoSize = true;
            this.rbEdit.Location = new System.Drawing.Point(140, 12);
            this.rbEdit.Name = "rbEdit";
            this.rbEdit.Text = "Rename or remove columns";
            // 
            // pnlAdd
            // 
            this.pnlAdd.Controls.Add(this.lblLdapName);
            this.pnlAdd.Controls.Add(this.tbLdapName);
            this.pnlAdd.Controls.Add(this.lblDisplayName);
            this.pnlAdd.Controls.Add(this.tbDisplayName);
            this.pnlAdd.Controls.Add(this.lblValue);
            this.pnlAdd.Controls.Add(this.tbValue);
            this.pnlAdd.Controls.Add(this.cbPrefix);
            this.pnlAdd.Controls.Add(this.cbSuffix);
            this.pnlAdd.Controls.Add(this.lblStart);
            this.pnlAdd.Controls.Add(this.nudStart);
            this.pnlAdd.Controls.Add(this.lblStep);
            this.pnlAdd.Controls.Add(this.nudStep);
            this.pnlAdd.Location = new System.Drawing.Point(12, 38);
            this.pnlAdd.Name = "pnlAdd";
            this.pnlAdd.Size = new System.Drawing.Size(396, 200);
            // 
            // lblLdapName
            // 
            this.lblLdapName.AutoSize = true;
            this.lblLdapName.Location = new System.Drawing.Point(0, 6);
            this.lblLdapName.Text = "Attribute (LDAP name)";
            // 
            // tbLdapName
            // 
            this.tbLdapName.Location = new System.Drawing.Point(140, 3);
            this.tbLdapName.Size = new System.Drawing.Size(250, 20);
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(0, 34);
            this.lblDisplayName.Text = "Display name";
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.Location = new System.Drawing.Point(140, 31);
            this.tbDisplayName.Size = new System.Drawing.Size(250, 20);
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(0, 62);
            this.lblValue.Text = "Value";
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(140, 59);
            this.tbValue.Size = new System.Drawing.Size(250, 20);
            // 
            // cbPrefix
            // 
            this.cbPrefix.AutoSize = true;
            this.cbPrefix.Location = new System.Drawing.Point(140, 88);
            this.cbPrefix.Text = "Number before the value";
            // 
            // cbSuffix
            // 
            this.cbSuffix.AutoSize = true;
            this.cbSuffix.Location = new System.Drawing.Point(140, 112);
            this.cbSuffix.Text = "Number after the value";
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(0, 142);
            this.lblStart.Text = "First number";
            // 
            // nudStart
            // 
            this.nudStart.Location = new System.Drawing.Point(140, 140);
            this.nudStart.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.nudStart.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblStep
            // 
            this.lblStep.AutoSize = true;
            this.lblStep.Location = new System.Drawing.Point(0, 170);
            this.lblStep.Text = "Step";
            // 
            // nudStep
            // 
            this.nudStep.Location = new System.Drawing.Point(140, 168);
            this.nudStep.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudStep.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // dgvColumns
            // 
            this.dgvColumns.AllowUserToAddRows = false;
            this.dgvColumns.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvColumns.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "LdapName", HeaderText = "Attribute", ReadOnly = true });
            this.dgvColumns.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "DisplayName", HeaderText = "Display name" });
            this.dgvColumns.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn() { Name = "Remove", HeaderText = "Remove" });
            this.dgvColumns.Location = new System.Drawing.Point(12, 38);
            this.dgvColumns.Name = "dgvColumns";
            this.dgvColumns.RowHeadersVisible = false;
            this.dgvColumns.Size = new System.Drawing.Size(396, 200);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(242, 246);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(328, 246);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "Cancel";
            // 
            // FormAddRemoveColADObjUpdate
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 282);
            this.Controls.Add(this.rbAdd);
            this.Controls.Add(this.rbEdit);
            this.Controls.Add(this.pnlAdd);
            this.Controls.Add(this.dgvColumns);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FormAddRemoveColADObjUpdate";
            this.Text = "Columns";
            ((System.ComponentModel.ISupportInitialize)(this.nudStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumns)).EndInit();
            this.pnlAdd.ResumeLayout(false);
            this.pnlAdd.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
