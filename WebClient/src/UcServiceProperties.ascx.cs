/*
 * Shows a service's properties in a user control, and sends start, stop, pause, resume and
 * configuration changes through a WCF proxy kept in session under "wcfclient". SetProperties fills
 * the labels, start-mode list, logon radio buttons and dependency lists from a name-to-value
 * dictionary, then calls SetServiceState so that only the buttons fitting the current state are
 * enabled. Each call to the proxy passes the query-string value "name", the session's connect
 * user, root and password, and the service name held in lblName. After an action, ShowResult
 * fetches the dictionary again and repopulates the control. OK and Apply both run SaveChanges, and
 * OK then registers a script to close the window.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using IADManager;
using GeneralLib.Install;

namespace WebClient
{
    public partial class UcServiceProperties : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A missing key yields empty text rather than an exception, so a partial dictionary still
        /// renders.
        /// </summary>
        public void SetProperties(Dictionary<string, string> props)
        {
            lblTitle.Text = string.Format("{0} Service Properties", props.ContainsKey("DisplayName")? props["DisplayName"] : string.Empty);
            lblName.Text = props.ContainsKey("Name") ? props["Name"] : string.Empty;
            lblDiplayName.Text = props.ContainsKey("DisplayName") ? props["DisplayName"] : string.Empty;
            lblDescription.Text = props.ContainsKey("Description") ? props["Description"] : string.Empty;
            lblExecutable.Text = props.ContainsKey("PathName") ? props["PathName"] : string.Empty;
            lblStatus.Text = props.ContainsKey("State") ? props["State"] : string.Empty;
            // The state is taken back from the label. When it is empty, SetServiceState returns
            // early and the buttons keep their earlier enabled flags.
            SetServiceState(lblStatus.Text);

            string startName = props.ContainsKey("StartName") ? props["StartName"] : string.Empty;
            SetStartName(startName);

            // WMI reports an automatic start as "Auto"; the list holds StartMode's names, which
            // ChangeStartMode takes.
            string startMode = props.ContainsKey("StartMode") ? props["StartMode"] : string.Empty;
            ddlTypes.SelectedValue = startMode == "Auto" ? "Automatic" : startMode;


            // The list is cleared because ShowResult calls SetProperties again on the same
            // control, and the old items would otherwise remain.
            lbDepends.Items.Clear();
            string depends = props.ContainsKey("dependent") ? props["dependent"] : string.Empty;
            // Split always returns at least one element. For example, "a,b" adds "a" and "b",
            // while an absent key adds a single blank item. Entries are not trimmed.
            foreach (string s in depends.Split(','))
            {
                lbDepends.Items.Add(new ListItem(s));
            }

            lbRelates.Items.Clear();
            string relates = props.ContainsKey("antecedent") ? props["antecedent"] : string.Empty;
            foreach (string s in relates.Split(','))
            {
                lbRelates.Items.Add(new ListItem(s));
            }

        }

        private void SetStartName(string startName)
        {
            // The comparison ignores case, so "LocalSystem" and "LOCALSYSTEM" both select the
            // system account.
            bool localSystem = string.Equals(startName, "localsystem", StringComparison.InvariantCultureIgnoreCase);
            rbSystem.Checked = localSystem;
            rbAcc.Checked = !localSystem;
            if (!localSystem)
            {
                // The account box is written only for a named account. For the system account it
                // keeps whatever text it already held.
                tbServiceAcc.Text = startName;
            }
            // The account and password boxes are usable only when a named account is selected.
            tbPwd.Enabled = !localSystem;
            tbServiceAcc.Enabled = !localSystem;
            tbConfirmPwd.Enabled = !localSystem;
        }

        private void SetServiceState(string state)
        {
            if (string.IsNullOrEmpty(state))
            {
                return;
            }
            // Enum.Parse is case-sensitive and throws on a name that ServiceState does not define.
            // Any defined member other than the three handled below disables all four buttons.
            ServiceState s = (ServiceState)Enum.Parse(typeof(ServiceState), state);
            switch (s)
            {
                case ServiceState.Running:
                    btnStart.Enabled = false;
                    btnStop.Enabled = true;
                    btnPause.Enabled = true;
                    btnResume.Enabled = false;
                    break;
                case ServiceState.Paused:
                    btnStart.Enabled = false;
                    btnStop.Enabled = false;
                    btnPause.Enabled = false;
                    btnResume.Enabled = true;
                    break;
                case ServiceState.Stopped:
                    btnStart.Enabled = true;
                    btnStop.Enabled = false;
                    btnPause.Enabled = false;
                    btnResume.Enabled = false;
                    break;
                default:
                    btnStart.Enabled = false;
                    btnStop.Enabled = false;
                    btnPause.Enabled = false;
                    btnResume.Enabled = false;
                    break;
            }
        }

        protected void btnStart_Click(object sender, EventArgs e)
        {
            // Session must hold "wcfclient" and "root". The connect user and password fall back to
            // empty strings, but a missing root makes ToString throw.
            ServiceClient proxy = (ServiceClient)Session["wcfclient"];
            string result = string.Empty;
            // The call's return value and its out message are both handed to ShowResult, which
            // shows them together.
            ShowResult(proxy.AdMgrInterface.StartService(Request.QueryString["name"], (Session["connectuser"] ?? string.Empty).ToString(), Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), lblName.Text, out result), result);
        }

        protected void btnStop_Click(object sender, EventArgs e)
        {
            ServiceClient proxy = (ServiceClient)Session["wcfclient"];
            string result = string.Empty;
            ShowResult(proxy.AdMgrInterface.StopService(Request.QueryString["name"], (Session["connectuser"] ?? string.Empty).ToString(), Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), lblName.Text, out result), result);
        }

        protected void btnPause_Click(object sender, EventArgs e)
        {
            ServiceClient proxy = (ServiceClient)Session["wcfclient"];
            string result = string.Empty;
            ShowResult(proxy.AdMgrInterface.PauseService(Request.QueryString["name"], (Session["connectuser"] ?? string.Empty).ToString(), Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), lblName.Text, out result), result);
        }

        protected void btnResume_Click(object sender, EventArgs e)
        {
            ServiceClient proxy = (ServiceClient)Session["wcfclient"];
            string result = string.Empty;
            ShowResult(proxy.AdMgrInterface.ResumeService(Request.QueryString["name"], (Session["connectuser"] ?? string.Empty).ToString(), Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), lblName.Text, out result), result);
        }

        // The service's answer (WMI's return code, 0 when accepted) is shown and the service read
        // again, so its status and buttons follow the action.
        private void ShowResult(string result, string message)
        {
            ServiceClient proxy = (ServiceClient)Session["wcfclient"];
            string readMessage;
            // The read-back message is discarded. Only the returned dictionary is used, to refresh
            // the labels and buttons.
            SetProperties(proxy.AdMgrInterface.ServiceProperties(lblName.Text, Request.QueryString["name"], (Session["connectuser"] ?? string.Empty).ToString(), Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), out readMessage));
            lblResult.Visible = true;
            // Trim removes the trailing space when the message is empty, so a result of "0" with
            // no message shows as "0".
            lblResult.Text = HttpUtility.HtmlEncode(string.Format("{0} {1}", result, message).Trim());
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            SaveChanges();
            // SaveChanges runs first, then the startup script is registered under a fixed key, so
            // it is added only once per response.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "closeserviceproperties", "closeWindow();", true);
        }

        protected void btnApply_Click(object sender, EventArgs e)
        {
            SaveChanges();
        }

        private void SaveChanges()
        {
            ServiceClient proxy = (ServiceClient)Session["wcfclient"];
            string result = string.Empty;
            lblResult.Visible = true;

            // Each section is sent only when its edit checkbox is ticked. With neither box ticked,
            // no proxy call is made.
            if (cbEditLogon.Checked)
            {
                if (rbSystem.Checked)
                {
                    // For the system account the account name "localsystem" is sent with an empty
                    // password.
                    lblResult.Text = proxy.AdMgrInterface.ChangeServiceCredentials(Request.QueryString["name"], (Session["connectuser"] ?? string.Empty).ToString(), Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), lblName.Text, "localsystem", "", out result);
                }
                else
                {
                    // The label shows the call's return value, and the out message is not used.
                    lblResult.Text = proxy.AdMgrInterface.ChangeServiceCredentials(Request.QueryString["name"], (Session["connectuser"] ?? string.Empty).ToString(), Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), lblName.Text, tbServiceAcc.Text, tbPwd.Text, out result);
                }
            }

            if (cbEditStartType.Checked)
            {
                // A "<br />" separator is added only when the label already has text, so the
                // start-mode result appears on its own line.
                lblResult.Text = lblResult.Text + (string.IsNullOrEmpty(lblResult.Text) ? string.Empty : "<br />");
                lblResult.Text = lblResult.Text + proxy.AdMgrInterface.ChangeStartMode(Request.QueryString["name"], (Session["connectuser"] ?? string.Empty).ToString(), Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), lblName.Text, ddlTypes.SelectedValue, out result);
            }
        }
    }
}
