/*
 * Keeps a list of scheduled actions in gvActions. Each grid row holds computer names, a
 * comma-joined feature list, run-as user, password and computer GUIDs in cells 2 through 6.
 * SetInfo fills the grid from NWMScheduleInfo objects and GetInfo turns the rows back into them.
 * The add and delete handlers rebuild a DataTable from the grid's current rows through
 * GetSourceFromGrid and rebind it, so the action list is carried in the grid across postbacks. The
 * popup form is filled by the object selector or by an edit click, and CheckLicense limits which
 * feature checkboxes can be ticked; the WCF client and directory root both come from session
 * state.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IADManager;
using System.Collections.Generic;
using CommonLib;

namespace WebClient
{
    public partial class ucSchedule_Actions : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The license check runs on first load; btnAdd_Click repeats it each time the popup is
            // opened.
            if(!((System.Web.UI.Page)this.Page).IsPostBack)
                CheckLicense();
        }

        /// <summary>
        /// Cells 2 to 6 are read in the same order as the five columns SetInfo binds, so these
        /// indices must follow the column layout of the grid markup.
        /// </summary>
        private System.Data.DataTable GetSourceFromGrid()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("computers");
            dt.Columns.Add("features");
            dt.Columns.Add("runas");
            dt.Columns.Add("pwd");
            dt.Columns.Add("comguids");
            foreach (GridViewRow row in gvActions.Rows)
            {
                // Values go through CellText so a row read back and rebound is not HTML-encoded
                // twice.
                dt.Rows.Add(new object[] { CellText(row, 2), CellText(row, 3), CellText(row, 4), CellText(row, 5), CellText(row, 6) });
            }
            return dt;
        }

        // Generate a datatable for action grid to show
        public void SetInfo(List<NWMScheduleInfo> infos)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("computers");
            dt.Columns.Add("features");
            dt.Columns.Add("runas");
            dt.Columns.Add("pwd");
            dt.Columns.Add("comguids");
            IADManager.ServiceClient client = (IADManager.ServiceClient)Session["wcfclient"];
            foreach (NWMScheduleInfo info in infos)
            {
                // Names are joined with ", " while GUIDs are joined with ","; GetInfo trims each
                // GUID after splitting, so either separator reads back the same.
                dt.Rows.Add(new object[] { string.Join(", ", client.AdMgrInterface.GetNamesFromGuids(info.CompGuids, Session["root"].ToString(), "name").ToArray()),
                    string.Join(", ", ConstString.GetFeaturesFromCode(info.FeaturesCode).ToArray()), info.RunAs, info.Password, string.Join(",", info.CompGuids.ToArray()) });
            }
            gvActions.DataSource = dt;
            gvActions.DataBind();
        }

        /**
         * Enable only the licensed features
         */
        private void CheckLicense()
        {
            // The session maps each licensed ScheduleFeature to a feature code; with no entry the
            // checkboxes are left as they are.
            Dictionary<ScheduleFeature, int> list = (Dictionary<ScheduleFeature, int>)this.Session["features"];
            if(list == null)
                return;
            foreach (KeyValuePair<ScheduleFeature, int> pair in list)
            {
                ScheduleFeature f = pair.Key;
                // Every AvailableFeatures checkbox is disabled first, then only those decoded from
                // the license code are re-enabled, so an unlicensed feature stays disabled; keys
                // other than ComputerMgmt are ignored.
                if (f == ScheduleFeature.ComputerMgmt)
                {
                    foreach (AvailableFeatures af in Enum.GetValues(typeof(AvailableFeatures)))
                    {
                        ListItem item = cblFeatures.Items.FindByValue(af.ToString());
                        if (item != null)
                            item.Enabled = false;
                    }
                    foreach (string str in ConstString.GetFeaturesFromCode(pair.Value))
                    {
                        ListItem item = cblFeatures.Items.FindByValue(str);
                        if (item != null)
                            item.Enabled = true;
                    }
                }
            }
        }

        // A bound cell's text is HTML-encoded, "&nbsp;" when the value is empty.
        static string CellText(GridViewRow row, int index)
        {
            string text = row.Cells[index].Text;
            // Turning "&nbsp;" into an empty string lets a blank run-as user or password read back
            // as blank.
            return text == "&nbsp;" ? string.Empty : HttpUtility.HtmlDecode(text);
        }

        // Get selected info list 
        public List<NWMScheduleInfo> GetInfo()
        {
            List<NWMScheduleInfo> infos = new List<NWMScheduleInfo>();
            NWMScheduleInfo info;
            foreach (GridViewRow row in gvActions.Rows)
            {
                info = new NWMScheduleInfo();
                // Cell 3 holds feature names joined with ", ", which are turned back into a single
                // feature code.
                info.FeaturesCode = ConstString.GetFeaturesCodeFromFeatures(CellText(row, 3).Split(',').ToList());
                // Trimming makes "a, b" and "a,b" both give ["a", "b"]; an empty cell gives one
                // empty string.
                info.CompGuids = CellText(row, 6).Split(',').Select(x => x.Trim()).ToList();
                info.RunAs = CellText(row, 4);
                info.Password = CellText(row, 5);
                infos.Add(info);
            }
            return infos;
        }

        protected void btnBrowse_Click(object sender, EventArgs e)
        {
            // Opens the selector for computers under the session root; the selection arrives in
            // ucSelectObjects_Uc_Click.
            ucSelectObjects.Show(false, ObjectType.Computer, Session["root"].ToString());
        }

        protected void ucSelectObjects_Uc_Click(object sender, EventArgs e)
        {
            List<string> guids = ucSelectObjects.GetSelectedObjects();
            IADManager.ServiceClient client = (IADManager.ServiceClient)Session["wcfclient"];
            tbComps.Text = string.Join(", ", client.AdMgrInterface.GetNamesFromGuids(guids, Session["root"].ToString(), "name").ToArray());
            // The GUIDs are stored in a "val" attribute beside the display names so btnOK_Click
            // can save them as the comguids column.
            tbComps.Attributes.Add("val", string.Join(", ", guids.ToArray()));

        }

        /**
         * Open the add action pop up window
         */
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            CheckLicense();
            mpePopup.Show();
        }

        /**
         * Remove an exist action
         */
        protected void imgDelete_Click(object sender, ImageClickEventArgs e)
        {
            GridViewRow row = (sender as ImageButton).NamingContainer as System.Web.UI.WebControls.GridViewRow;
            DataTable dt = GetSourceFromGrid();
            // The table is built in grid row order, so the clicked row's RowIndex is also its
            // position in the table.
            dt.Rows.RemoveAt(row.RowIndex);
            gvActions.DataSource = dt;
            gvActions.DataBind();
        }

        /**
         * Edit an exist action
         */
        protected void imgEdit_Click(object sender, ImageClickEventArgs e)
        {
            GridViewRow row = (sender as ImageButton).NamingContainer as System.Web.UI.WebControls.GridViewRow;
            tbComps.Text = CellText(row, 2);
            // The row's GUIDs go back into "val" so the popup carries them just as a fresh
            // selection would.
            tbComps.Attributes.Add("val", CellText(row, 6));
            cblFeatures.ClearSelection();
            foreach(string s in CellText(row, 3).Split(','))
            {
                // Trimming is needed because the stored list is joined with ", ".
                ListItem item = cblFeatures.Items.FindByValue(s.Trim());
                if (item != null)
                    item.Selected = true;
            }
            tbUser.Text = CellText(row, 4);
            tbPassword.Text = CellText(row, 5);
            mpePopup.Show();
        }

        /**
         * Add a new action
         */
        protected void btnOK_Click(object sender, EventArgs e)
        {
            DataTable dt = GetSourceFromGrid();
            List<string> features = new List<string>();
            foreach (ListItem item in cblFeatures.Items)
                if (item.Selected)
                    features.Add(item.Value);
            // If nothing was chosen through the selector, the "val" attribute is null and the
            // comguids cell is left empty.
            dt.Rows.Add(new object[] { tbComps.Text, string.Join(", ", features.ToArray()), tbUser.Text, tbPassword.Text, tbComps.Attributes["val"] });
            gvActions.DataSource = dt;
            gvActions.DataBind();
        }
    }
}
