/*
 * Collects a computer name, a feature choice and optional credentials, then stores the credentials
 * in session and writes a query string into a hidden field. On first load it preselects a feature
 * from the query string and disables OK when the license check fails. The selector button opens an
 * object picker, and the picker's choices are turned into names through the service client kept in
 * session.
 */
namespace WebClient
{
    using CommonLib;
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    public class Connect_Computer : BaseForm
    {
        protected System.Web.UI.HtmlControls.HtmlLink refStyleLink;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected System.Web.UI.WebControls.Panel pnlMain;
        protected System.Web.UI.WebControls.Label lblTitle;
        protected System.Web.UI.WebControls.Label lblResult;
        protected System.Web.UI.UpdatePanel upTrig;
        protected System.Web.UI.WebControls.TextBox tbComputer;
        protected System.Web.UI.WebControls.Button btnSelectComp;
        protected System.Web.UI.WebControls.DropDownList ddlFeatures;
        protected System.Web.UI.WebControls.TextBox tbUser;
        protected System.Web.UI.WebControls.TextBox tbPassword;
        protected System.Web.UI.WebControls.HiddenField hfVal;
        protected System.Web.UI.WebControls.Button btnOK;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected UcObjectSelector ucObjSelector;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden at the start of each request, so a message shows only on the request that set
            // it.
            lblResult.Visible = false;
            // The link's Href is a format string whose placeholder is filled with the session's
            // theme.
            refStyleLink.Href = string.Format(refStyleLink.Href, Session["theme"]);
            if ((!Page.IsPostBack))
            {
                if ((!string.IsNullOrEmpty(Request.QueryString["feature"])))
                {
                    try
                    {
                        // FindByValue returns null for an unknown value, so the resulting
                        // exception is swallowed and the default item stays selected.
                        ddlFeatures.Items.FindByValue(Request.QueryString["feature"]).Selected = true;
                    }
                    catch
                    {
                    }
                }
                // Runs only on first load, because a button's Enabled state is kept across
                // postbacks in view state.
                CheckLicense();
            }
        }
        private void CheckLicense()
        {
            bool licenseInvalid = IsLicenseInValid();
            btnOK.Enabled = (!licenseInvalid);
        }
        protected void btnSelectComp_Click(object sender, EventArgs e)
        {
            // Opens the picker limited to computer objects under the session's root.
            ucObjSelector.Show(false, ObjectType.Computer, Session["root"].ToString());
        }
        protected void btnOK_Click(object sender, EventArgs e)
        {
            // Stops with a visible message when no computer is named, leaving the session and the
            // hidden field unchanged.
            if ((string.IsNullOrEmpty(tbComputer.Text)))
            {
                lblResult.Visible = true;
                lblResult.Text = "Please enter the computer name";
                return;
            }
            // Empty boxes are stored as null rather than as an empty string.
            Session["connectuser"] = (string.IsNullOrEmpty(tbUser.Text) ? null : tbUser.Text);
            Session["connectpwd"] = (string.IsNullOrEmpty(tbPassword.Text) ? null : tbPassword.Text);
            // Only the hidden field is set here; for example, feature F and computer PC1 give
            // ?feature=F&name=PC1.
            hfVal.Value = string.Format("?feature={0}&name={1}", ddlFeatures.SelectedValue, tbComputer.Text);
        }
        protected void ucObjSelector_Uc_Click(object sender, System.EventArgs e)
        {
            List<string> selectedObjs = ucObjSelector.GetSelectedObjects();
            IADManager.ServiceClient client = ((IADManager.ServiceClient)(Session["wcfclient"]));
            // Resolves the picked identifiers to their name attribute and joins them, so two picks
            // give, for example, PC1, PC2.
            tbComputer.Text = string.Join(", ", client.AdMgrInterface.GetNamesFromGuids(selectedObjs, Session["root"].ToString(), "name"));
        }
    }
}
