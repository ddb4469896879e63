using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// Asks for one attribute of the search settings and, for a search attribute, the search
    /// modes (SearchMode names) it is matched with.
    /// </summary>
    public class FormAddNewAttribute : FormBase
    {
        private bool _isSearchAttribute;
        private ObjectType _objectType;

        private Label lblAttribute;
        private TextBox tbAttribute;
        private Label lblModes;
        private CheckedListBox clbModes;
        private Button btnOk;
        private Button btnCancel;

        public FormAddNewAttribute(bool isSearchAttribute, ObjectType objectType)
        {
            InitializeComponent();
            _isSearchAttribute = isSearchAttribute;
            _objectType = objectType;
            foreach (SearchMode mode in Enum.GetValues(typeof(SearchMode)))
                clbModes.Items.Add(mode.ToString());
            lblModes.Visible = isSearchAttribute;
            clbModes.Visible = isSearchAttribute;
        }

        public AttributeInfo GetFromUI()
        {
            AttributeInfo info = new AttributeInfo();
            info.Attribute = tbAttribute.Text.Trim();
            info.CheckedItems = new List<string>();
            foreach (object item in clbModes.CheckedItems)
                info.CheckedItems.Add(item.ToString());
            return info;
        }

        public void SetToUI(AttributeInfo info)
        {
            tbAttribute.Text = info.Attribute;
            for (int i = 0; i < clbModes.Items.Count; i++)
                clbModes.SetItemChecked(i, info.CheckedItems != null && info.CheckedItems.Exists(x => string.Equals(x.Trim(), clbModes.Items[i].ToString(), StringComparison.InvariantCultureIgnoreCase)));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbAttribute.Text) || (_isSearchAttribute && clbModes.CheckedItems.Count == 0))
            {
                MessageBox.Show(_isSearchAttribute ? "Please enter the attribute and check its search modes." : "Please enter the attribute.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblAttribute = new System.Windows.Forms.Label();
            this.tbAttribute = new System.Windows.Forms.TextBox();
            this.lblModes = new System.Windows.Forms.Label();
            this.clbModes = new System.Windows.Forms.CheckedListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAttribute
            // 
            this.lblAttribute.AutoSize = true;
            this.lblAttribute.Location = new System.Drawing.Point(12, 15);
            this.lblAttribute.Name = "lblAttribute";
            this.lblAttribute.Text = "Attribute";
            // 
            // tbAttribute
            // 
            this.tbAttribute.Location = new System.Drawing.Point(100, 12);
            this.tbAttribute.Name = "tbAttribute";
            this.tbAttribute.Size = new System.Drawing.Size(200, 20);
            // 
            // lblModes
            // 
            this.lblModes.AutoSize = true;
            this.lblModes.Location = new System.Drawing.Point(12, 42);
            this.lblModes.Name = "lblModes";
            this.lblModes.Text = "Search modes";
            // 
            // clbModes
            // 
            this.clbModes.CheckOnClick = true;
            this.clbModes.Location = new System.Drawing.Point(100, 40);
            this.clbModes.Name = "clbModes";
            this.clbModes.Size = new System.Drawing.Size(200, 90);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(134, 140);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(220, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "Cancel";
            // 
            // FormAddNewAttribute
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 176);
            this.Controls.Add(this.lblAttribute);
            this.Controls.Add(this.tbAttribute);
            this.Controls.Add(this.lblModes);
            this.Controls.Add(this.clbModes);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FormAddNewAttribute";
            this.Text = "Attribute";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
