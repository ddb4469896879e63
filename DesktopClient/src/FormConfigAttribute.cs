using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// Defines one attribute of an attribute layout (LDAP name, display name, editor type, options,
    /// help) and its position in the tab.
    /// </summary>
    public class FormConfigAttribute : FormBase
    {
        private ObjectType _objectType;

        private Label lblLdapName;
        private TextBox tbLdapName;
        private Label lblDisplayName;
        private TextBox tbDisplayName;
        private Label lblType;
        private ComboBox cmbType;
        private Label lblOptions;
        private TextBox tbOptions;
        private Label lblHelp;
        private TextBox tbHelp;
        private CheckBox cbEditable;
        private Label lblPosition;
        private NumericUpDown nudPosition;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// A new attribute; it can go anywhere from the first place to after the last of count.
        /// </summary>
        public FormConfigAttribute(ObjectType objectType, int count)
        {
            InitializeComponent();
            _objectType = objectType;
            foreach (ADPropertyType type in Enum.GetValues(typeof(ADPropertyType)))
                cmbType.Items.Add(type);
            cmbType.SelectedItem = ADPropertyType.Text;
            cbEditable.Checked = true;
            nudPosition.Maximum = count;
            nudPosition.Value = count;
        }

        /// <summary>
        /// An existing attribute at position, one of count.
        /// </summary>
        public FormConfigAttribute(ADPropertyParameters attribute, ObjectType objectType, int count, int position)
            : this(objectType, count)
        {
            tbLdapName.Text = attribute.LdapName;
            tbDisplayName.Text = attribute.DisplayName;
            cmbType.SelectedItem = attribute.PropertyType;
            tbOptions.Text = attribute.Options == null ? string.Empty : string.Join(", ", attribute.Options.ToArray());
            tbHelp.Text = attribute.HelpInfo;
            cbEditable.Checked = attribute.Editable;
            nudPosition.Maximum = Math.Max(count - 1, 0);
            nudPosition.Value = Math.Min(position, (int)nudPosition.Maximum);
        }

        public ADPropertyParameters GetAttribute
        {
            get
            {
                ADPropertyParameters attribute = new ADPropertyParameters();
                attribute.LdapName = tbLdapName.Text.Trim();
                attribute.DisplayName = tbDisplayName.Text.Trim();
                attribute.PropertyType = (ADPropertyType)cmbType.SelectedItem;
                attribute.Options = new List<string>();
                foreach (string option in tbOptions.Text.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(option))
                        attribute.Options.Add(option.Trim());
                }
                attribute.HelpInfo = tbHelp.Text;
                attribute.Editable = cbEditable.Checked;
                attribute.Value = string.Empty;
                return attribute;
            }
        }

        public int GetPosition
        {
            get { return (int)nudPosition.Value; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbLdapName.Text) || string.IsNullOrWhiteSpace(tbDisplayName.Text))
            {
                MessageBox.Show("Please enter the attribute and its display name.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private static Label NewLabel(string text, int top)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, top + 3);
            label.Text = text;
            return label;
        }

        private void InitializeComponent()
        {
            this.lblLdapName = NewLabel("Attribute (LDAP name)", 12);
            this.tbLdapName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = NewLabel("Display name", 40);
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.lblType = NewLabel("Editor", 68);
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.lblOptions = NewLabel("Options (a, b, ...)", 96);
            this.tbOptions = new System.Windows.Forms.TextBox();
            this.lblHelp = NewLabel("Help", 124);
            this.tbHelp = new System.Windows.Forms.TextBox();
            this.cbEditable = new System.Windows.Forms.CheckBox();
            this.lblPosition = NewLabel("Position", 176);
            this.nudPosition = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudPosition)).BeginInit();
            this.SuspendLayout();
            this.tbLdapName.Location = new System.Drawing.Point(150, 12);
            this.tbLdapName.Size = new System.Drawing.Size(220, 20);
            this.tbDisplayName.Location = new System.Drawing.Point(150, 40);
            this.tbDisplayName.Size = new System.Drawing.Size(220, 20);
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Location = new System.Drawing.Point(150, 68);
            this.cmbType.Size = new System.Drawing.Size(220, 21);
            this.tbOptions.Location = new System.Drawing.Point(150, 96);
            this.tbOptions.Size = new System.Drawing.Size(220, 20);
            this.tbHelp.Location = new System.Drawing.Point(150, 124);
            this.tbHelp.Size = new System.Drawing.Size(220, 20);
            this.cbEditable.AutoSize = true;
            this.cbEditable.Location = new System.Drawing.Point(150, 150);
            this.cbEditable.Text = "Editable";
            this.nudPosition.Location = new System.Drawing.Point(150, 176);
            this.btnOk.Location = new System.Drawing.Point(204, 210);
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(290, 210);
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "Cancel";
            // 
            // FormConfigAttribute
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 248);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblLdapName, this.tbLdapName, this.lblDisplayName, this.tbDisplayName, this.lblType, this.cmbType,
            this.lblOptions, this.tbOptions, this.lblHelp, this.tbHelp, this.cbEditable, this.lblPosition,
            this.nudPosition, this.btnOk, this.btnCancel});
            this.Name = "FormConfigAttribute";
            this.Text = "Attribute";
            ((System.ComponentModel.ISupportInitialize)(this.nudPosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
