/*
 * Fills the records grid with a fixed in-memory table on the first request to the control. The
 * table has four text columns and nine identical rows, and it is bound to gvRecords only when the
 * request is not a postback.
 */
using CommonLib;
using IADManager;
using System;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using System.Data;

namespace WebClient
{
    public partial class UcADObjectCreate : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only when the request is not a postback keeps later postbacks from replacing
            // the grid contents with a new copy of the table.
            if (false == this.Page.IsPostBack)
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("samaccountname");
                dt.Columns.Add("name");
                dt.Columns.Add("displayname");
                dt.Columns.Add("givenname");
                dt.Rows.Add(new object[] { "alex", "alex", "alex morgan", "alexmorgan" });
                dt.Rows.Add(new object[] { "alex", "alex", "alex morgan", "alexmorgan" });
                dt.Rows.Add(new object[] { "alex", "alex", "alex morgan", "alexmorgan" });
                dt.Rows.Add(new object[] { "alex", "alex", "alex morgan", "alexmorgan" });
                dt.Rows.Add(new object[] { "alex", "alex", "alex morgan", "alexmorgan" });
                dt.Rows.Add(new object[] { "alex", "alex", "alex morgan", "alexmorgan" });
                dt.Rows.Add(new object[] { "alex", "alex", "alex morgan", "alexmorgan" });
                dt.Rows.Add(new object[] { "alex", "alex", "alex morgan", "alexmorgan" });
                dt.Rows.Add(new object[] { "alex", "alex", "alex morgan", "alexmorgan" });
                // All nine rows carry the same values, so the grid shows nine identical lines.
                this.gvRecords.DataSource = dt;
                this.gvRecords.DataBind();
            }
        }
    }
}
