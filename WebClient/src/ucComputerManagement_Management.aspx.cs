/*
 * Lists the computers under an Active Directory scope in a grid, lets the user change the scope,
 * filter or export the grid, and opens a properties page for the first checked computer with a
 * chosen feature. It relies on three session entries: "root" as the top scope, "wcfclient" as the
 * service client that fetches the computers, and "features" holding licensed feature codes. The
 * grid is bound on the first request and rebound whenever a scope is picked in the scope selector.
 * Later postbacks work on the rows kept from the last binding.
 */
using IADManager;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CommonLib;
using GeneralLib.Export;
namespace WebClient
{
/// <summary>
///  Ucomputer_Management_Management. This is a managment form of Computer Management which has search function.
/// It used to monitor a computer status in the networks such as Processes,Service, Applications,Events,Device Status
/// User Rights, Memory Usage, Network Sessions, Local Groups, Share Folder, Diskspace,Environment, Event Log
/// in the system by an admin user remotly. 
/// </summary>
public class Computer_Management : BaseForm
{
    protected UpdatePanel UpdatePanel1;
    protected Label Label1;
    protected UpdatePanel UpdatePanel3;
    protected TextBox tbScope;
    protected Button btnBrowse;
    protected TextBox tbSearch;
    protected Button btnSearch;
    protected Button Button1;
    protected Panel DropPanel;
    protected LinkButton lnkCSV;
    protected LinkButton lnkPDF;
    protected LinkButton lnkExcel;
    protected LinkButton lnkHTML;
    protected AjaxControlToolkit.DropDownExtender DropDownExtender1;
    protected UpdatePanel UpdatePanel2;
    protected GridView gvRecords;
    protected UcScopeSelector ucScopeSelector;
    protected UpdateProgress UpdateProgress1;
    protected HtmlGenericControl divActions;
    protected Label Label2;
    protected Label Label3;
    protected HtmlGenericControl ulManage;
    protected HtmlGenericControl Properties;
    protected LinkButton lnkProp;
    protected HtmlGenericControl Services;
    protected LinkButton lnkServices;
    protected HtmlGenericControl Programs;
    protected LinkButton lnkPrograms;
    protected HtmlGenericControl Processes;
    protected LinkButton lnkProcesses;
    protected HtmlGenericControl Devices;
    protected LinkButton lnkDevices;
    protected HtmlGenericControl UserRights;
    protected LinkButton lnkUserRights;
    protected HtmlGenericControl DiskSpace;
    protected LinkButton lnlDisk;
    protected HtmlGenericControl Sessions;
    protected LinkButton lnkSessions;
    protected HtmlGenericControl Share;
    protected LinkButton lnkShare;
    protected HtmlGenericControl Environment;
    protected LinkButton lnkEnvironment;
    protected HtmlGenericControl SystemInfo;
    protected LinkButton lnkSysInfo;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a root scope in session the page loads empty; there is no redirect and no
        // message.
        if (Session["root"] == null)
            return;
        // Binding only on the first request keeps checkbox states and the search filter across
        // postbacks, because the grid is rebuilt from view state instead of being fetched again.
        if (IsPostBack == false)
        {
            ServiceClient client = (ServiceClient)Session["wcfclient"];
            tbScope.Text = Session["root"].ToString();
            // On first load the root is used both as the scope to search and as the root argument.
            DataTable dt = client.AdMgrInterface.GetAllComputerFromScope(Session["root"].ToString(), Session["root"].ToString());
            gvRecords.DataSource = dt;
            gvRecords.DataBind();
        }
    }

