using System;
using System.Data;
using System.Web.UI.WebControls;
using CommonLib;
using IADManager;

namespace WebClient
{
    /// <summary>
    /// This Web form is to do bulk actions on AD objects. 
    /// Validate the license status, if license expired, disable the action button
    /// Get the action type from URL
    /// Bind objects selected from "ucAddObjSel" to the grid
    /// Perform the selected action on the objects when "btnAction_Click" event is fired
    /// Reload the page when "btnBack_Click" event is fired
    /// </summary>
    public class AD_Object_Actions : BaseForm
    {
        protected System.Web.UI.HtmlControls.HtmlLink refStyleLink;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Panel pnlMain;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected System.Web.UI.WebControls.Label lblTitle;
        protected System.Web.UI.HtmlControls.HtmlTable tabActions;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.HtmlControls.HtmlTableRow rowSelect;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.DropDownList ddlActions;
        protected System.Web.UI.HtmlControls.HtmlTableRow rowMove;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox tbScopeDest;
        protected System.Web.UI.WebControls.Button btnBrowseDestScope;
        protected System.Web.UI.HtmlControls.HtmlTableRow rowJoin;
        protected System.Web.UI.WebControls.Label lblSelectGroup;
        protected System.Web.UI.WebControls.TextBox tbGroup;
        protected System.Web.UI.WebControls.Button btnbrowseGroup;
        protected System.Web.UI.HtmlControls.HtmlTableRow rowObjs;
        protected System.Web.UI.WebControls.Label lblObjsDesc;
        protected System.Web.UI.WebControls.Button btnAddObjs;
        protected System.Web.UI.WebControls.GridView gvComputers;
        protected System.Web.UI.WebControls.Button btnAction;
        protected System.Web.UI.WebControls.Button btnBack;
        protected UcObjectSelector ucAddObjSel;
        protected UcObjectSelector ucObjSelector;
        protected UcScopeSelector ucScopeSelector;

        protected void Page_Load(object sender, EventArgs e)
        {
            CommonLib.ADAction actionType;

            // Hidden on every request so an error from an earlier postback does not linger;
            // btnAction_Click shows it again when needed.
            lblError.Visible = false;

            //Set style sheets
            refStyleLink.Href = String.Format(refStyleLink.Href, Session["theme"]);

            if (!IsPostBack)
            {
                string strAction = Request.QueryString["f"];

                // A missing or unrecognised "f" value falls back to JoinGroup rather than failing,
                // so the page always opens on some action. The match ignores case, so
                // "movegroup"-style spellings of a name resolve as well.
                if (!System.Enum.TryParse<ADAction>(strAction, true, out actionType))
                    actionType = ADAction.Join;

                // FindByValue returns null when the dropdown has no item whose value equals the
                // enum name, so every ADAction that can reach here needs a matching item or this
                // line throws.
                ddlActions.Items.FindByValue(actionType.ToString()).Selected = true;
                Initialize(actionType);

                //license expired
                CheckLicense();
            }
        }

        /// <summary>
        /// Disable the action button if license is expired
        /// </summary>
        private void CheckLicense()
        {
            bool isLicenseInValid = IsLicenseInValid();
            // Checked only on first load; the disabled state then persists through view state on
            // postbacks.
            btnAction.Enabled = !isLicenseInValid;
        }

        /// <summary>
        /// Navigate back to bulk action page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL, query string included, starts a fresh GET, so the page
            // rebuilds with the same action and an empty grid.
            Response.Redirect(Request.Url.ToString());
        }

        /// <summary>
        /// Enable controls with respect to the action type
        /// </summary>
        /// <param name="actionType"></param>
        private void Initialize(CommonLib.ADAction actionType)
        {
            // Both input rows are hidden first so switching actions never leaves the other
            // action's row showing.
            rowJoin.Visible = false;
            rowMove.Visible = false;

            if(actionType == ADAction.Enable)                            //For enable account
            {
                btnAction.Text = "Enable account(s)";
                lblTitle.Text = "Enable Account(s)";
            }
            else if (actionType == ADAction.Disable)                     //For disable account
            {
                btnAction.Text = "Disable account(s)";
                lblTitle.Text = "Disable Account(s)";
            }
            else if (actionType == ADAction.Move)                         //For move account
            {
                rowMove.Visible = true;
                lblTitle.Text = "Move Account(s)";
                btnAction.Text = "Move account(s)";
            }
            else if (actionType == ADAction.Join)                          //For join group
            {
                rowJoin.Visible = true;
                lblTitle.Text = "Join Group";
                btnAction.Text = "Add to group";
            }
            else if (actionType == ADAction.Unjoin)                        //For unjoin group
            {
                rowJoin.Visible = true;
                lblTitle.Text = "Unjoin Group";
                btnAction.Text = "Remove from group";
            }
        }

        /// <summary>
        /// Bind selected scope to "tbScopeDest" textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ucScopeSelector_Uc_Click(object sender, EventArgs e)
        {
            tbScopeDest.Text = ucScopeSelector.SelectedScope;
        }

        /// <summary>
        /// Add multi selected AD objects to the objects already listed in the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ucAddObjSel_Uc_Click(object sender, EventArgs e)
        {
            IADManager.ServiceClient wcfClient = (IADManager.ServiceClient)Session["wcfclient"];
            //Get the objects already listed in the grid
            DataTable objDetailsTable = GetSourceFromGrid();

            //Fetch selected AD objects from object selector control
            foreach (string objDn in wcfClient.AdMgrInterface.GetDistNamesFromGuids(ucAddObjSel.GetSelectedObjects(), Session["root"].ToString()))
            {
                objDetailsTable.Rows.Add(objDn, string.Empty);
            }

            //Bind object details to grid
            gvComputers.DataSource = objDetailsTable;
            gvComputers.DataBind();
        }

