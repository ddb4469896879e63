using System;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// Asks for the basic options of new user accounts: the password and whether it must be
    /// changed at the next logon.
    /// </summary>
    public class FormCreateUserBasic : FormBase
    {
        private Label lblPassword;
        private TextBox tbPassword;
        private CheckBox cbChangePwd;
        private Button btnOk;
        private Button btnCancel;

        public CreateUserBasicOptions BasicOptions = new CreateUserBasicOptions();

        public FormCreateUserBasic()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            BasicOptions = new CreateUserBasicOptions();
            BasicOptions.Password = tbPassword.Text;
            BasicOptions.ChangePwdAtNextLogon = cbChangePwd.Checked;
            BasicOptions.NoOptionSelected = string.IsNullOrEmpty(tbPassword.Text) && !cbChangePwd.Checked;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.cbChangePwd = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 15);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(90, 12);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(220, 20);
            // 
            // cbChangePwd
            // 
            this.cbChangePwd.AutoSize = true;
            this.cbChangePwd.Location = new System.Drawing.Point(90, 40);
            this.cbChangePwd.Name = "cbChangePwd";
            this.cbChangePwd.Text = "User must change password at next logon";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(144, 72);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(230, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "Cancel";
            // 
            // FormCreateUserBasic
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(322, 110);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.cbChangePwd);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FormCreateUserBasic";
            this.Text = "Basic options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
