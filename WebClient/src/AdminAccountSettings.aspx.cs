/*
 * Lets an administrator view and change which admins are managed in the scope named by the query
 * string, and which computer and admin features each one holds. On first load the settings come
 * from the service client kept in session, and the scope's admin list is turned into a four-column
 * table of name, GUID, feature names and admin-feature names, which is bound to the grid. Add,
 * edit and remove work on a table rebuilt from the grid's cells. A modal popup and a hidden field
 * carry the pending action. Each change is turned back into feature codes and saved as that
 * scope's managed admins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using IADManager;
using CommonLib;

namespace WebClient
{
	public partial class AdminAccountSettings : BaseForm
	{
		protected void Page_Load(object sender, EventArgs e)
		{
            // Fills the stylesheet path's format placeholder with the theme stored in session.
            refStyleLink.Href = string.Format(refStyleLink.Href, Session["theme"]);

            if (!Page.IsPostBack)
            {
                ServiceClient wcf_client = (ServiceClient)Session["wcfclient"];
                CommonSettings cs = CommonSettings.ConvertXmlToClass(wcf_client.AdMgrInterface.LoadSettings("CommonSettings.xml"));

                if (Request.QueryString != null)
                {
                    string scope = Request.QueryString["scope"];

                    // Admins are listed only when the query string names a scope that exists in
                    // the settings; otherwise the grid stays unbound.
                    if (cs.Scopes.ContainsKey(scope))
                    {
                        LoadAdmins(cs.Scopes[scope].ManagedAdmins); //load admins for this scope...
                    }
                }

                CheckLicense();
            }
		}

		private void CheckLicense()
		{
			// The default admin (no scope yet, so no domain in the session) names the first scope's admins.
			bool invalid = Session["domain"] != null && IsLicenseInValid();
			// OK stays disabled only when a domain is in session and the license check reports
			// invalid.
			btnOK.Enabled = !invalid;
		}

		public void LoadAdmins(FeatureManagement featureMgmt)
		{
			// On postbacks the grid keeps its view-state rows, which the handlers read back
			// through GetSourceFromGrid.
			if (Page.IsPostBack)
			{
				return;
			}

			ServiceClient wcf_client = (ServiceClient)this.Session["wcfclient"];
			DataTable dt = new DataTable();
			dt.Columns.Add("Admin");
			dt.Columns.Add("AdminGuid");
			dt.Columns.Add("Features");
			dt.Columns.Add("AdminFeatures");

			foreach (FeatureManagementInfo fmi in featureMgmt.featuresmanagementlist)
			{
				string features = string.Empty;
                string adminfeatures = string.Empty;
				// Each entry's integer is a code that is expanded into names. ComputerMgmt fills
				// Features, AdminMgmt fills AdminFeatures, and any other key is ignored.
				foreach (KeyValuePair<ScheduleFeature, int> pair in fmi.ManagedFeatures)
				{
				    ScheduleFeature key = pair.Key; // get the key element 
                    if (key == ScheduleFeature.ComputerMgmt)
                        features = string.Join(", ", ConstString.GetFeaturesFromCode(pair.Value).ToArray());
                    if (key == ScheduleFeature.AdminMgmt)
                        adminfeatures = string.Join(", ", ConstString.GetAdminFeaturesFromCode(pair.Value).ToArray());
				}

                // The display name is looked up from the GUID within the current scope. The GUID
                // is kept in its own column so Save can write it back.
                dt.Rows.Add(wcf_client.AdMgrInterface.GetNameFromGuid(fmi.UserGUID, Request.QueryString["scope"]), fmi.UserGUID, features, adminfeatures);
			}
			gvAccounts.DataSource = dt;
			gvAccounts.DataBind();
		}

		private DataTable GetSourceFromGrid()
		{
			DataTable srcdata = new DataTable();
			srcdata.Columns.Add("Admin");
			srcdata.Columns.Add("AdminGuid");
			srcdata.Columns.Add("Features");
			srcdata.Columns.Add("AdminFeatures");

			foreach (GridViewRow row in gvAccounts.Rows)
			{

				// Cells 1 to 4 map in order onto the four columns, so table row i matches grid row
				// i.
				srcdata.Rows.Add(row.Cells[1].Text, row.Cells[2].Text, row.Cells[3].Text, row.Cells[4].Text);

			}

			return srcdata;
		}

		protected void btnAdd_Click(object sender, EventArgs e)
		{
			// Clearing the "val" attribute drops any GUID left over from an earlier edit or pick.
			hfAction.Value = "add";

			tbAdmin.Text = string.Empty;
			tbAdmin.Attributes.Remove("val");
			cblFeatures.ClearSelection();
            cblAdminFeatures.ClearSelection();
			mpeAddEdit.Show();
		}
		protected void btnEdit_Click(object sender, EventArgs e)
		{
            foreach (GridViewRow row in gvAccounts.Rows)
            {
                CheckBox cb = (CheckBox)row.FindControl("cbRow");
                if (cb != null && cb.Checked)
                {
                    tbAdmin.Text = row.Cells[1].Text;
                    // The GUID rides on the textbox's "val" attribute. btnOK_Click reads it back,
                    // and picking an admin replaces it.
                    tbAdmin.Attributes.Add("val", row.Cells[2].Text); //hack hack hack to pass the hidden values...

                    cblFeatures.ClearSelection();
                    // Cells are joined with ", ", so splitting on commas and trimming restores the
                    // names. Names with no matching item are skipped.
                    foreach (string feature in row.Cells[3].Text.Split(',').ToList())
                    {
                        ListItem li = cblFeatures.Items.FindByValue(feature.Trim());
                        if (li != null)
                        {
                            li.Selected = true;
                        }
                    }
                    cblAdminFeatures.ClearSelection();
                    foreach (string feature in row.Cells[4].Text.Split(',').ToList())
                    {
                        ListItem li = cblAdminFeatures.Items.FindByValue(feature.Trim());
                        if (li != null)
                        {
                            li.Selected = true;
                        }
                    }

                    // Encodes the row, for example "edit3" for row 3, which btnOK_Click parses
                    // back. Only the first checked row is edited.
                    hfAction.Value = "edit" + row.RowIndex;
                    mpeAddEdit.Show();
                    break;
                }
            }
		}
		protected void btnRemove_Click(object sender, EventArgs e)
		{
			DataTable srcdata = GetSourceFromGrid();

			// Walking backwards keeps the indexes of rows not yet removed from shifting when a
			// later row is deleted.
			for (int i = gvAccounts.Rows.Count - 1; i >= 0; i--)
			{
				GridViewRow row = gvAccounts.Rows[i];
				CheckBox cb = (CheckBox)row.FindControl("cbRow");
				if (cb != null)
				{
					if (cb.Checked)
					{
						srcdata.Rows.RemoveAt(row.RowIndex);
					}
				}
			}

			Save(srcdata);
			gvAccounts.DataSource = srcdata;
			gvAccounts.DataBind();
		}

		protected void btnOK_Click(object sender, EventArgs e)
		{
			DataTable data = null;
			data = GetSourceFromGrid();
			if (hfAction.Value.Equals("add"))
			{
				data.Rows.Add(tbAdmin.Text, tbAdmin.Attributes["val"], GetSelectedFeatures(cblFeatures), GetSelectedFeatures(cblAdminFeatures));
			}
			else
			{
				// Any action other than "add" is treated as an edit: "edit3" becomes row index 3.
				int rowIndex = int.Parse(hfAction.Value.Replace("edit", string.Empty));
				data.Rows[rowIndex].ItemArray = new Object[] { tbAdmin.Text, tbAdmin.Attributes["val"], GetSelectedFeatures(cblFeatures), GetSelectedFeatures(cblAdminFeatures) };
			}
			gvAccounts.DataSource = data;
			gvAccounts.DataBind();
			Save(data);
		}

		private void Save(DataTable data)
		{
		    ServiceClient wcf_client = (ServiceClient)Session["wcfclient"];

            // Settings are reloaded here, so only this scope's ManagedAdmins is replaced and other
            // scopes are written back as loaded.
            CommonSettings cs = CommonSettings.ConvertXmlToClass(((IADManager.ServiceClient)Session["wcfclient"]).AdMgrInterface.LoadSettings("CommonSettings.xml"));
			FeatureManagement featureMgmt = new FeatureManagement();

			foreach (DataRow dr in data.Rows)
			{
				FeatureManagementInfo fmi = new FeatureManagementInfo();
				fmi.UserGUID = dr["AdminGuid"].ToString();
				// This reverses the conversion in LoadAdmins: cell names are turned back into the
				// integer code for each feature kind.
				fmi.ManagedFeatures[ScheduleFeature.ComputerMgmt] = ConstString.GetFeaturesCodeFromFeatures(FeatureNames(dr["Features"].ToString()));
                fmi.ManagedFeatures[ScheduleFeature.AdminMgmt] = ConstString.GetAdminFeaturesCodeFromAdminFeatures(FeatureNames(dr["AdminFeatures"].ToString()));
				featureMgmt.featuresmanagementlist.Add(fmi);
			}

			cs.Scopes[Request.QueryString["scope"]].ManagedAdmins = featureMgmt;
            wcf_client.AdMgrInterface.SaveSettings(cs.ConvertClassObjToXml(), "CommonSettings.xml");
		}

		// A grid cell holds the names joined by ", ", HTML-encoded ("&nbsp;" when there are none).
		static List<string> FeatureNames(string cell)
		{
			// For example, "A, B" gives ["A", "B"]. "&nbsp;" decodes to a non-breaking space,
			// which Trim removes, so it yields an empty list.
			return HttpUtility.HtmlDecode(cell).Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
		}

		private string GetSelectedFeatures(CheckBoxList cbl)
		{
			List<string> features = new List<string>();
			foreach (ListItem li in cbl.Items)
			{
				if (li.Selected)
				{
					features.Add(li.Value);
				}
			}
			// Uses the same ", " separator as LoadAdmins, so btnEdit_Click can split it again.
			return string.Join(", ", features.ToArray());

		}
        

		protected void btnCancel_Click(object sender, EventArgs e)
		{
		}

        protected void btnPickAdmin_Click(object sender, EventArgs e)
        {
            // Opens the object picker for users in the current scope.
            ucObjSelector.Show(false, ObjectType.User, Request.QueryString["scope"].ToString());
        }

        protected void ucObjSelector_Uc_Click(object sender, EventArgs e)
        {
            List<string> items = ucObjSelector.GetSelectedObjects();

            ServiceClient wcf_client = (ServiceClient)Session["wcfclient"];
            // Several picked users are kept as comma-joined GUIDs in "val" and shown as
            // comma-joined account names.
            tbAdmin.Attributes.Add("val", string.Join(", ", items));
            tbAdmin.Text = string.Join(", ", wcf_client.AdMgrInterface.GetNamesFromGuids(items, Request.QueryString["scope"], "samaccountname"));
        }

	}
}