        /// <summary>
        /// Perform the actions with respect to action type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAction_Click(object sender, EventArgs e)
        {
            IADManager.ServiceClient wcfClient;
            DataTable objTable;
            string selectedObjErr = String.Empty;
            string actionValue;
            CommonLib.ADAction selectedAction;

            //Show error label
            lblError.Visible = true;
            wcfClient = (IADManager.ServiceClient)Session["wcfclient"];

            //Get source from grid
            objTable = GetSourceFromGrid();

            // Parsed from the dropdown each time rather than from the query string, because the
            // operator may have switched actions after the page first loaded. The same JoinGroup
            // fallback applies as on first load.
            if(!System.Enum.TryParse<ADAction>(ddlActions.SelectedValue, true, out selectedAction))
                selectedAction = ADAction.Join;
            actionValue = String.Empty;

            //Get the value needed by the action
            switch(selectedAction)
            {
                case ADAction.Join:
                case ADAction.Unjoin:
                    actionValue = tbGroup.Text;
                    // Enable and disable need no extra value, so for them actionValue stays empty
                    // and selectedObjErr stays empty, letting the run go ahead.
                    selectedObjErr = string.IsNullOrEmpty(actionValue) ? "Please select the group." : string.Empty;
                    break;
                case ADAction.Move:
                    actionValue = tbScopeDest.Text;
                    selectedObjErr = string.IsNullOrEmpty(actionValue) ? "Please select the destination scope to move." : string.Empty;
                    break;
            }

            //Validate the action value and the selected objects
            if(string.IsNullOrEmpty(selectedObjErr))
            {
                if(objTable.Rows.Count > 0)
                {
                    // The service gets the table and sends back a table of the same shape, with
                    // "result" filled in per account; the grid is then bound to that returned
                    // table, not to the one sent.
                    objTable = wcfClient.AdMgrInterface.DoActions(selectedAction, objTable, actionValue, ObjectType.User, Session["root"].ToString());

                    //Toggle the grid columns' visibility
                    gvComputers.Columns[2].Visible = true;
                    gvComputers.Columns[0].Visible = false;

                    //Bind results to grid
                    gvComputers.DataSource = objTable;
                    gvComputers.DataBind();

                    //Change header text "Selected objects" as "Result"
                    lblObjsDesc.Text = "Result";

                    //Hide the input rows
                    rowJoin.Visible = false;
                    rowMove.Visible = false;
                    rowSelect.Visible = false;

                    //Toggle button visibility
                    btnAction.Visible = false;
                    btnBack.Visible = true;
                    lblError.Visible = false;
                    btnAddObjs.Visible = false;
                }
                else
                {
                    // Reached only when the action value passed but the grid is empty, so the
                    // group or scope check is reported first when both are missing.
                    selectedObjErr = "Please select the computers to perform the action.";
                }
            }

            //Error message
            lblError.Text = selectedObjErr;
        }

        /// <summary>
        /// Get source from grid
        /// </summary>
        /// <returns></returns>
        private DataTable GetSourceFromGrid()
        {
            //Create columns for grid
            DataTable data = new DataTable("data_action");

            data.Columns.Add("dn");
            data.Columns.Add("result");

            foreach (GridViewRow row in gvComputers.Rows)
            {
                // Column 1 holds the distinguished name; the result text is reset to empty so
                // every pass starts with no prior outcome. Cell text is read as rendered, so a
                // name the grid cell encodes comes back in that encoded form.
                data.Rows.Add(row.Cells[1].Text, string.Empty);
            }
            return data;
        }

        #region Selector Controls
        /// <summary>
        /// Show single scope selector to select scope
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnBrowseDestScope_Click(object sender, EventArgs e)
        {
            ucScopeSelector.Show(Session["root"].ToString());
        }

        /// <summary>
        /// Show single selector to select group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnbrowseGroup_Click(object sender, EventArgs e)
        {
            ucObjSelector.Show(false, ObjectType.Group, Session["root"].ToString());
        }

        /// <summary>
        /// Show multi selector to select objects
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAddObjs_Click(object sender, EventArgs e)
        {
            //Show multi selector with object type as user
            ucAddObjSel.Show(true, ObjectType.User, Session["root"].ToString());
        }

        /// <summary>
        /// Bind selected objects to join group textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ucObjSelector_Uc_Click(object sender, EventArgs e)
        {
            IADManager.ServiceClient wcfClient = (IADManager.ServiceClient)Session["wcfclient"];
            string[] seletedObjDns = wcfClient.AdMgrInterface.GetDistNamesFromGuids(ucObjSelector.GetSelectedObjects(), Session["root"].ToString()).ToArray();
            // The selector is opened in single-select mode, but any several names returned would
            // still be joined with commas into one value.
            tbGroup.Text = String.Join(",", seletedObjDns);
        }
        #endregion

        /// <summary>
        /// Change AD action on drop down selected index change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlActions_SelectedIndexChanged(object sender, EventArgs e)
        {
            CommonLib.ADAction selectedAction;
            if(!System.Enum.TryParse<ADAction>(ddlActions.SelectedValue, true, out selectedAction))
            {
                selectedAction = ADAction.Join;
            }

            //Initialize the selected action
            Initialize(selectedAction);
        }
    }
}
