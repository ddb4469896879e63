/*
 * Lists the processes of a remote computer in a grid and lets the user start a process by name or
 * kill one from the grid. Every service call goes through the client kept in session under
 * "wcfclient". It passes the computer name, the optional connect user and password from session
 * (empty when absent) and the "root" session value. Each action writes the service's reply to
 * lblResult and makes the label visible. Toolbar events from ucActions go to the shared export and
 * search helpers on SystemProperties, or to the hosting Computer_Properties page for the column
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;

using IADManager;
using CommonLib;

namespace WebClient
{
    public class UcProcesses : SystemProperties
    {
        protected System.Web.UI.WebControls.Label lblResult;

        protected System.Web.UI.WebControls.TextBox tbProcessName;

        protected System.Web.UI.WebControls.Button btnStart;

        protected System.Web.UI.WebControls.GridView gvProcs;

        protected System.Web.UI.WebControls.HiddenField hfLoaded;

        protected UcTableActions ucActions;

        public override void LoadProperties(string computerName)
        {
            ServiceClient wcfClient;
            
            String result;

            lblResult.Visible = false;

            wcfClient = (ServiceClient)Session["wcfclient"];
            result = String.Empty;

            // Session["root"] has no null fallback, so a missing value throws here, while the user
            // and password fall back to empty strings.
            gvProcs.DataSource = wcfClient.AdMgrInterface.GetNetworkMgtData(AvailableFeatures.Processes, computerName, (Session["connectuser"] ?? String.Empty).ToString(),
                Session["root"].ToString(), (Session["connectpwd"] ?? String.Empty).ToString(), out result);

            gvProcs.DataBind();

            lblResult.Visible = true;

            // A non-empty result from the service replaces the count message; for example, an
            // empty result with 12 bound rows gives "12 records found".
            lblResult.Text = String.IsNullOrEmpty(result) ? String.Format("{0} records found", gvProcs.Rows.Count) : result;
            // The inherited flag is set only after binding; an exception above leaves it
            // unchanged.
            LoadedOnce = true;
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        
        protected void ucActions_Export(string arg)
        {
            SystemProperties.ExportGrid(gvProcs, arg, this.Page, 1);
        }
        
        protected void ucActions_Print(string arg)
        {
            
        }
        
        protected void ucActions_Search(string arg)
        {
            SystemProperties.SearchGrid(gvProcs, arg);

            if (!String.IsNullOrEmpty(arg))
            {
                lblResult.Visible = true;
                // The term is HTML-encoded because the label text is rendered with bold markup
                // around it.
                lblResult.Text = String.Format("Results shown for the search '<b>{0}</b>'", HttpUtility.HtmlEncode(arg));
            }
        }
        
        protected void ucActions_ShowHideColumns(string arg)
        {
            ServiceClient wcfClient = (ServiceClient)Session["wcfclient"];
            (this.Page as Computer_Properties).ShowAddRemoveColumnsDialog(AvailableFeatures.Processes);
        }

        protected void ucActions_Refresh(string arg)
        {
            // Reloads using the query string's "name" parameter, the same computer key the start
            // and kill handlers send.
            this.LoadProperties(this.Request.QueryString["name"]);
        }

        public override void ObjectSelected(List<String> selectedGuids) { }

        protected void btnStart_Click(object sender, EventArgs e)
        {
            String result;
            ServiceClient wcfClient;

            wcfClient = (ServiceClient)Session["wcfclient"];

            lblResult.Text = wcfClient.AdMgrInterface.StartProcess(this.Request.QueryString["name"], (Session["connectuser"] ?? String.Empty).ToString(),
                Session["root"].ToString(), (Session["connectpwd"] ?? String.Empty).ToString(), tbProcessName.Text, out result);

            // The out result is appended after the returned message, so both show in the label
            // together.
            lblResult.Text += result;

            lblResult.Visible = true;
        }

        protected void btnKill_Click(object sender, EventArgs e)
        {
            String processKey = null;
            ServiceClient wcfClient;
            String result = null;

            // The process to kill comes from the clicked button's CommandArgument; a sender that
            // is not a Button makes this line throw.
            processKey = (sender as Button).CommandArgument;

            wcfClient = (ServiceClient)Session["wcfclient"];

            lblResult.Text = wcfClient.AdMgrInterface.KillProcess(this.Request.QueryString["name"], (Session["connectuser"] ?? String.Empty).ToString(),
                Session["root"].ToString(), (Session["connectpwd"] ?? String.Empty).ToString(), processKey, out result);

            // As with starting, the returned message and the out result are joined in one label.
            lblResult.Text += result;

            lblResult.Visible = true;
        }
    }
}
