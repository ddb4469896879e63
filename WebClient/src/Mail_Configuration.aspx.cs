/*
 * Lets an administrator view, edit, save and test the mail server settings, which are stored as
 * XML through a service client kept in session state. Loading fills the form from the stored
 * settings. Saving and testing both reload the stored settings and overlay the form values on
 * them. Saving then writes the merged settings back, while testing sends a message with them and
 * saves nothing. The password box is never filled, and a typed password is only applied when its
 * checkbox is ticked.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IADManager;
using System.IO;
using System.Xml.Serialization;
using GeneralLib;
using CommonLib;
using System.Net;

using GeneralLib.MailUtil;

namespace WebClient
{
    public partial class Mail_Configuration : BaseForm
    {
        protected UpdatePanel UpdatePanel1;
        protected Label lblResult;
        protected Label Label1;
        protected TextBox tbHost;
        protected TextBox tbPort;
        protected TextBox tbUser;
        protected TextBox tbPassword;
        protected CheckBox cbEditPassword;
        protected TextBox tbSender;
        protected CheckBox cbEnableSSL;
        protected Button btnSave;
        protected Button btnCancel;
        protected Button btnTest;
        protected UpdateProgress UpdateProgress1;

        /// <summary>
        /// The cast throws if the page is hosted under a master page of another type.
        /// </summary>
        public ConfigMaster Master { get { return (ConfigMaster)Page.Master; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden on every request, so a message appears only on the postback whose handler
            // sets it.
            lblResult.Visible = false;
            // Loading only on the first request keeps posted-back edits from being overwritten
            // before the button handlers read them.
            if (!IsPostBack)
            {
                LoadConfiguration();
                Master.SelectedPage = AdminFeatures.MailConfiguration;
            }
        }

        /// <summary>
        /// Fills every field except the password; if conversion yields null, the fields keep their
        /// current values.
        /// </summary>
        private void LoadConfiguration()
        {
            // Session["wcfclient"] must already hold a ServiceClient, or the next line throws.
            IADManager.ServiceClient wcfClient = (ServiceClient)Session["wcfclient"];
            MailServerConfiguration mailsetting = null;
            mailsetting = MailServerConfiguration.ConvertXmlToClass(wcfClient.AdMgrInterface.LoadSettings("MailConfiguration.xml"));
            if (mailsetting != null)
            {
                tbPort.Text = mailsetting.Port.ToString();
                cbEnableSSL.Checked = mailsetting.EnableSSL;
                tbSender.Text = mailsetting.SenderId;
                tbHost.Text = mailsetting.HostName;
                tbUser.Text = mailsetting.LoginMailId;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            IADManager.ServiceClient wcfClient = (ServiceClient)Session["wcfclient"];
            MailServerConfiguration mailsetting = null;
            // Starting from the stored settings keeps the stored password, and any setting the
            // form doesn't show, when writing back.
            mailsetting = MailServerConfiguration.ConvertXmlToClass(wcfClient.AdMgrInterface.LoadSettings("MailConfiguration.xml"));

            mailsetting.SenderId = tbSender.Text;
            // TryParse writes straight into Port; "587" gives 587, while "abc" fails and the port
            // becomes 25.
            mailsetting.Port = int.TryParse(tbPort.Text, out mailsetting.Port) ? mailsetting.Port : 25;
            if (cbEditPassword.Checked)
            {
                mailsetting.LoginPassword = tbPassword.Text;
            }
            mailsetting.LoginMailId = tbUser.Text;
            mailsetting.HostName = tbHost.Text;
            mailsetting.EnableSSL = cbEnableSSL.Checked;
            bool status = wcfClient.AdMgrInterface.SaveSettings(mailsetting.ConvertClassObjToXml(), "MailConfiguration.xml");

            // When saving fails, no message is shown and the label stays hidden.
            if (status)
            {
                lblResult.Text = "Mail configuration updated successfully.";
                lblResult.Visible = true;
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {

            // Discards unsaved edits by refilling the fields from the stored settings.
            LoadConfiguration();
        }



        protected void btnTest_Click(object sender, EventArgs e)
        {
            IADManager.ServiceClient wcfClient = (ServiceClient)Session["wcfclient"];

            // Builds the same merged settings as saving, but they are used only for the test send.
            MailServerConfiguration mailsetting = MailServerConfiguration.ConvertXmlToClass(wcfClient.AdMgrInterface.LoadSettings("MailConfiguration.xml"));

            mailsetting.SenderId = tbSender.Text;
            mailsetting.Port = int.TryParse(tbPort.Text, out mailsetting.Port) ? mailsetting.Port : 25;
            if (cbEditPassword.Checked)
            {

                mailsetting.LoginPassword = tbPassword.Text;
            }
            mailsetting.LoginMailId = tbUser.Text;
            mailsetting.HostName = tbHost.Text;
            mailsetting.EnableSSL = cbEnableSSL.Checked;
            string result;

            MailClient Mailclient = new MailClient(mailsetting.HostName, mailsetting.Port, mailsetting.LoginMailId, mailsetting.LoginPassword, mailsetting.EnableSSL);
            // The test message goes from the sender address to the login account, and the result
            // text is shown in the label.
            Mailclient.SendMail(mailsetting.SenderId, mailsetting.LoginMailId, "ASN Active Directory Network Manager Mail Server Testing", "This is the mail server test mail from GardaLin Active Directory Network Manager", false, out result);
            lblResult.Visible = true;
            lblResult.Text = result;
            lblResult.CssClass = "result-info";
        }
    }
}
