/*
 * Lists the programs installed on one computer in a grid, using the web service client kept in
 * session. It also answers the table action bar's export, search, refresh and column events, and
 * refresh reloads the grid for the computer named in the query string.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;

namespace WebClient
{
    public class UcInstalled_Programs : SystemProperties
    {
        protected Label lblResult;
        protected GridView gvPgms;
        protected HiddenField hfLoaded;
        protected UcTableActions ucActions;

        public override void LoadProperties(string computerName)
        {
            IADManager.ServiceClient wcfClient = (IADManager.ServiceClient)Session["wcfclient"];
            string extraRetInfo = string.Empty;
            
            // A missing connect user or password becomes an empty string, but the root entry must
            // be in session, since ToString is called on it directly.
            gvPgms.DataSource = wcfClient.AdMgrInterface.GetNetworkMgtData(CommonLib.AvailableFeatures.Programs, computerName, ((string)Session["connectuser"] ?? string.Empty).ToString(), Session["root"].ToString(), ((string)Session["connectpwd"] ?? string.Empty).ToString(), out extraRetInfo);
            gvPgms.DataBind();
            lblResult.Visible = true;
            // A non-empty extra message from the service replaces the count; otherwise, for
            // example, 12 bound rows show "12 records found".
            lblResult.Text = string.IsNullOrEmpty(extraRetInfo) ? string.Format("{0} records found", gvPgms.Rows.Count) : extraRetInfo;
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void ucActions_Export(string arg)
        {
            ExportGrid(gvPgms, arg, this.Page, 0);
        }

        protected void ucActions_Print(string arg)
        {
        }

        protected void ucActions_Search(string arg)
        {
            SearchGrid(gvPgms, arg);

            // An empty term stops here, leaving the label unchanged.
            if (string.IsNullOrEmpty(arg))
                return;

            lblResult.Visible = true;
            // The term is HTML-encoded because the label shows it inside bold markup.
            lblResult.Text = string.Format("Results shown for the search '<b>{0}</b>'", HttpUtility.HtmlEncode(arg));
        }

        protected void ucActions_ShowHideColumns(string arg)
        {
            IADManager.ServiceClient wcfClient = (IADManager.ServiceClient)Session["wcfclient"];
            ((Computer_Properties)this.Page).ShowAddRemoveColumnsDialog(CommonLib.AvailableFeatures.Programs);
        }

        protected void ucActions_Refresh(string arg)
        {
            LoadProperties(Request.QueryString["name"]);
        }

        public override void ObjectSelected(System.Collections.Generic.List<string> selectedGuids)
        {
        }
    }
}
