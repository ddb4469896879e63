using System;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// Asks for the computer to manage (typed, or picked from the domain when there is one) and,
    /// optionally, the account to connect with.
    /// </summary>
    public class FormComputerSelection : FormBase
    {
        private bool _isDomain;
        private bool _isCurrentDomain;
        private string _currentScope;
        private string _featureTag;

        private Label lblComputer;
        private TextBox tbComputer;
        private Button btnBrowse;
        private CheckBox cbCredentials;
        private Label lblUserName;
        private TextBox tbUserName;
        private Label lblPassword;
        private TextBox tbPassword;
        private Button btnOk;
        private Button btnCancel;

        public ComputerSelection _computerSelection;

        public FormComputerSelection(bool isDomain, bool isCurrentDomain, string currentScope, string featureTag)
        {
            InitializeComponent();
            _isDomain = isDomain;
            _isCurrentDomain = isCurrentDomain;
            _currentScope = currentScope;
            _featureTag = featureTag;
            btnBrowse.Enabled = isDomain;
            tbComputer.Text = Environment.MachineName;
        }

        private void cbCredentials_CheckedChanged(object sender, EventArgs e)
        {
            tbUserName.Enabled = cbCredentials.Checked;
            tbPassword.Enabled = cbCredentials.Checked;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FormObjectPicker picker = new FormObjectPicker(new ObjectType[] { ObjectType.Computer }, false, _currentScope, _isCurrentDomain);
            if (DialogResult.OK != picker.ShowDialog())
                return;
            // The picker returns distinguished names; the computer is addressed by its name.
            string dn = picker.SelectedObjects[0];
            tbComputer.Text = dn.StartsWith("CN=", StringComparison.InvariantCultureIgnoreCase) ? dn.Substring(3).Split(',')[0] : dn;
            tbComputer.Tag = dn;
        }

        private void tbComputer_TextChanged(object sender, EventArgs e)
        {
            // A name typed after browsing is no longer the picked computer.
            tbComputer.Tag = null;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbComputer.Text))
            {
                MessageBox.Show("Please enter the computer name.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            _computerSelection = new ComputerSelection();
            _computerSelection.ComputerName = tbComputer.Text.Trim();
            // A typed name is looked up among the domain's computers (the AD properties tab needs
            // its distinguished name); a machine outside the domain has none.
            _computerSelection.DistinguishedName = tbComputer.Tag as string ?? (_isDomain ? SELNELIAUtil.ADActionUtilNative.GetDnFromName(_computerSelection.ComputerName, _currentScope, _isCurrentDomain) : string.Empty);
            _computerSelection.IsUseCredential = cbCredentials.Checked;
            _computerSelection.UserName = cbCredentials.Checked ? tbUserName.Text : string.Empty;
            _computerSelection.Password = cbCredentials.Checked ? tbPassword.Text : string.Empty;
            AvailableFeatures feature;
            if (Enum.TryParse(_featureTag, true, out feature))
                _computerSelection.Feature = feature;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblComputer = new System.Windows.Forms.Label();
            this.tbComputer = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.cbCredentials = new System.Windows.Forms.CheckBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblComputer
            // 
            this.lblComputer.AutoSize = true;
            this.lblComputer.Location = new System.Drawing.Point(12, 15);
            this.lblComputer.Name = "lblComputer";
            this.lblComputer.Text = "Computer";
            // 
            // tbComputer
            // 
            this.tbComputer.Location = new System.Drawing.Point(100, 12);
            this.tbComputer.Name = "tbComputer";
            this.tbComputer.Size = new System.Drawing.Size(200, 20);
            this.tbComputer.TextChanged += new System.EventHandler(this.tbComputer_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(306, 10);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(80, 24);
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // cbCredentials
            // 
            this.cbCredentials.AutoSize = true;
            this.cbCredentials.Location = new System.Drawing.Point(100, 40);
            this.cbCredentials.Name = "cbCredentials";
            this.cbCredentials.Text = "Connect with another account";
            this.cbCredentials.CheckedChanged += new System.EventHandler(this.cbCredentials_CheckedChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(12, 69);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User name";
            // 
            // tbUserName
            // 
            this.tbUserName.Enabled = false;
            this.tbUserName.Location = new System.Drawing.Point(100, 66);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(200, 20);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 95);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password";
            // 
            // tbPassword
            // 
            this.tbPassword.Enabled = false;
            this.tbPassword.Location = new System.Drawing.Point(100, 92);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(200, 20);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(220, 124);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(306, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "Cancel";
            // 
            // FormComputerSelection
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(398, 162);
            this.Controls.Add(this.lblComputer);
            this.Controls.Add(this.tbComputer);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.cbCredentials);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FormComputerSelection";
            this.Text = "Select computer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
