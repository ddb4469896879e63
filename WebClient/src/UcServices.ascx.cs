/*
 * Lists the Windows services of a remote computer in a grid, fetched through the session's service
 * client with the same session-held connection values as the processes view. Toolbar events from
 * ucActions refresh the grid, export it, search it or open the host page's column dialog. A link
 * for each service opens a service properties page in a modal through client script.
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
    public class UcServices : SystemProperties
    {
        protected System.Web.UI.WebControls.Label lblResult;

        protected System.Web.UI.WebControls.GridView gvServices;

        protected System.Web.UI.WebControls.HiddenField hfLoaded;

        protected UcTableActions ucActions;

        public override void LoadProperties(string computerName)
        {
            ServiceClient wcfClient = null;
            String result = null;

            wcfClient = (ServiceClient)Session["wcfclient"];
            result = String.Empty;

            // As in the processes view, a missing Session["root"] throws, while the user and
            // password default to empty.
            gvServices.DataSource = wcfClient.AdMgrInterface.GetNetworkMgtData(AvailableFeatures.Services, computerName, (Session["connectuser"] ?? String.Empty).ToString(),
                Session["root"].ToString(), (Session["connectpwd"] ?? String.Empty).ToString(), out result);

            gvServices.DataBind();

            lblResult.Visible = true;
            // A returned service message replaces the record count; unlike the processes view, the
            // label is not hidden before the call.
            lblResult.Text = String.IsNullOrEmpty(result) ? String.Format("{0} records found", gvServices.Rows.Count) : result;
            LoadedOnce = true;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected void ucActions_Refresh(string arg)
        {
            this.LoadProperties(this.Request.QueryString["name"]);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected void lnkProp_Click(object sender, EventArgs e)
        {
            // Both query values are URL-encoded first, then the whole URL is
            // JavaScript-string-encoded so a quote in a service name cannot end the fnOpenModal
            // string argument; the fixed key means one such script per response.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "openserviceproperties", string.Format("fnOpenModal('{0}');", 
                HttpUtility.JavaScriptStringEncode(string.Format("Windows-Service-Properties.aspx?service={0}&name={1}",
                HttpUtility.UrlEncode((sender as LinkButton).CommandArgument), HttpUtility.UrlEncode(this.Request.QueryString["name"])))), true);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected void ucActions_Export(string arg)
        {
            SystemProperties.ExportGrid(gvServices, arg, this.Page, 1);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected void ucActions_Print(string arg)
        {
            
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected void ucActions_Search(string arg)
        {
            // Searching only filters the bound grid; the label changes only when the search term
            // is non-empty.
            SystemProperties.SearchGrid(gvServices, arg);

            if (!String.IsNullOrEmpty(arg))
            {
                lblResult.Visible = true;
                lblResult.Text = String.Format("Results shown for the search '<b>{0}</b>'", HttpUtility.HtmlEncode(arg));
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected void ucActions_ShowHideColumns(string arg)
        {
            ServiceClient wcfClient = (ServiceClient)Session["wcfclient"];

            (this.Page as Computer_Properties).ShowAddRemoveColumnsDialog(AvailableFeatures.Services);
        }

        public override void ObjectSelected(List<String> selectedGuids) { }
    }
}
