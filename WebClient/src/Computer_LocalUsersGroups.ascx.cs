/*
 * Shows one computer's user-rights data in a grid, fetched through a service client and connection
 * values kept in session. LoadProperties fetches the data, binds the grid and reports either a row
 * count or the service's error message. The table-action handlers reload the grid, export it,
 * filter it, or ask the hosting properties page to open the show/hide columns dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CommonLib;
using IADManager;
using WebClient;
using GeneralLib;

namespace WebClient
{
    public class UcUserRights : SystemProperties
    {
        protected Label lblResult;
        protected GridView gvProcs;
        protected HiddenField hfLoaded;
        protected UcTableActions ucActions;

        #region Events
        #region protected void Page_Load(object sender, EventArgs e)
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region public override void LoadProperties(string computerName)
        /// <summary>
        /// Session["wcfclient"] and Session["root"] must be set before this runs. A missing user or
        /// password falls back to an empty string, but a missing root throws.
        /// </summary>
        public override void LoadProperties(string computerName)
        {
            lblResult.Visible = false;

            string errorMessage = string.Empty;

            IADManager.ServiceClient wcf = (IADManager.ServiceClient)Session["wcfclient"];

            // The service returns the rows and reports any failure through the errorMessage out
            // parameter instead of throwing.
            gvProcs.DataSource = wcf.AdMgrInterface.GetNetworkMgtData(AvailableFeatures.UserRights, computerName, (Session["connectuser"] ?? string.Empty).ToString(), Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), out errorMessage);

            gvProcs.DataBind();

            lblResult.Visible = true;

            // The row count is read after DataBind, so it reflects the rows just bound. A
            // non-empty error message replaces the count.
            lblResult.Text = string.IsNullOrEmpty(errorMessage) ? string.Format("{0} records found", gvProcs.Rows.Count) : errorMessage;
            // This is set after every load, including one that returned an error.
            LoadedOnce = true;
        }
        #endregion

        #region protected void ucActions_Export(string arg)
        protected void ucActions_Export(string arg)
        {
            ExportGrid(gvProcs, arg, this.Page, 0);
        }
        #endregion

        protected void ucActions_Print(string arg)
        {
        }

        #region protected void ucActions_Refresh(string arg)
        protected void ucActions_Refresh(string arg)
        {
            // Reloads for the computer named by the "name" query string value.
            LoadProperties(Request.QueryString["name"]);
        }
        #endregion

        #region protected void ucActions_Search(string arg)
        protected void ucActions_Search(string arg)
        {
            SearchGrid(gvProcs, arg);

            // An empty search leaves the label's previous text in place.
            if (!string.IsNullOrEmpty(arg))
            {
                lblResult.Visible = true;

                // The term is HTML-encoded because the label text carries raw markup around it.
                lblResult.Text = string.Format("Results shown for the search '<b>{0}</b>'", HttpUtility.HtmlEncode(arg));
            }
        }
        #endregion

        protected void ucActions_ShowHideColumns(string arg)
        {
            IADManager.ServiceClient wcf = (IADManager.ServiceClient)Session["wcfclient"];

            // This assumes the control sits on a Computer_Properties page. On any other page the
            // cast yields null and the next call throws.
            Computer_Properties page = Page as Computer_Properties;
            page.ShowAddRemoveColumnsDialog(AvailableFeatures.UserRights);
        }

        public override void ObjectSelected(List<string> selectedGuids)
        {

        }
        #endregion
    }
}
