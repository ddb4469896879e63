using System;
using System.Reflection;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// The About dialog: product name, version, company and licence state.
    /// </summary>
    public class AboutBox1 : FormBase
    {
        private Label lblProductName;
        private Label lblVersion;
        private Label lblCompany;
        private Label lblLicense;
        private Button btnOk;

        public AboutBox1()
        {
            InitializeComponent();
            lblProductName.Text = CommonVariables.ApplicationName;
            lblVersion.Text = string.Format("Version {0}", Assembly.GetExecutingAssembly().GetName().Version);
            lblCompany.Text = CommonVariables.CompanyName;
            lblLicense.Text = IsTrialVersion ? "Trial version" : "Licensed version";
        }

        private void InitializeComponent()
        {
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblLicense = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblProductName.Location = new System.Drawing.Point(12, 12);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(376, 24);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 42);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(376, 20);
            // 
            // lblCompany
            // 
            this.lblCompany.Location = new System.Drawing.Point(12, 64);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(376, 20);
            // 
            // lblLicense
            // 
            this.lblLicense.Location = new System.Drawing.Point(12, 86);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(376, 20);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(308, 116);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "OK";
            // 
            // AboutBox1
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(400, 154);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.lblLicense);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
