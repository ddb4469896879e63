/*
 * Edits the search settings of one object type: a grid of attribute and condition rows that become
 * search modes, and a list box of result attributes. Page_Load fills the attribute drop-down from
 * the schema of AccType through the session's service client, on the first request only. One modal
 * popup serves both kinds of edit, and the visibility of rowCondition decides which path
 * btnOk_Click takes. Each grid change rebuilds a DataTable from the rendered cells, edits it and
 * rebinds. LoadData fills the controls from a setting, and GetData reads them back into a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using IADManager;
using System.Data;
using CommonLib;

namespace WebClient
{
    public class UcADObject_Query_Settings : UserControl
    {
        // Fields
        public ObjectType AccType;
        protected UpdatePanel UpdatePanel1;
        protected Label lblSearchQuery;
        protected Button BtnAddAttr;
        protected Button btnRestoreDefQuery;
        protected GridView gvSearchQueries;
        protected CheckBox cbSatisfyQuery;
        protected Label lblSearchResult;
        protected Label Label1;
        protected ListBox lbSearchAttrs;
        protected Button btnAddAttrRes;
        protected Button btnRemoveAttr;
        protected Button btnRestoreDefRes;
        protected Panel Panel1;
        protected Label lblTitle;
        protected DropDownList ddlAttrs;
        /// <summary>
        /// Its visibility also acts as the popup's mode: visible means add or edit a query row,
        /// hidden means add a result attribute.
        /// </summary>
        protected HtmlTableRow rowCondition;
        protected CheckBoxList cblConds;
        protected Button btnOk;
        protected Button btnCancel;
        protected ModalPopupExtender mpePopup;
        protected LinkButton LinkButton1;
        /// <summary>
        /// Empty means OK appends a new query row; otherwise it holds the grid row index that OK
        /// overwrites.
        /// </summary>
        protected HiddenField hfEdit;

        // Event handlers
        protected void Page_Load(object sender, EventArgs e)
        {
            // Later postbacks keep the items the control already holds, so the service is called
            // once.
            if (!Page.IsPostBack)
            {
                ServiceClient client = (ServiceClient)Session["wcfclient"];
                foreach (string str in client.AdMgrInterface.LoadSchemaAttributes(AccType))
                {
                    ddlAttrs.Items.Add(new ListItem(str));
                }
            }
        }

        protected void btnAddAttrRes_Click(object sender, EventArgs e)
        {
            // Hiding the condition row sends btnOk_Click down the result-attribute path.
            rowCondition.Visible = false;
            mpePopup.Show();
        }

        protected void btnDeleteQuery_Click(object sender, EventArgs e)
        {
            // The link button's naming container is its grid row. GetSourceFromGrid adds rows in
            // grid order, so RowIndex also indexes the rebuilt table.
            GridViewRow row = ((LinkButton)sender).NamingContainer as GridViewRow;
            DataTable sourceFromGrid = GetSourceFromGrid();
            sourceFromGrid.Rows.RemoveAt(row.RowIndex);
            gvSearchQueries.DataSource = sourceFromGrid;
            gvSearchQueries.DataBind();
        }

        protected void btnEditQuery_Click(object sender, EventArgs e)
        {
            GridViewRow row = ((LinkButton)sender).NamingContainer as GridViewRow;
            DataTable sourceFromGrid = GetSourceFromGrid();
            // Keeping the index lets OK replace this row instead of appending a new one.
            hfEdit.Value = row.RowIndex.ToString();
            rowCondition.Visible = true;
            ddlAttrs.SelectedValue = sourceFromGrid.Rows[row.RowIndex][0].ToString();
            cblConds.ClearSelection();
            // Conditions are stored as comma-joined values, so "a,b" ticks the items whose values
            // are a and b.
            foreach (string str in sourceFromGrid.Rows[row.RowIndex][1].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                cblConds.Items.FindByValue(str).Selected = true;
            }
            mpePopup.Show();
        }

        protected void btnOk_Click(object sender, EventArgs e)
        {
            if (rowCondition.Visible)
            {
                List<string> conditions = new List<string>();
                foreach (ListItem condition in cblConds.Items)
                {
                    if (condition.Selected)
                    {
                        conditions.Add(condition.Value);
                    }
                }
                DataTable sourceFromGrid = GetSourceFromGrid();
                // No stored index means this popup was opened by BtnAddAttr_Click.
                if (string.IsNullOrEmpty(hfEdit.Value))
                {
                    sourceFromGrid.Rows.Add(new object[] { ddlAttrs.SelectedValue, string.Join(",", conditions.ToArray()) });
                }
                else
                {
                    int index = int.Parse(hfEdit.Value);
                    sourceFromGrid.Rows[index][0] = ddlAttrs.SelectedValue;
                    sourceFromGrid.Rows[index][1] = string.Join(",", conditions.ToArray());
                    // Cleared so the next OK on a freshly added row appends again.
                    hfEdit.Value = string.Empty;
                }
                gvSearchQueries.DataSource = sourceFromGrid;
                gvSearchQueries.DataBind();
            }
            else
            {
                // Text and value are both the attribute name, so Contains skips an attribute
                // already listed.
                ListItem item = new ListItem(ddlAttrs.SelectedValue, ddlAttrs.SelectedValue);
                if (!lbSearchAttrs.Items.Contains(item))
                {
                    lbSearchAttrs.Items.Add(item);
                }
            }
        }

        protected void btnRemoveAttr_Click(object sender, EventArgs e)
        {
            if (lbSearchAttrs.SelectedItem != null)
            {
                lbSearchAttrs.Items.Remove(lbSearchAttrs.SelectedItem);
            }
        }

        // Methods
        private Dictionary<string, int> GetAttrWithMode()
        {
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            foreach (DataRow row in GetSourceFromGrid().Rows)
            {
                // If two rows name the same attribute, the later row's mode replaces the earlier
                // one.
                dictionary[row[0].ToString()] = GetModeValue(row[1].ToString());
            }
            return dictionary;
        }

        private Dictionary<string, string> GetAttrs()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach (ListItem item in lbSearchAttrs.Items)
            {
                // Keyed by value with the text as the entry, the same pairing LoadData uses when
                // it builds the list items.
                dictionary[item.Value] = item.Text;
            }
            return dictionary;
        }

        private int GetModeValue(string modes)
        {
            int num = 0;
            // An empty text yields 0. Parsing ignores case, and a name not in SearchMode makes
            // Enum.Parse throw.
            foreach (string str in modes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                SearchMode mode = (SearchMode)Enum.Parse(typeof(SearchMode), str, true);
                // The modes are added up, so names worth 1 and 2 would give 3.
                num += (int)mode;
            }
            return num;
        }

        private DataTable GetSourceFromGrid()
        {
            DataTable table = new DataTable();
            table.Columns.Add("colAttribute");
            table.Columns.Add("colCondition");
            foreach (GridViewRow row in gvSearchQueries.Rows)
            {
                // The table is rebuilt from the rendered cell text on each postback. The third and
                // fourth cells must hold the attribute and the conditions, so moving grid columns
                // changes what is read here. An empty conditions cell renders as "&nbsp;", which is
                // read back as an empty text.
                table.Rows.Add(new object[] { row.Cells[2].Text, HttpUtility.HtmlDecode(row.Cells[3].Text).Trim() });
            }
            return table;
        }

        /// <summary>
        /// To load existing setting.
        /// </summary>
        /// <param name="setting">setting to load.</param>
        public void LoadData(ObjTypeSearchSetting setting)
        {
            DataTable dataSource = new DataTable();
            dataSource.Columns.Add("colAttribute");
            dataSource.Columns.Add("colCondition");
            foreach (KeyValuePair<string, int> attrMode in setting.propertyWidSearchMode)
            {
                // The stored int is turned back into mode names joined by commas, the form
                // GetModeValue splits on OK.
                dataSource.Rows.Add(new object[] { attrMode.Key, string.Join(",", CommonLib.ObjTypeSearchSetting.GetStringModesFromInt(attrMode.Value)) });
            }
            this.gvSearchQueries.DataSource = dataSource;
            this.gvSearchQueries.DataBind();
            foreach (KeyValuePair<string, string> pair in setting.propColList)
            {
                ListItem listItem = new ListItem(pair.Value, pair.Key);
                // Key becomes the item value and Value its text, matching how GetAttrs reads them
                // back.
                lbSearchAttrs.Items.Add(listItem);
            }
            cbSatisfyQuery.Checked = setting.isNeedAnd;
        }

        /// <summary>
        /// Provide for setting get parent. 
        /// </summary>
        /// <returns>instance of class Objptypesearchsetting.</returns>
        public ObjTypeSearchSetting GetData()
        {
            // A new object is built on each call, so the loaded setting is not changed.
            ObjTypeSearchSetting data = new ObjTypeSearchSetting();
            data.objType = AccType;
            data.propColList = GetAttrs();
            data.propertyWidSearchMode = GetAttrWithMode();
            data.isNeedAnd = cbSatisfyQuery.Checked;
            return data;
        }

        protected void BtnAddAttr_Click(object sender, EventArgs e)
        {
            // Showing the condition row makes OK add or edit a query row rather than a result
            // attribute.
            rowCondition.Visible = true;
            mpePopup.Show();
        }
    }
}
