using System;
using System.Windows.Forms;
using CommonLib;
using GeneralLib.MailUtil;
using SELNELIAUtil;

namespace DesktopClient
{
    /// <summary>
    /// The mail server page: host, port, account, sender and SSL, saved as MailConfiguration.xml
    /// (the file the service's schedules and the web client read), and a test mail through
    /// MailClient to the account itself, as the web client sends it.
    /// </summary>
    public class UCMailConfiguration : FormBase
    {
        private TextBox tbHost;
        private TextBox tbPort;
        private TextBox tbUser;
        private TextBox tbPassword;
        private TextBox tbSender;
        private CheckBox cbSsl;
        private Button btnSave;
        private Button btnTest;
        private Label lblResult;

        public UCMailConfiguration()
        {
            InitializeComponent();
            string xml = ServiceHelperUtilNative.LoadSettings(ConstString.MailConfigurationXmlFileName);
            MailServerConfiguration config = string.IsNullOrEmpty(xml) ? new MailServerConfiguration { Port = 25 } : MailServerConfiguration.ConvertXmlToClass(xml);
            tbHost.Text = config.HostName;
            tbPort.Text = config.Port.ToString();
            tbUser.Text = config.LoginMailId;
            tbPassword.Text = config.LoginPassword;
            tbSender.Text = config.SenderId;
            cbSsl.Checked = config.EnableSSL;
        }

        private MailServerConfiguration GetFromUI()
        {
            MailServerConfiguration config = new MailServerConfiguration();
            config.HostName = tbHost.Text.Trim();
            int port;
            config.Port = int.TryParse(tbPort.Text, out port) ? port : 25;
            config.LoginMailId = tbUser.Text.Trim();
            config.LoginPassword = tbPassword.Text;
            config.SenderId = tbSender.Text.Trim();
            config.EnableSSL = cbSsl.Checked;
            return config;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbHost.Text))
            {
                lblResult.Text = "Please enter the mail server.";
                return;
            }
            lblResult.Text = ServiceHelperUtilNative.SaveSettings(GetFromUI().ConvertClassObjToXml(), ConstString.MailConfigurationXmlFileName) ? "Mail server settings saved." : "The settings could not be saved.";
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            string message;
            MailServerConfiguration config = GetFromUI();
            MailClient client = new MailClient(config.HostName, config.Port, config.LoginMailId, config.LoginPassword, config.EnableSSL);
            client.SendMail(config.SenderId, config.LoginMailId, "Mail server test", "This is the mail server test mail from " + CommonVariables.ApplicationName, false, out message);
            lblResult.Text = message;
        }

        private static Label NewLabel(string text, int top)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, top + 3);
            label.Text = text;
            return label;
        }

        private static TextBox NewTextBox(int top)
        {
            TextBox textBox = new TextBox();
            textBox.Location = new System.Drawing.Point(140, top);
            textBox.Size = new System.Drawing.Size(240, 20);
            return textBox;
        }

        private void InitializeComponent()
        {
            this.tbHost = NewTextBox(12);
            this.tbPort = NewTextBox(40);
            this.tbUser = NewTextBox(68);
            this.tbPassword = NewTextBox(96);
            this.tbPassword.PasswordChar = '*';
            this.tbSender = NewTextBox(124);
            this.cbSsl = new System.Windows.Forms.CheckBox();
            this.cbSsl.AutoSize = true;
            this.cbSsl.Location = new System.Drawing.Point(140, 152);
            this.cbSsl.Text = "Use SSL";
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSave.Location = new System.Drawing.Point(140, 180);
            this.btnSave.Size = new System.Drawing.Size(80, 26);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnTest = new System.Windows.Forms.Button();
            this.btnTest.Location = new System.Drawing.Point(226, 180);
            this.btnTest.Size = new System.Drawing.Size(100, 26);
            this.btnTest.Text = "Send test mail";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            this.lblResult = new System.Windows.Forms.Label();
            this.lblResult.Location = new System.Drawing.Point(12, 214);
            this.lblResult.Size = new System.Drawing.Size(470, 40);
            this.SuspendLayout();
            // 
            // UCMailConfiguration
            // 
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            NewLabel("Mail server", 12), this.tbHost, NewLabel("Port", 40), this.tbPort, NewLabel("Account", 68), this.tbUser,
            NewLabel("Password", 96), this.tbPassword, NewLabel("Sender", 124), this.tbSender, this.cbSsl, this.btnSave,
            this.btnTest, this.lblResult});
            this.Name = "UCMailConfiguration";
            this.Text = "Mail server settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
