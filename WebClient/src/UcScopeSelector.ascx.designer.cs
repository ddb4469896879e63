namespace WebClient
{
    public partial class UcScopeSelector
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Panel pnlMain;

        protected global::System.Web.UI.WebControls.Label lblTitle;

        protected global::System.Web.UI.UpdatePanel upTrig;

        protected global::System.Web.UI.WebControls.TreeView tvObjs;

        protected global::System.Web.UI.WebControls.HiddenField hfScope;

        protected global::System.Web.UI.WebControls.Button btnOK;

        protected global::System.Web.UI.WebControls.Button btnCancel;

        protected global::AjaxControlToolkit.ModalPopupExtender mpePopup;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
    }
}
