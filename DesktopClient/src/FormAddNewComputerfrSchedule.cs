/*
 * Dialog that collects one schedule entry: computers chosen through FormObjectPicker, feature tags
 * ticked in a list view, and an optional user name and password. The constructor stores the scope
 * and domain flag used by the picker and by the OK check, then fills the controls through SetToUI
 * when a record is given. GetFromUI reads the controls back into a new NewScheduleInfo, and
 * GetUIData wraps that record in a one-row DataTable. OK closes the dialog only once a computer
 * and a feature are chosen, and credentials too when the picker scope is the current domain;
 * Cancel closes it through the form's CancelButton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using System.Data;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices;

namespace DesktopClient
{
    public class FormAddNewComputerfrSchedule : FormBase
    {
        private List<string> _features;
        /// <summary>
        /// Scope handed to the object picker and compared, as an exact case-sensitive string, with
        /// the current domain's distinguished name in btnOk_Click.
        /// </summary>
        private string _currentScope;
        /// <summary>
        /// Passed only to the object picker.
        /// </summary>
        private bool _isCurrentDomain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSelectComputer;
        private System.Windows.Forms.TextBox tbComputers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbCredentials;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.CheckBox chkbxCredentials;
        private System.Windows.Forms.ListView lstvFeatures;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ErrorProvider errorProvider1;

        /// <summary>
        /// InitializeComponent must run before SetToUI, which writes to the controls; a null record
        /// leaves every control at its designer default.
        /// </summary>
        public FormAddNewComputerfrSchedule(NewScheduleInfo newScheduleInfo, string currentScope, bool isCurrentDomain)
        {
            InitializeComponent();
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
            if (newScheduleInfo != null)
                SetToUI(newScheduleInfo);
        }

        private void btnSelectComputer_Click(object sender, EventArgs e)
        {
            FormObjectPicker picker;
            ObjectType[] types = new ObjectType[1];
            types[0] = ObjectType.Computer;
            // Only Computer objects are offered, searched within the stored scope.
            picker = new FormObjectPicker(types, true, _currentScope, _isCurrentDomain);
            picker.FormBorderStyle = FormBorderStyle.FixedSingle;
            picker.TopLevel = true;
            picker.ShowDialog();
            // The text box is read-only, so the picker is the only way to set the computer list; a
            // cancelled picker keeps the previous list.
            if (picker.DialogResult == DialogResult.OK)
                tbComputers.Text = string.Join(", ", picker.SelectedObjects.ToArray());
        }

        public DataTable GetUIData()
        {
            // Always returns a single row, so callers read row 0; Runas and Password are filled
            // only when the credentials box was ticked.
            DataTable dTable;
            NewScheduleInfo scheduleInfo;
            dTable = new DataTable();
            dTable.Columns.Add("Computers");
            dTable.Columns.Add("Features");
            dTable.Columns.Add("Runas");
            dTable.Columns.Add("Password");
            scheduleInfo = GetFromUI();
            // Features are joined with ", " into one cell; SetValueToListview trims each value, so
            // a list split on commas can be handed back to SetToUI.
            dTable.Rows.Add(scheduleInfo.Computers, string.Join(", ", scheduleInfo.Features.ToArray()), scheduleInfo.UserName, scheduleInfo.Password);
            return dTable;
        }

        /// <summary>
        /// Sets only the computer list, the user name and the feature ticks; the password box and
        /// the credentials checkbox keep whatever they already hold.
        /// </summary>
        public void SetToUI(NewScheduleInfo newScheduleInfo)
        {
            tbComputers.Text = newScheduleInfo.Computers;
            tbUserName.Text = newScheduleInfo.UserName;
            // Items are only ever checked here, never unchecked, so ticks already on the list stay
            // when this is called.
            SetValueToListview(newScheduleInfo.Features);
        }

        public NewScheduleInfo GetFromUI()
        {
            NewScheduleInfo scheduleInfo;
            scheduleInfo = new NewScheduleInfo();
            scheduleInfo.Computers = tbComputers.Text;
            // Returns Tag strings rather than display text, e.g. ticking "Drives" gives
            // "DiskSpace".
            scheduleInfo.Features = GetValueFromListView();
            scheduleInfo.IsUseCredential = chkbxCredentials.Checked;
            // With the box unchecked, UserName and Password stay at the record's defaults, and
            // GetUIData writes those defaults into the Runas and Password columns.
            if (chkbxCredentials.Checked)
            {
                scheduleInfo.UserName = tbUserName.Text;
                scheduleInfo.Password = tbPassword.Text;
            }
            return scheduleInfo;
        }

        /// <summary>
        /// values must not be null, since the foreach would throw; a duplicate value just ticks the
        /// same item again.
        /// </summary>
        private void SetValueToListview(List<string> values)
        {
            foreach (string value in values)
            {
                foreach (ListViewItem item in lstvFeatures.Items)
                {
                    // Matching is by Tag, not by the shown text, so the stored values are the Tag
                    // strings such as "DiskSpace", and a value with no matching Tag is skipped.
                    if (item.Tag.ToString() == value.Trim())
                    {
                        item.Checked = true;
                        break;
                    }
                }
            }
        }

        private List<string> GetValueFromListView()
        {
            List<string> value = new List<string>();
            // CheckedItems follows list order, so the result is in designer order whatever order
            // the items were ticked in.
            foreach (ListViewItem item in lstvFeatures.CheckedItems)
            {
                value.Add(item.Tag.ToString());
            }
            return value;
        }

        private void lblHeader_Paint(object sender, PaintEventArgs e)
        {
            FormBase.PaintHeaderLabel(sender, e);
        }

        /// <summary>
        /// btnOk has no DialogResult of its own, so each early return leaves the dialog open;
        /// setting DialogResult is what closes it.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Computers and features are checked before the scope lookup, so a missing selection
            // is reported even when no credentials will be needed.
            if (!UIValidation())
            {
                return;
            }
            // Credentials are demanded only when the current domain's scope equals the picker
            // scope; for any other scope, including when the domain lookup fails and returns
            // empty, OK closes at once.
            if (_currentScope != GetCurrentScope())
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // The credentials box is ticked before validation so that GetFromUI copies the user
            // name and password into the result, since it reads them only when the box is checked.
            chkbxCredentials.Checked = true;
            if (!CredentialVaild())
            {
                MessageBox.Show("Please give username and password");
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reads the first distinguishedname value of the root entry of the domain the process runs
        /// in.
        /// </summary>
        private string GetCurrentScope()
        {
            try
            {
                // Any failure to reach the current domain yields an empty string, and btnOk_Click
                // treats that as a different scope.
                return Domain.GetCurrentDomain().GetDirectoryEntry().Properties["distinguishedname"][0].ToString();
            }
            catch
            {
                return string.Empty;
            }
        }   

        /// <summary>
        /// If only the user name is empty, the loop marks it, the password check passes, Clear
        /// removes that mark, and the user-name check sets a mark again before returning false.
        /// </summary>
        private bool CredentialVaild()
        {
            Control[] controls =
            {
                tbUserName,
                tbPassword
            };
            // Every empty field gets an error first, but the password check below returns before
            // Clear, so when the password is missing both marks stay up.
            foreach (Control control in controls.Where(p => p.Text == ""))
            {
                errorProvider1.SetError(control, "Emter required field");
            }
            if (tbPassword.Text == "")
            {
                errorProvider1.SetError(tbPassword, "Emter Password");
                return false;
            }
            errorProvider1.Clear();
            if (tbUserName.Text == "")
            {
                errorProvider1.SetError(tbUserName, "Emter Password");
                return false;
            }
            errorProvider1.Clear();
            return true;
        }

        /// <summary>
        /// Only the first failing check is shown: with no computers and no features, only
        /// tbComputers gets an error.
        /// </summary>
        private bool UIValidation()
        {
            if (tbComputers.Text == "")
            {
                errorProvider1.SetError(tbComputers, "Please atleast add one computer");
                return false;
            }
            // Each passing check clears every error on the form, not only the error for this
            // field.
            errorProvider1.Clear();
            if (lstvFeatures.CheckedItems.Count == 0)
            {
                errorProvider1.SetError(lstvFeatures, "Please atleast select one features");
                return false;
            }
            errorProvider1.Clear();
            return true;
        }

        /// <summary>
        /// components owns the tooltip and the error provider, so both are released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each feature item carries a Tag that differs from its text in some cases, e.g. "Shares"
        /// is "Share" and "Active directory properties" is "Properties"; those Tags are the values
        /// stored and matched, so changing one breaks records saved with the old value.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Active directory properties");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Processes");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Devices");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Shares");
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("Drives");
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("System info");
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("Services");
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("Installed programs");
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("User rights");
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem("Sessions");
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem("Environmental variables");
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            btnCancel = new System.Windows.Forms.Button();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            panel1 = new System.Windows.Forms.Panel();
            lstvFeatures = new System.Windows.Forms.ListView();
            gbCredentials = new System.Windows.Forms.GroupBox();
            chkbxCredentials = new System.Windows.Forms.CheckBox();
            tbPassword = new System.Windows.Forms.TextBox();
            tbUserName = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            btnOk = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            btnSelectComputer = new System.Windows.Forms.Button();
            tbComputers = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            tableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            gbCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            SuspendLayout();
            //
            // btnCancel
            //
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(356, 313);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(panel1, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(450, 347);
            tableLayoutPanel1.TabIndex = 1;
            //
            // panel1
            //
            panel1.Controls.Add(lstvFeatures);
            panel1.Controls.Add(gbCredentials);
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(btnOk);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(btnSelectComputer);
            panel1.Controls.Add(tbComputers);
            panel1.Controls.Add(label1);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(444, 341);
            panel1.TabIndex = 0;
            //
            // lstvFeatures
            //
            lstvFeatures.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lstvFeatures.CheckBoxes = true;
            lstvFeatures.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItem1.StateImageIndex = 0;
            listViewItem1.Tag = "Properties";
            listViewItem2.StateImageIndex = 0;
            listViewItem2.Tag = "Processes";
            listViewItem3.StateImageIndex = 0;
            listViewItem3.Tag = "Devices";
            listViewItem4.StateImageIndex = 0;
            listViewItem4.Tag = "Share";
            listViewItem5.StateImageIndex = 0;
            listViewItem5.Tag = "DiskSpace";
            listViewItem6.StateImageIndex = 0;
            listViewItem6.Tag = "SystemInfo";
            listViewItem7.StateImageIndex = 0;
            listViewItem7.Tag = "Services";
            listViewItem8.StateImageIndex = 0;
            listViewItem8.Tag = "Programs";
            listViewItem9.StateImageIndex = 0;
            listViewItem9.Tag = "UserRights";
            listViewItem10.StateImageIndex = 0;
            listViewItem10.Tag = "Sessions";
            listViewItem11.StateImageIndex = 0;
            listViewItem11.Tag = "Environment";
            lstvFeatures.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11});
            lstvFeatures.Location = new System.Drawing.Point(115, 45);
            lstvFeatures.Name = "lstvFeatures";
            lstvFeatures.Size = new System.Drawing.Size(316, 157);
            lstvFeatures.TabIndex = 3;
            lstvFeatures.UseCompatibleStateImageBehavior = false;
            lstvFeatures.View = System.Windows.Forms.View.List;
            //
            // gbCredentials
            //
            gbCredentials.Controls.Add(chkbxCredentials);
            gbCredentials.Controls.Add(tbPassword);
            gbCredentials.Controls.Add(tbUserName);
            gbCredentials.Controls.Add(label4);
            gbCredentials.Controls.Add(label3);
            gbCredentials.Location = new System.Drawing.Point(26, 218);
            gbCredentials.Name = "gbCredentials";
            gbCredentials.Size = new System.Drawing.Size(405, 81);
            gbCredentials.TabIndex = 7;
            gbCredentials.TabStop = false;
            gbCredentials.Text = "Use this credentials";
            //
            // chkbxCredentials
            //
            chkbxCredentials.AutoSize = true;
            chkbxCredentials.Location = new System.Drawing.Point(6, -2);
            chkbxCredentials.Name = "chkbxCredentials";
            chkbxCredentials.Size = new System.Drawing.Size(118, 17);
            chkbxCredentials.TabIndex = 4;
            chkbxCredentials.Text = "Use this credentials";
            chkbxCredentials.UseVisualStyleBackColor = true;
            //
            // tbPassword
            //
            tbPassword.Location = new System.Drawing.Point(103, 45);
            tbPassword.Name = "tbPassword";
            tbPassword.PasswordChar = '*';
            tbPassword.Size = new System.Drawing.Size(174, 20);
            tbPassword.TabIndex = 6;
            //
            // tbUserName
            //
            tbUserName.Location = new System.Drawing.Point(103, 17);
            tbUserName.Name = "tbUserName";
            tbUserName.Size = new System.Drawing.Size(174, 20);
            tbUserName.TabIndex = 5;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(7, 48);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(53, 13);
            label4.TabIndex = 1;
            label4.Text = "Password";
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(7, 20);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(60, 13);
            label3.TabIndex = 0;
            label3.Text = "User Name";
            //
            // btnOk
            //
            btnOk.Location = new System.Drawing.Point(266, 313);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 7;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(13, 45);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(87, 13);
            label2.TabIndex = 3;
            label2.Text = "Select Feature(s)";
            //
            // btnSelectComputer
            //
            btnSelectComputer.Location = new System.Drawing.Point(392, 8);
            btnSelectComputer.Name = "btnSelectComputer";
            btnSelectComputer.Size = new System.Drawing.Size(39, 23);
            btnSelectComputer.TabIndex = 2;
            btnSelectComputer.Text = "...";
            btnSelectComputer.UseVisualStyleBackColor = true;
            btnSelectComputer.Click += new System.EventHandler(this.btnSelectComputer_Click);
            //
            // tbComputers
            //
            tbComputers.Location = new System.Drawing.Point(115, 10);
            tbComputers.Name = "tbComputers";
            tbComputers.ReadOnly = true;
            tbComputers.Size = new System.Drawing.Size(271, 20);
            tbComputers.TabIndex = 1;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(13, 13);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(96, 13);
            label1.TabIndex = 0;
            label1.Text = "Select Computer(s)";
            //
            // errorProvider1
            //
            errorProvider1.ContainerControl = this;
            //
            // FormAddNewComputerfrSchedule
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(450, 347);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAddNewComputerfrSchedule";
            Text = "New Computer";
            tableLayoutPanel1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            gbCredentials.ResumeLayout(false);
            gbCredentials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ResumeLayout(false);
        }

    }
}
