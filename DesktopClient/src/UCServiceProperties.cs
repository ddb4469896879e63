using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib;
using SELNELIAUtil;

namespace DesktopClient
{
    /// <summary>
    /// Shows the properties of one service of a managed computer and starts or stops it.
    /// </summary>
    public class UCServiceProperties : FormBase
    {
        public string _currentScope;
        public bool _isCurrentDomain;
        public string _machineName;
        private string _serviceName;

        private DataGridView dgvProperties;
        private Button btnStart;
        private Button btnStop;
        private Button btnPause;
        private Button btnResume;
        private ComboBox cbStartMode;
        private Button btnStartMode;
        private TextBox tbAccount;
        private TextBox tbAccountPassword;
        private Button btnAccount;
        private Button btnClose;
        private Label lblResult;

        public UCServiceProperties()
        {
            InitializeComponent();
            cbStartMode.Items.AddRange(Enum.GetNames(typeof(SystemManagement.StartMode)));
        }

        public void SetProperties(Dictionary<string, string> properties)
        {
            dgvProperties.Rows.Clear();
            if (properties == null)
                return;
            foreach (KeyValuePair<string, string> item in properties)
            {
                dgvProperties.Rows.Add(item.Key, item.Value);
                if (string.Equals(item.Key, "Name", StringComparison.InvariantCultureIgnoreCase))
                    _serviceName = item.Value;
                if (string.Equals(item.Key, "StartName", StringComparison.InvariantCultureIgnoreCase))
                    tbAccount.Text = item.Value;
            }
        }

        /// <summary>Shows what an action answered and the service as it is now.</summary>
        private void ShowResult(string result, string message)
        {
            string readMessage;
            SetProperties(AdnwNativeManager.ServiceProperties(_serviceName, _machineName, string.Empty, _currentScope, string.Empty, _isCurrentDomain, out readMessage));
            lblResult.Text = string.Format("{0} {1}", result, message);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            string message;
            string result = AdnwNativeManager.StartService(_machineName, string.Empty, _currentScope, string.Empty, _serviceName, _isCurrentDomain, out message);
            ShowResult(result, message);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            string message;
            string result = AdnwNativeManager.StopService(_machineName, string.Empty, _currentScope, string.Empty, _serviceName, _isCurrentDomain, out message);
            ShowResult(result, message);
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            string message;
            string result = AdnwNativeManager.PauseService(_machineName, string.Empty, _currentScope, string.Empty, _serviceName, _isCurrentDomain, out message);
            ShowResult(result, message);
        }

        private void btnResume_Click(object sender, EventArgs e)
        {
            string message;
            string result = AdnwNativeManager.ResumeService(_machineName, string.Empty, _currentScope, string.Empty, _serviceName, _isCurrentDomain, out message);
            ShowResult(result, message);
        }

        private void btnStartMode_Click(object sender, EventArgs e)
        {
            if (cbStartMode.SelectedItem == null)
                return;
            string message;
            string result = AdnwNativeManager.ChangeStartMode(_machineName, string.Empty, _currentScope, string.Empty, _serviceName, cbStartMode.SelectedItem.ToString(), _isCurrentDomain, out message);
            ShowResult(result, message);
        }

        private void btnAccount_Click(object sender, EventArgs e)
        {
            string message;
            string result = AdnwNativeManager.ChangeServiceCredentials(_machineName, string.Empty, _currentScope, string.Empty, _serviceName, tbAccount.Text, tbAccountPassword.Text, _isCurrentDomain, out message);
            ShowResult(result, message);
        }

        private void InitializeComponent()
        {
            this.dgvProperties = new System.Windows.Forms.DataGridView();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnResume = new System.Windows.Forms.Button();
            this.cbStartMode = new System.Windows.Forms.ComboBox();
            this.btnStartMode = new System.Windows.Forms.Button();
            this.tbAccount = new System.Windows.Forms.TextBox();
            this.tbAccountPassword = new System.Windows.Forms.TextBox();
            this.btnAccount = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvProperties
            // 
            this.dgvProperties.AllowUserToAddRows = false;
            this.dgvProperties.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProperties.Columns.Add("Property", "Property");
            this.dgvProperties.Columns.Add("Value", "Value");
            this.dgvProperties.Location = new System.Drawing.Point(12, 12);
            this.dgvProperties.Name = "dgvProperties";
            this.dgvProperties.ReadOnly = true;
            this.dgvProperties.RowHeadersVisible = false;
            this.dgvProperties.Size = new System.Drawing.Size(436, 260);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(12, 280);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(80, 26);
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(98, 280);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(80, 26);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnPause
            // 
            this.btnPause.Location = new System.Drawing.Point(184, 280);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(80, 26);
            this.btnPause.Text = "Pause";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnResume
            // 
            this.btnResume.Location = new System.Drawing.Point(270, 280);
            this.btnResume.Name = "btnResume";
            this.btnResume.Size = new System.Drawing.Size(80, 26);
            this.btnResume.Text = "Resume";
            this.btnResume.Click += new System.EventHandler(this.btnResume_Click);
            // 
            // cbStartMode
            // 
            this.cbStartMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartMode.Location = new System.Drawing.Point(12, 314);
            this.cbStartMode.Name = "cbStartMode";
            this.cbStartMode.Size = new System.Drawing.Size(166, 21);
            // 
            // btnStartMode
            // 
            this.btnStartMode.Location = new System.Drawing.Point(184, 312);
            this.btnStartMode.Name = "btnStartMode";
            this.btnStartMode.Size = new System.Drawing.Size(166, 26);
            this.btnStartMode.Text = "Change Start Mode";
            this.btnStartMode.Click += new System.EventHandler(this.btnStartMode_Click);
            // 
            // tbAccount
            // 
            this.tbAccount.Location = new System.Drawing.Point(12, 346);
            this.tbAccount.Name = "tbAccount";
            this.tbAccount.Size = new System.Drawing.Size(166, 20);
            // 
            // tbAccountPassword
            // 
            this.tbAccountPassword.Location = new System.Drawing.Point(184, 346);
            this.tbAccountPassword.Name = "tbAccountPassword";
            this.tbAccountPassword.PasswordChar = '*';
            this.tbAccountPassword.Size = new System.Drawing.Size(166, 20);
            // 
            // btnAccount
            // 
            this.btnAccount.Location = new System.Drawing.Point(356, 344);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new System.Drawing.Size(92, 26);
            this.btnAccount.Text = "Change Logon";
            this.btnAccount.Click += new System.EventHandler(this.btnAccount_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(368, 404);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 26);
            this.btnClose.Text = "Close";
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(12, 378);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(436, 20);
            // 
            // UCServiceProperties
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(460, 440);
            this.Controls.Add(this.dgvProperties);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.btnResume);
            this.Controls.Add(this.cbStartMode);
            this.Controls.Add(this.btnStartMode);
            this.Controls.Add(this.tbAccount);
            this.Controls.Add(this.tbAccountPassword);
            this.Controls.Add(this.btnAccount);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblResult);
            this.Name = "UCServiceProperties";
            this.Text = "Service properties";
            ((System.ComponentModel.ISupportInitialize)(this.dgvProperties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
