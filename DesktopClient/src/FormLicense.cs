using System;
using System.IO;
using System.Windows.Forms;
using CommonLib;
using SELNELIAUtil;

namespace DesktopClient
{
    /// <summary>
    /// Asks for a licence file and registers it through the licence rules of the service
    /// (ADActionUtilNative.SaveLicense). The dialog returns OK only when a licence was registered.
    /// </summary>
    public class FormLicense : FormBase
    {
        private Label lblMessage;
        private Label lblFile;
        private TextBox tbLicenseFile;
        private Button btnBrowse;
        private Label lblResult;
        private Button btnRegister;
        private Button btnClose;

        public FormLicense()
        {
            InitializeComponent();
        }

        public string SetMessage
        {
            set
            {
                lblMessage.Text = value;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "License file|*.xml|All files|*.*";
            if (DialogResult.OK == ofd.ShowDialog())
                tbLicenseFile.Text = ofd.FileName;
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            string message;
            if (string.IsNullOrWhiteSpace(tbLicenseFile.Text) || !File.Exists(tbLicenseFile.Text))
            {
                lblResult.Text = "Please select the license file.";
                return;
            }
            LicenseInfo licenseInfo = LicenseInfo.ConvertLicStrToClass(File.ReadAllText(tbLicenseFile.Text));
            if (!ADActionUtilNative.SaveLicense(licenseInfo, out message))
            {
                lblResult.Text = message;
                return;
            }
            MessageBox.Show(message, CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblFile = new System.Windows.Forms.Label();
            this.tbLicenseFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(436, 40);
            this.lblMessage.Text = "Please register the license file.";
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(12, 62);
            this.lblFile.Name = "lblFile";
            this.lblFile.Text = "License file";
            // 
            // tbLicenseFile
            // 
            this.tbLicenseFile.Location = new System.Drawing.Point(90, 59);
            this.tbLicenseFile.Name = "tbLicenseFile";
            this.tbLicenseFile.Size = new System.Drawing.Size(272, 20);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(368, 57);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(80, 24);
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblResult
            // 
            this.lblResult.ForeColor = System.Drawing.Color.Red;
            this.lblResult.Location = new System.Drawing.Point(12, 88);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(436, 30);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(282, 124);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(80, 26);
            this.btnRegister.Text = "Register";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(368, 124);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 26);
            this.btnClose.Text = "Close";
            // 
            // FormLicense
            // 
            this.AcceptButton = this.btnRegister;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(460, 162);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.tbLicenseFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLicense";
            this.Text = "License - ASN Active Directory Network Monitor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
