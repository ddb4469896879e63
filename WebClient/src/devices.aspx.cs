/*
 * User control that shows a computer's devices in a grid, filled from the service client's
 * network-management data for the Devices feature. The hosting page calls LoadProperties with a
 * computer name. The ucActions toolbar then raises export, refresh, search and column events,
 * which are handled here. Refresh reloads using the "name" query-string value, while search and
 * export work on the grid through inherited helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using GeneralLib;

namespace WebClient
{
    public class UcDevices : SystemProperties
    {
        protected Label lblResult;
        protected GridView gvDevices;
        protected HiddenField hfLoaded;
        protected UcTableActions ucActions;

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region LoadProperties
        public override void LoadProperties(string computerName)
        {
            IADManager.ServiceClient client;

            client = (IADManager.ServiceClient)Session["wcfclient"];

            string msg = string.Empty;

            // Missing connect credentials become empty strings, but Session["root"] must be set.
            // The service reports problems through msg rather than by throwing.
            gvDevices.DataSource = client.AdMgrInterface.GetNetworkMgtData(CommonLib.AvailableFeatures.Devices, computerName, (Session["connectuser"] ?? string.Empty).ToString(), Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), out msg);

            gvDevices.DataBind();
            // When msg is empty the row count is shown, so 12 bound rows display "12 records
            // found". Otherwise msg is shown unchanged.
            lblResult.Text = string.IsNullOrEmpty(msg) ? String.Format("{0} records found", gvDevices.Rows.Count) : msg;
            lblResult.Visible = true;
            // Set only after binding succeeds, so an exception from the service leaves the flag
            // unchanged.
            LoadedOnce = true;
        }
        #endregion

        #region ucActions_Export
        protected void ucActions_Export(string arg)
        {
            ExportGrid(gvDevices, arg, Page, 0);
        }
        #endregion

        #region ucActions_Print
        protected void ucActions_Print(string arg)
        {
        }
        #endregion

        #region ucActions_Refresh
        protected void ucActions_Refresh(string arg)
        {
            LoadProperties(Request.QueryString["name"]);
        }
        #endregion

        #region ucActions_Search
        protected void ucActions_Search(string arg)
        {
            SearchGrid(gvDevices, arg);

            if (!String.IsNullOrEmpty(arg))
            {
                lblResult.Visible = true;
                // The search text is HTML-encoded because it is placed inside markup with <b>
                // tags. An empty search hides the label instead.
                lblResult.Text = String.Format("Results shown for the search '<b>{0}</b>'", HttpUtility.HtmlEncode(arg));
            }
            else
            {
                lblResult.Visible = false;
                lblResult.Text = string.Empty;
            }
        }
        #endregion

        #region ucActions_ShowHideColumns
        protected void ucActions_ShowHideColumns(string arg)
        {
            IADManager.ServiceClient wcfClient = (IADManager.ServiceClient)Session["wcfclient"];
            (Page as Computer_Properties).ShowAddRemoveColumnsDialog(CommonLib.AvailableFeatures.Devices);
        }
        #endregion

        #region ObjectSelected
        public override void ObjectSelected(List<string> selectedGuids)
        {
        }
        #endregion
    }
}
