using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using CommonLib;
using SELNELIAUtil;

namespace DesktopClient
{
    /// <summary>
    /// The registration page: each managed domain with its licence state and the dates of its
    /// registered licence, and registering a licence file through FormLicense.
    /// </summary>
    public class FormRegisteredLics : FormBase
    {
        private DataGridView dgvLicenses;
        private Button btnRegister;

        public FormRegisteredLics()
        {
            InitializeComponent();
            LoadLicenses();
        }

        private void LoadLicenses()
        {
            dgvLicenses.Rows.Clear();
            string licensePath = Path.Combine(ConstString.ExecutingDirectory, ConstString.ADNMLicensefile);
            List<LicenseInfo> licenses = File.Exists(licensePath) ? LicenseInfo.ConvertXmlToClasses(XElement.Load(licensePath).ToString()) : new List<LicenseInfo>();
            FormMain.DicLicenseStatus = ADActionUtilNative.ValidateLicenses();
            foreach (KeyValuePair<string, LicStatus> status in FormMain.DicLicenseStatus)
            {
                LicenseInfo license = licenses.Find(x => string.Equals(x.DomainName, status.Key, StringComparison.InvariantCultureIgnoreCase));
                dgvLicenses.Rows.Add(status.Key, status.Value, license == null ? string.Empty : license.ValidFrom.ToShortDateString(), license == null ? string.Empty : license.ValidUntil.ToShortDateString());
            }
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            FormLicense formLicense = new FormLicense();
            formLicense.SetMessage = "Select the license file to register.";
            if (DialogResult.OK == formLicense.ShowDialog())
                LoadLicenses();
        }

        private void InitializeComponent()
        {
            this.dgvLicenses = new System.Windows.Forms.DataGridView();
            this.btnRegister = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicenses)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvLicenses
            // 
            this.dgvLicenses.AllowUserToAddRows = false;
            this.dgvLicenses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLicenses.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLicenses.Columns.Add("Domain", "Domain");
            this.dgvLicenses.Columns.Add("Status", "Status");
            this.dgvLicenses.Columns.Add("ValidFrom", "Valid from");
            this.dgvLicenses.Columns.Add("ValidUntil", "Valid until");
            this.dgvLicenses.Location = new System.Drawing.Point(12, 44);
            this.dgvLicenses.Name = "dgvLicenses";
            this.dgvLicenses.ReadOnly = true;
            this.dgvLicenses.RowHeadersVisible = false;
            this.dgvLicenses.Size = new System.Drawing.Size(576, 300);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(12, 12);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(120, 26);
            this.btnRegister.Text = "Register license...";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // FormRegisteredLics
            // 
            this.ClientSize = new System.Drawing.Size(600, 356);
            this.Controls.Add(this.dgvLicenses);
            this.Controls.Add(this.btnRegister);
            this.Name = "FormRegisteredLics";
            this.Text = "Registration";
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicenses)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
