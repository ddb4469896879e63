/*
 * Runs the logon page for a client that talks to a remote service. On first load, Page_Load reads
 * ClientSettings.xml, creates the service client, fills the scope list from the server's
 * CommonSettings.xml and keeps the client in session. btnLogin_Click relies on that session
 * client, so the page must have loaded once before a login is handled. With scopes, the server
 * checks the credentials; without scopes, only the built-in default login is accepted. Either way,
 * user, licence, message and theme data go into session before redirecting to Session["targetutl"]
 * or Home.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Linq;

using CommonLib;
using System.Web.SessionState;
using System.Web;
using System.Web.UI.WebControls;
using IADManager;

namespace WebClient
{
    public class Logon : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlTableRow rowScope;
        protected DropDownList ddlScopes;
        protected TextBox tbUser;
        protected TextBox tbPassword;
        protected Button btnLogin;
        protected Label lblResult;
        protected System.Web.UI.HtmlControls.HtmlTableRow rowDefault;

        protected void Page_Load(object sender, EventArgs e)
        {
            HttpRequest request = Request;

            lblResult.Visible = false;
            // Only the first GET builds the page state, so a postback keeps the selected scope and
            // the client already stored in session.
            if (Page.IsPostBack)
                return;

            // A query of logout=1 wipes the session before a new client is stored below.
            if (request.QueryString["logout"] == "1") {
                Session.Clear();
            }

            ClientSettings settings = ClientSettings.Load(System.IO.Path.Combine(request.PhysicalApplicationPath, "ClientSettings.xml"));

            IADManager.ServiceClient client = new IADManager.ServiceClient(settings.ServerName, settings.TcpPort.ToString());

            CommonSettings commonSettings = CommonSettings.ConvertXmlToClass(client.AdMgrInterface.LoadSettings("CommonSettings.xml"));
            if (commonSettings != null)
            {
                foreach (var pair in commonSettings.Scopes)
                {
                    ddlScopes.Items.Add(new ListItem(pair.Value.Scope));
                }
            }

            Session["wcfclient"] = client;
            // Exactly one of the two rows is shown: the scope picker when at least one scope
            // exists, otherwise the default-login hint.
            rowScope.Visible = ddlScopes.Items.Count > 0;
            rowDefault.Visible = ddlScopes.Items.Count == 0;
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            IADManager.ServiceClient client = Session["wcfclient"] as IADManager.ServiceClient;

            if (string.IsNullOrEmpty(tbUser.Text))
            {
                lblResult.Text = "Please enter the username";
                lblResult.Visible = true;
                return;
            }

            string msg;

            // Visible also reads false when rowScope is hidden, so this chooses the scope branch
            // exactly when Page_Load found scopes.
            if (ddlScopes.Visible)
            {
                Dictionary<ScheduleFeature, int> features;
                // The server returns the refusal text in msg and the per-feature values used by
                // later pages.
                if (!client.AdMgrInterface.IsAccessiblePerson(tbUser.Text, tbPassword.Text, ddlScopes.SelectedValue, out msg, out features))
                {
                    lblResult.Text = msg;
                    lblResult.Visible = true;
                    return;
                }

                Dictionary<string, LicStatus> licStatusList = client.AdMgrInterface.ValidateLicenses(out msg);
                Session["lic"] = licStatusList;
                Session["features"] = features;
                Session["root"] = ddlScopes.SelectedValue;
                Session["user"] = tbUser.Text;
                Session["message"] = msg;
                Session["theme"] = client.AdMgrInterface.GetTheme(tbUser.Text, ddlScopes.SelectedValue);
            }
            else
            {
                // The user name is compared case-insensitively, but the password is compared
                // exactly.
                if (!string.Equals(tbUser.Text, "admin", StringComparison.InvariantCultureIgnoreCase) || tbPassword.Text != "admin")
                {
                    lblResult.Text = "Authentication failed. No scopes available. Log in with default credentials(admin)";
                    lblResult.Visible = true;
                    return;
                }

                Dictionary<string, LicStatus> licStatusList = client.AdMgrInterface.ValidateLicenses(out msg);
                Session["lic"] = licStatusList;
                Session["features"] = null;

                // The break is added only when the licence check returned text, so an empty msg
                // starts directly with the scope hint.
                msg += string.IsNullOrEmpty(msg) ? string.Empty : "<br />";
                msg += string.Format("No scopes added yet, please click {0} to add new scope", "<a href='Manages-Scopes.aspx'>here</a>");
                Session["user"] = tbUser.Text;
                Session["theme"] = "blue"; 
                Session["message"] = msg;

                Response.Redirect((Session["targetutl"] ?? "Home.aspx").ToString());
                return;
            }

            CommonSettings commonSettings = CommonSettings.ConvertXmlToClass(client.AdMgrInterface.LoadSettings("CommonSettings.xml"));
            // The scope is matched case-insensitively; if none matches, Session["domain"] is set
            // to an empty string.
            ScopeManagement scp = commonSettings.Scopes.Values.ToList().Find(x => x.Scope.Equals(ddlScopes.SelectedValue, StringComparison.InvariantCultureIgnoreCase));
            Session["domain"] = scp == null ? string.Empty : scp.DomainName;
            Response.Redirect((Session["targetutl"] ?? "Home.aspx").ToString());
        }
    }
}
