using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// Adds, renames and removes the tabs of an attribute layout. Tabs maps each tab's name to the
    /// name it had when the dialog opened (a new tab maps to itself).
    /// </summary>
    public class FormAttrTab : FormBase
    {
        private ListBox lstTabs;
        private TextBox tbName;
        private Button btnAdd;
        private Button btnRename;
        private Button btnRemove;
        private Button btnOk;
        private Button btnCancel;

        public Dictionary<string, string> Tabs;

        public FormAttrTab(Dictionary<string, string> tabs)
        {
            InitializeComponent();
            Tabs = new Dictionary<string, string>(tabs);
            foreach (string name in Tabs.Keys)
                lstTabs.Items.Add(name);
        }

        private bool CheckName()
        {
            string name = tbName.Text.Trim();
            if (string.IsNullOrEmpty(name) || Tabs.ContainsKey(name))
            {
                MessageBox.Show("Please enter a new tab name.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!CheckName())
                return;
            Tabs[tbName.Text.Trim()] = tbName.Text.Trim();
            lstTabs.Items.Add(tbName.Text.Trim());
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            if (lstTabs.SelectedItem == null || !CheckName())
                return;
            string oldName = lstTabs.SelectedItem.ToString();
            Tabs[tbName.Text.Trim()] = Tabs[oldName];
            Tabs.Remove(oldName);
            lstTabs.Items[lstTabs.SelectedIndex] = tbName.Text.Trim();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstTabs.SelectedItem == null)
                return;
            Tabs.Remove(lstTabs.SelectedItem.ToString());
            lstTabs.Items.Remove(lstTabs.SelectedItem);
        }

        private void InitializeComponent()
        {
            this.lstTabs = new System.Windows.Forms.ListBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRename = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lstTabs.Location = new System.Drawing.Point(12, 12);
            this.lstTabs.Size = new System.Drawing.Size(200, 160);
            this.tbName.Location = new System.Drawing.Point(220, 12);
            this.tbName.Size = new System.Drawing.Size(140, 20);
            this.btnAdd.Location = new System.Drawing.Point(220, 40);
            this.btnAdd.Size = new System.Drawing.Size(140, 26);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnRename.Location = new System.Drawing.Point(220, 72);
            this.btnRename.Size = new System.Drawing.Size(140, 26);
            this.btnRename.Text = "Rename selected";
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            this.btnRemove.Location = new System.Drawing.Point(220, 104);
            this.btnRemove.Size = new System.Drawing.Size(140, 26);
            this.btnRemove.Text = "Remove selected";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(194, 182);
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "OK";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(280, 182);
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "Cancel";
            // 
            // FormAttrTab
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(372, 218);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lstTabs, this.tbName, this.btnAdd, this.btnRename, this.btnRemove, this.btnOk, this.btnCancel});
            this.Name = "FormAttrTab";
            this.Text = "Tabs";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
