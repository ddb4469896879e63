/*
 * Lets an administrator list, add, edit, delete and status-check the scope entries kept in
 * CommonSettings.xml, which each handler reads through the ServiceClient stored in session and,
 * after any change, writes back whole. LoadScopes turns the settings into a DataTable whose Admins
 * column holds a ready-made HTML table for the grid. Adding and editing share one modal popup.
 * btnAdd_Click or imgEdit_Click puts "add" or the original scope key into hfAction, and
 * btnOK_Click reads it to decide between inserting and updating. The domain controller buttons
 * change the popup's list box on postback and put the typed password back into its box.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using AjaxControlToolkit;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using CommonLib;
using IADManager;

namespace WebClient
{
	public partial class Manages_Scopes : BaseForm
	{
        /// <summary>
        /// Hides the base Master with a typed cast so the page can mark its menu entry; the cast
        /// throws if the page runs under a different master type.
        /// </summary>
        public new ConfigMaster Master
        {
            get { return (ConfigMaster)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            lblResult.Visible = false;
            // A password box is rendered empty; only the popup's own postbacks (its domain controller
            // buttons) put the typed password back, so the popup keeps it until OK.
            tbPassword.Attributes.Remove("value");

            // Binds the grid on first load and on the postback whose event argument is
            // "ModalDialogPostBack". Other postbacks keep the grid from view state, so the
            // handlers that change settings call LoadScopes themselves.
            if (!Page.IsPostBack || string.Equals("ModalDialogPostBack", Request.Params[postEventArgumentID]))
            {
                Master.SelectedPage = AdminFeatures.ManageScopes;
                LoadScopes();
            }
        }

        /// <summary>
        /// Rebuilds the grid from a fresh read of the settings, one row per scope, in the
        /// dictionary's enumeration order.
        /// </summary>
        void LoadScopes()
        {
            ServiceClient client = (ServiceClient)Session["wcfclient"];
            CommonSettings settings = CommonSettings.ConvertXmlToClass(client.AdMgrInterface.LoadSettings("CommonSettings.xml"));

            DataTable data = new DataTable();
            data.Columns.Add("Domain");
            data.Columns.Add("Scope");
            data.Columns.Add("User");
            data.Columns.Add("DC");
            data.Columns.Add("Admins");

            foreach (var scope in settings.Scopes)
            {
                // The Admins cell is raw HTML with one row per managed admin. Every value placed
                // in it is HTML-encoded below, so only this fixed markup goes out unescaped.
                string html = "<table cellspacing='0' class='sche-in-tab'>" +
                    "<tr>" +
                    "<th>Admin</th>" +
                    "<th>Features</th>" +
                    "<th>Admin Features</th>" +
                    "</tr>";
                foreach (FeatureManagementInfo fmi in scope.Value.ManagedAdmins.featuresmanagementlist)
                {
                    string normalFeatures = string.Empty;
                    string adminFeatures = string.Empty;
                    // Only AdminMgmt and ComputerMgmt entries are shown, and any other feature key
                    // is skipped. Their integer codes become name lists through ConstString.
                    foreach (KeyValuePair<ScheduleFeature, int> kv in fmi.ManagedFeatures)
                    {
                        if (kv.Key == ScheduleFeature.AdminMgmt)
                        {
                            adminFeatures += string.Join(", ", ConstString.GetAdminFeaturesFromCode(kv.Value).ToArray());
                            continue;
                        }

                        if (kv.Key == ScheduleFeature.ComputerMgmt)
                        {
                            normalFeatures += string.Join(", ", ConstString.GetFeaturesFromCode(kv.Value).ToArray());
                        }
                    }

                    html += string.Format("<tr>" +
                    "<td>{0}</td>" +
                    "<td>{1}</td>" +
                    "<td>{2}</td>" +
                    "</tr>",
                        HttpUtility.HtmlEncode(client.AdMgrInterface.GetNameFromGuid(fmi.UserGUID, scope.Value.Scope)),
                        HttpUtility.HtmlEncode(normalFeatures), HttpUtility.HtmlEncode(adminFeatures));
                }
                html += "</table>";

                DataRow row = data.Rows.Add(scope.Value.DomainName,
                    scope.Value.Scope,
                    scope.Value.Username,
                    string.Join(", ", scope.Value.DomainControllers.ToArray()),
                    html);
            }

            gvScopes.DataSource = data;
            gvScopes.DataBind();
        }

        protected void lnkAdmins_Click(object sender, EventArgs e)
        {
            ServiceClient client = (ServiceClient)Session["wcfclient"];
            CommonSettings settings = CommonSettings.ConvertXmlToClass(client.AdMgrInterface.LoadSettings("CommonSettings.xml"));

            string scope = (sender as LinkButton).CommandArgument;
            settings.Scopes.ContainsKey(scope);
        }

        /// <summary>
        /// Clears the popup for a new entry. The password box is editable and the change-password
        /// checkbox is hidden, since there is no stored password to keep.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            tbDomain.Text = string.Empty;
            tbScope.Text = string.Empty;
            tbUsername.Text = string.Empty;

            tbPassword.Enabled = true;
            cbEditPwd.Visible = false;

            tbDC.Text = string.Empty;
            lbDCs.Items.Clear();

            hfAction.Value = "add";
            mpeAddEdit.Show();
        }

        /// <summary>
        /// Reloads the settings, applies the popup's contents to them, saves the whole file and
        /// rebinds the grid.
        /// </summary>
        protected void btnOK_Click(object sender, EventArgs e)
        {
            lblResult.Visible = true;

            ServiceClient client = (ServiceClient)Session["wcfclient"];
            CommonSettings settings = CommonSettings.ConvertXmlToClass(client.AdMgrInterface.LoadSettings("CommonSettings.xml"));

            if (hfAction.Value.Equals("add"))
            {
                // add
                ScopeManagement scopeMgmt = GetScopeMgmt();
                // Dictionary.Add throws ArgumentException when the scope name is already a key,
                // and in that case nothing is saved.
                settings.Scopes.Add(scopeMgmt.Scope, scopeMgmt);
                lblResult.Text = string.Format("Scope '{0}' added successfully.", HttpUtility.HtmlEncode(scopeMgmt.Scope));
            }
            else if (settings.Scopes.ContainsKey(hfAction.Value))
            {
                // update
                settings.Scopes[hfAction.Value].Scope = tbScope.Text;
                // The password is overwritten only when cbEditPwd is ticked, because on edit the
                // box starts disabled and empty.
                if (cbEditPwd.Checked)
                {
                    settings.Scopes[hfAction.Value].Password = tbPassword.Text;
                }

                settings.Scopes[hfAction.Value].DomainName = tbDomain.Text;
                settings.Scopes[hfAction.Value].Username = tbUsername.Text;
                // Replaces the controller list in list-box order, so moves made with the up and
                // down buttons are stored.
                settings.Scopes[hfAction.Value].DomainControllers.Clear();
                foreach (ListItem item in lbDCs.Items)
                {
                    settings.Scopes[hfAction.Value].DomainControllers.Add(item.Text);
                }
                lblResult.Text = string.Format("Scope '{0}' updated successfully.", HttpUtility.HtmlEncode(hfAction.Value));
                // The dictionary is keyed by scope name, so a renamed entry is moved to its new
                // key. For example, editing "A" into "B" removes key "A" and adds "B". The message
                // above still names the old key.
                if (!tbScope.Text.Equals(hfAction.Value))
                {
                    ScopeManagement edited = settings.Scopes[hfAction.Value];
                    settings.Scopes.Remove(hfAction.Value);
                    settings.Scopes.Add(edited.Scope, edited);
                }
            }
            else
            {
                // Reached when hfAction holds a key that is no longer in the settings; the form's
                // contents are then inserted as a new entry.
                ScopeManagement scopeMgmt = GetScopeMgmt();
                settings.Scopes.Add(scopeMgmt.Scope, scopeMgmt);
                lblResult.Text = string.Format("Scope '{0}' updated successfully.", HttpUtility.HtmlEncode(scopeMgmt.Scope));
            }

            client.AdMgrInterface.SaveSettings(settings.ConvertClassObjToXml(), "CommonSettings.xml");
            LoadScopes();
        }

        /// <summary>
        /// Asks the service to test this row's scope and writes the outcome into the lblStatus of
        /// the same GridViewRow, found through the button's naming container. The service message
        /// is encoded before display.
        /// </summary>
        protected void btnStatus_Click(object sender, EventArgs e)
        {
            string scope = (sender as Button).CommandArgument;
            Label lblStatus = (Label)((sender as Button).NamingContainer as GridViewRow).FindControl("lblStatus");
            ServiceClient client = (ServiceClient)Session["wcfclient"];

            string message;
            if (!client.AdMgrInterface.CheckScopeStatus(scope, out message))
            {
                lblStatus.Text = HttpUtility.HtmlEncode(message);
            }
            else
            {
                lblStatus.Text = "Success";
            }
        }

        /// <summary>
        /// Fills the popup from the stored entry and keeps its original key in hfAction, which
        /// btnOK_Click uses to find and possibly rename it.
        /// </summary>
        protected void imgEdit_Click(object sender, ImageClickEventArgs e)
        {
            string scope = (sender as ImageButton).CommandArgument;

            ServiceClient client = (ServiceClient)Session["wcfclient"];
            CommonSettings settings = CommonSettings.ConvertXmlToClass(client.AdMgrInterface.LoadSettings("CommonSettings.xml"));
            if (settings.Scopes.ContainsKey(scope))
            {
                // update
                tbDomain.Text = settings.Scopes[scope].DomainName;
                tbScope.Text = settings.Scopes[scope].Scope;
                tbUsername.Text = settings.Scopes[scope].Username;
                hfAction.Value = scope;
                lbDCs.Items.Clear();
                foreach (string name in settings.Scopes[scope].DomainControllers)
                {
                    // Empty controller names are left out of the list box.
                    if (!string.IsNullOrEmpty(name))
                    {
                        lbDCs.Items.Add(name);
                    }
                }

                // The password is not shown. The disabled box and unticked checkbox mean that an
                // edit made without ticking keeps the stored password.
                tbPassword.Enabled = false;
                cbEditPwd.Visible = true;
                cbEditPwd.Checked = false;
            }
            else
            {
                // If the scope is gone, the grid is refreshed and the popup stays closed.
                LoadScopes();
                return;
            }

            tbDC.Text = string.Empty;
            mpeAddEdit.Show();
        }

        /// <summary>
        /// Removes the entry and saves. An unknown key is ignored without a message.
        /// </summary>
        protected void imgDelete_Click(object sender, ImageClickEventArgs e)
        {
            string scope = (sender as ImageButton).CommandArgument;

            ServiceClient client = (ServiceClient)Session["wcfclient"];
            CommonSettings settings = CommonSettings.ConvertXmlToClass(client.AdMgrInterface.LoadSettings("CommonSettings.xml"));
            if (settings.Scopes.ContainsKey(scope))
            {
                // delete
                settings.Scopes.Remove(scope);
                client.AdMgrInterface.SaveSettings(settings.ConvertClassObjToXml(), "CommonSettings.xml");
                LoadScopes();
                lblResult.Visible = true;
                lblResult.Text = string.Format("Scope '{0}' removed successfully.", HttpUtility.HtmlEncode(scope));
            }
        }

        /// <summary>
        /// Builds a new entry from the popup fields with an empty ManagedAdmins, so a new scope
        /// starts with no admins. Its controllers follow list-box order.
        /// </summary>
        ScopeManagement GetScopeMgmt()
        {
            ScopeManagement scopeMgmt = new ScopeManagement();
            scopeMgmt.DomainControllers = new List<string>();
            scopeMgmt.ManagedAdmins = new FeatureManagement();
            scopeMgmt.Scope = tbScope.Text;
            scopeMgmt.Password = tbPassword.Text;
            scopeMgmt.Username = tbUsername.Text;
            scopeMgmt.DomainName = tbDomain.Text;
            foreach (ListItem item in lbDCs.Items)
            {
                scopeMgmt.DomainControllers.Add(item.Text);
            }
            return scopeMgmt;
        }

        protected void btnAddDC_Click(object sender, EventArgs e)
        {
            tbPassword.Attributes["value"] = tbPassword.Text;
            if (!string.IsNullOrEmpty(tbDC.Text))
            {
                lbDCs.Items.Add(tbDC.Text);
            }
            tbDC.Text = string.Empty;
        }

        /// <summary>
        /// Moves the selected controller up one place by removing it and inserting it at the
        /// previous index.
        /// </summary>
        protected void btnUpDC_Click(object sender, EventArgs e)
        {
            tbPassword.Attributes["value"] = tbPassword.Text;
            // up
            int index = lbDCs.SelectedIndex;
            // For example, [a,b,c] with index 2 selected becomes [a,c,b]. A selection at index 0
            // or no selection changes nothing.
            if (lbDCs.SelectedItem != null && lbDCs.SelectedIndex > 0)
            {
                ListItem item = lbDCs.SelectedItem;
                lbDCs.Items.Remove(item);
                lbDCs.Items.Insert(index - 1, item);
            }
        }

        protected void btnDownDC_Click(object sender, EventArgs e)
        {
            tbPassword.Attributes["value"] = tbPassword.Text;
            // down
            if (lbDCs.SelectedItem != null && lbDCs.SelectedIndex < lbDCs.Items.Count - 1)
            {
                // The index is read before removal. For example, [a,b,c] with index 0 selected
                // becomes [b,c] and then [b,a,c] after inserting at 1. The guard keeps the last
                // item in place.
                int index = lbDCs.SelectedIndex;
                ListItem item = lbDCs.SelectedItem;
                lbDCs.Items.Remove(item);
                lbDCs.Items.Insert(index + 1, item);
            }
        }

        protected void btnRemove_Click(object sender, EventArgs e)
        {
            tbPassword.Attributes["value"] = tbPassword.Text;
            // With nothing selected the click only keeps the password.
            if (lbDCs.SelectedItem != null)
            {
                lbDCs.Items.Remove(lbDCs.SelectedItem);
            }
        }
	}
}
