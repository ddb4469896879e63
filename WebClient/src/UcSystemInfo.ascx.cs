/*
 * Loads five kinds of network-management data for one computer through the service client kept in
 * session and shows them in a tab container. LoadProperties calls GetNetworkMgtData once per
 * feature with the session's connection values. It turns each disk, share, session and environment
 * result into an HTML table string and copies the first system-info row into labels. Each call's
 * error text is HTML-encoded into its own label, which is visible only when that text is
 * non-empty. It then sets LoadedOnce and chooses the active tab from the "feature" query string.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CommonLib;
using IADManager;
using System.Data;
using System.Web.Configuration;
using AjaxControlToolkit;
using System.Net.Sockets;
using System.Net;

namespace WebClient
{
    public partial class UcSystemInfo : SystemProperties
    {
        public override void LoadProperties(string computerName)
        {
            // connectuser and connectpwd fall back to empty strings when absent, but root has no
            // fallback, so a missing root makes ToString throw before any data is fetched.
            ServiceClient wcfclient = (ServiceClient)Session["wcfclient"];

            // err is the out target of every call below and is overwritten each time, so each
            // result label shows only the error from the call just before it.
            string err = string.Empty;

            //diskpart and others
            DataTable dt = wcfclient.AdMgrInterface.GetNetworkMgtData(AvailableFeatures.DiskSpace,
                computerName, (Session["connectuser"] ?? string.Empty).ToString(),
                Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), out err);
            // A missing divDisk returns at once, skipping the share, session, environment and
            // system-info calls, LoadedOnce and tab selection. The other missing divs only skip
            // their own rendering.
            if (divDisk == null) return;
            divDisk.InnerHtml = GetHtmlTableFromDataTable(dt);
            lblDiskResult.Visible = !String.IsNullOrEmpty(err);
            lblDiskResult.Text = HttpUtility.HtmlEncode(err);
            //shares
            dt = wcfclient.AdMgrInterface.GetNetworkMgtData(AvailableFeatures.Share,
                computerName, (Session["connectuser"] ?? string.Empty).ToString(),
                Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), out err);
            if (divShare != null)
            {
                divShare.InnerHtml = GetHtmlTableFromDataTable(dt);
                lblShareResult.Visible = !String.IsNullOrEmpty(err);
                lblShareResult.Text = HttpUtility.HtmlEncode(err);
            }
            //sessons
            dt = wcfclient.AdMgrInterface.GetNetworkMgtData(AvailableFeatures.Sessions,
                computerName, (Session["connectuser"] ?? string.Empty).ToString(),
                Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), out err);
            //gather only if there is something
            if (divSession != null)
            {
                divSession.InnerHtml = GetHtmlTableFromDataTable(dt);
                lblSessionResult.Visible = !String.IsNullOrEmpty(err);
                lblSessionResult.Text = HttpUtility.HtmlEncode(err);
            }
            //envs
            dt = wcfclient.AdMgrInterface.GetNetworkMgtData(AvailableFeatures.Environment,
                computerName, (Session["connectuser"] ?? string.Empty).ToString(),
                Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), out err);
            if (divEnv != null)
            {
                divEnv.InnerHtml = GetHtmlTableFromDataTable(dt);
                lblEnvResult.Visible = !String.IsNullOrEmpty(err);
                lblEnvResult.Text = HttpUtility.HtmlEncode(err);
            }
            //main system data
            dt = wcfclient.AdMgrInterface.GetNetworkMgtData(AvailableFeatures.SystemInfo,
                computerName, (Session["connectuser"] ?? string.Empty).ToString(),
                Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), out err);
            // Only the first row is used, because the break ends the loop after it; with zero rows
            // the labels keep whatever text they had.
            foreach (DataRow row in dt.Rows)
            {
                lblRAM.Text = HttpUtility.HtmlEncode(row["TotalPhysicalMemory"].ToString());
                lblDomain.Text = HttpUtility.HtmlEncode(row["Domain"].ToString());
                lblManufacturer.Text = HttpUtility.HtmlEncode(row["Manufacturer"].ToString());
                lblSerialNo.Text = HttpUtility.HtmlEncode(row["SerialNumber"].ToString());
                lblCompName.Text = HttpUtility.HtmlEncode(row["SystemName"].ToString());
                lblArch.Text = HttpUtility.HtmlEncode(row["OSArchitecture"].ToString());
                lblProcessor.Text = HttpUtility.HtmlEncode(row["Name"].ToString());
                break;
            }
            lblSystemResult.Visible = !String.IsNullOrEmpty(err);
            lblSystemResult.Text = HttpUtility.HtmlEncode(err);
            //load once trick
            LoadedOnce = true;
            //get the feature
            AvailableFeatures feat = (AvailableFeatures)Enum.Parse(typeof(AvailableFeatures),
                Request.QueryString["feature"], true);
            // Enum.Parse ignores case here. A missing feature value throws ArgumentNullException
            // and an unknown name throws ArgumentException. The indices follow the panel order:
            // system, disk, shares, sessions, environment. Any other feature leaves the active tab
            // unchanged.
            switch (feat)
            {
                case AvailableFeatures.SystemInfo:
                    tcSystemInfo.ActiveTabIndex = 0;
                    break;
                case AvailableFeatures.DiskSpace:
                    tcSystemInfo.ActiveTabIndex = 1;
                    break;
                case AvailableFeatures.Share:
                    tcSystemInfo.ActiveTabIndex = 2;
                    break;
                case AvailableFeatures.Sessions:
                    tcSystemInfo.ActiveTabIndex = 3;
                    break;
                case AvailableFeatures.Environment:
                    tcSystemInfo.ActiveTabIndex = 4;
                    break;
            }
        }

        /// <summary>
        /// Builds the markup by string concatenation: one header row of column names, then one row
        /// per DataRow. Classes alternate from toggle, so rows one, two and three get gvalterrow,
        /// gvrow and gvalterrow. Names and cell values are HTML-encoded, and Convert.ToString
        /// renders DBNull cells as empty text. A table with no rows still yields the header row.
        /// </summary>
        private string GetHtmlTableFromDataTable(DataTable data)
        {
            string table = "<table class='gridview'><tr class='gvheader'>";
            foreach (DataColumn col in data.Columns)
                table += string.Format("<th>{0}</th>", HttpUtility.HtmlEncode(col.ColumnName));
            //close the tag
            table += "</tr>";
            int toggle = 0;
            foreach (DataRow row in data.Rows)
            {
                //tale section
                table += string.Format("<tr class='{0}'>", (toggle++ % 2 == 0 ? "gvalterrow" : "gvrow"));
                //get the columns
                object[] columns = row.ItemArray;
                //add every column
                for (int i = 0; i < columns.Length; i++)
                    table += string.Format("<td>{0}</td>", HttpUtility.HtmlEncode(Convert.ToString(columns[i])));
                //close the row
                table += "</tr>";
            }
            //finally, end the table section
            table += "</table>";
            return table;
        }

        /// <summary>
        /// Nothing is loaded on page load; data arrives only through LoadProperties.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) { }

        /// <summary>
        /// Selection changes are ignored by this control.
        /// </summary>
        public override void ObjectSelected(List<string> selectedGuids) { }
    }
}
