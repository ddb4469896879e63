/*
 * Modal popup user control for finding directory objects by keyword and ticking some of them. Show
 * fills the type and scope boxes, keeps the starting scope in a hidden field and opens the popup,
 * while Browse opens a scope selector seeded with that hidden scope whose click copies the chosen
 * scope back. Search passes scope, type, keyword and hidden scope to the session's web service
 * client and binds the results. OK raises Uc_Click so the host can call GetSelectedObjects, which
 * returns the second cell of each checked row.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebClient
{
    public class UcObjectSelector : System.Web.UI.UserControl
    {
        protected UpdatePanel UpdatePanel1;
        protected Panel pnlMail;
        protected Label lblTitle;
        protected UpdatePanel UpdatePanel4;
        protected TextBox tbType;
        protected UpdatePanel UpdatePanel3;
        protected TextBox tbScope;
        protected Button btnBrowse;
        protected TextBox tbKeyWord;
        protected Button btnSearch;
        protected UpdatePanel UpdatePanel2;
        protected Label lblResult;
        protected GridView gvData;
        protected HiddenField hfScope;
        protected Button btnOK;
        protected Button btnCancel;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
        protected LinkButton LinkButton1;
        protected UcScopeSelector ucScopeSelector;
        public delegate void EventHandler(object sender, EventArgs e);
        public event EventHandler Uc_Click;


        protected void Page_Load(object sender, EventArgs e)
        {
            // The result label is hidden on every request and is shown again only by a search.
            lblResult.Visible = false;
        }

        protected void ucScopeSelector_Uc_Click(object sender, EventArgs e)
        {
            tbScope.Text = ucScopeSelector.SelectedScope;
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            lblResult.Visible = true;
            if (string.IsNullOrEmpty(tbKeyWord.Text))
            {
                lblResult.Text = "Please enter the keyword to search.";
                return;
            }
            IADManager.ServiceClient wcfClient = (IADManager.ServiceClient)Session["wcfclient"];
            // The type box text is parsed case-insensitively into an object type, and text naming
            // no member makes Enum.Parse throw.
            gvData.DataSource = wcfClient.AdMgrInterface.GetADobjProperties(tbScope.Text, (CommonLib.ObjectType)Enum.Parse(typeof(CommonLib.ObjectType), tbType.Text, true), tbKeyWord.Text, hfScope.Value);
            gvData.DataBind();
            // Zero rows show "No records found." rather than "0 records found.".
            lblResult.Text = string.Format("{0} records found.", gvData.Rows.Count > 0 ? gvData.Rows.Count.ToString() : "No");
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            if (Uc_Click != null)
                Uc_Click(sender, e);
        }

        public List<string> GetSelectedObjects()
        {
            List<string> output = new List<string>();
            CheckBox cbx;
            foreach (GridViewRow gr in gvData.Rows)
            {
                // Rows without a cbRow checkbox are skipped, and the cell text is HTML-decoded
                // because bound cell text may be stored encoded.
                cbx = (CheckBox)gr.FindControl("cbRow");
                if (cbx != null && cbx.Checked)
                    output.Add(System.Web.HttpUtility.HtmlDecode(gr.Cells[1].Text));
            }
            return output;
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
        }

        public void Show(bool multiSelect, CommonLib.ObjectType accType, string scope)
        {
            tbScope.Text = scope;
            hfScope.Value = scope;
            // Every object type takes the default branch, so the type box shows the enum member's
            // name.
            switch (accType)
            {
                default:
                    tbType.Text = accType.ToString();
                    break;
            }
            ModalPopupExtender1.Show();
        }

        protected void btnBrowse_Click(object sender, EventArgs e)
        {
            ucScopeSelector.Show(hfScope.Value);
        }
    }
}