    protected void gvRecords_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows get the handler, so header and footer clicks do nothing.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // hook up the events for the row
            e.Row.Attributes.Add("onclick", "selectRow(this)");
        }
    }

    protected void lnkExport_Click(object sender, EventArgs e)
    {
        // The link's CommandArgument is matched to a FileType name ignoring case. Text that
        // matches no name makes Enum.Parse throw.
        GeneralLib.Export.FileType type = (GeneralLib.Export.FileType)Enum.Parse(typeof(GeneralLib.Export.FileType), (sender as LinkButton).CommandArgument, true);
        SystemProperties.ExportGrid(gvRecords, type.ToString(), this, 1);
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // The button's caption is the toggle state and is kept in view state. After a search it
        // reads "Clear", and the next click resets the filter with an empty string.
        if (this.btnSearch.Text == "Search")
        {
            SystemProperties.SearchGrid(gvRecords, this.tbSearch.Text);
            this.btnSearch.Text = "Clear";
        }
        else
        {
            this.btnSearch.Text = "Search";
            this.tbSearch.Text = string.Empty;
            SystemProperties.SearchGrid(gvRecords, "");
        }
    }
    protected void lnkProp_Click(object sender, EventArgs e)
    {
        AvailableFeatures feature;
        // Each feature link passes its own AvailableFeatures name in CommandArgument, matched
        // ignoring case.
        feature = (AvailableFeatures)Enum.Parse(typeof(AvailableFeatures),
            (sender as LinkButton).CommandArgument, true);
        string computerName = string.Empty;
        // Only the first checked row is used. Later checked rows are ignored, and the computer
        // name is read from the second cell.
        foreach (GridViewRow gvr in gvRecords.Rows)
        {
            CheckBox cb = (CheckBox)gvr.FindControl("cbSelect");
            if (cb != null)
            {
                if (cb.Checked)
                {
                    computerName = gvr.Cells[1].Text;
                    break;
                }
            }
        }
        // With no row checked the click does nothing and the page stays as it is.
        if (string.IsNullOrEmpty(computerName))
            return;
        // The feature is written as its enum name, so the target page receives the same name the
        // link supplied.
        Response.Redirect(string.Format("Computer-Properties.aspx?name={0}&feature={1}", computerName, feature));
    }
    #region event handlers

    protected void ucScopeSelector_Uc_Click(object sender, EventArgs e)
    {
        ServiceClient client = (ServiceClient)Session["wcfclient"];
        // The selected scope is written into tbScope and passed on as the search scope by the same
        // expression, while the session root stays the second argument.
        DataTable dt = client.AdMgrInterface.
            GetAllComputerFromScope(tbScope.Text = ucScopeSelector.SelectedScope, 
                Session["root"].ToString());
        gvRecords.DataSource = dt;
        gvRecords.DataBind();
    }

    protected void btnBrowse_Click(object sender, EventArgs e)
    {
        // The selector opens at the session root, so scopes above it are not offered.
        ucScopeSelector.Show(Session["root"].ToString());
    }
    #endregion

    #region Control Management based on license

    /// <summary>
    /// Hides every feature control named after an AvailableFeatures value when a ComputerMgmt entry
    /// exists, then shows only the IDs decoded from that entry's code. If the license is invalid,
    /// it disables the action area and every feature control.
    /// </summary>
    private void CheckLicense()
    {
        Dictionary<ScheduleFeature, int> dict = (Dictionary<ScheduleFeature, int>)Session["features"];
        // A missing dictionary also skips the invalid-license check below, so nothing is hidden or
        // disabled.
        if (dict == null)
            return;
        foreach (var fields in dict)
        {
            if (fields.Key == ScheduleFeature.ComputerMgmt)
            {
                //hide all
                foreach (AvailableFeatures item in Enum.GetValues(typeof(AvailableFeatures)))
                {
                    Control c = ulManage.FindControl(item.ToString());
                    if (c != null)
                        c.Visible = false;
                }
                // The action area stays hidden after this, because the loop below only shows
                // controls inside ulManage.
                divActions.Visible = false;
                //show only allowed
                foreach (var controlID in
                    ConstString.GetFeaturesFromCode(fields.Value))
                {
                    Control c = ulManage.FindControl(controlID);
                    if (c != null)
                        c.Visible = true;
                }
            }
        }
        if (IsLicenseInValid())
        {
            divActions.Disabled = true;
            foreach (AvailableFeatures item in Enum.GetValues(typeof(AvailableFeatures)))
            {
                Control c = ulManage.FindControl(item.ToString());
                if (c != null)
                    ((HtmlGenericControl)c).Disabled = true;
            }
        }
    }
    #endregion
}
}
