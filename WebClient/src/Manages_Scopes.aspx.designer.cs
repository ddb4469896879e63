namespace WebClient
{
    public partial class Manages_Scopes
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblResult;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Button btnAdd;

        protected global::System.Web.UI.WebControls.GridView gvScopes;

        protected global::System.Web.UI.WebControls.Panel pnlAddEdit;

        protected global::System.Web.UI.WebControls.Label lblTitle;

        protected global::System.Web.UI.WebControls.TextBox tbDomain;

        protected global::System.Web.UI.WebControls.TextBox tbScope;

        protected global::System.Web.UI.WebControls.TextBox tbUsername;

        protected global::System.Web.UI.WebControls.TextBox tbPassword;

        protected global::System.Web.UI.WebControls.CheckBox cbEditPwd;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.WebControls.TextBox tbDC;

        protected global::System.Web.UI.WebControls.Button btnAddDC;

        protected global::System.Web.UI.WebControls.ListBox lbDCs;

        protected global::System.Web.UI.WebControls.Button btnUpDC;

        protected global::System.Web.UI.WebControls.Button btnDownDC;

        protected global::System.Web.UI.WebControls.Button btnRemove;

        protected global::System.Web.UI.WebControls.Button btnOK;

        protected global::System.Web.UI.WebControls.Button btnCancel;

        protected global::AjaxControlToolkit.ModalPopupExtender mpeAddEdit;

        protected global::System.Web.UI.WebControls.HiddenField hfAction;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
