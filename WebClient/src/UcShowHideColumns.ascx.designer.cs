namespace WebClient
{
    public partial class UcShowHideColumns
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Panel pnlMain;

        protected global::System.Web.UI.WebControls.Label lblTitle;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.WebControls.HiddenField hfFeature;

        protected global::System.Web.UI.WebControls.ListBox lbAll;

        protected global::System.Web.UI.WebControls.Button btnRight;

        protected global::System.Web.UI.WebControls.Button btnLeft;

        protected global::System.Web.UI.UpdatePanel upTrig;

        protected global::System.Web.UI.WebControls.ListBox lbSelected;

        protected global::System.Web.UI.WebControls.Button btnUp;

        protected global::System.Web.UI.WebControls.Button btnDown;

        protected global::System.Web.UI.WebControls.Button btnOK;

        protected global::System.Web.UI.WebControls.Button btnCancel;

        protected global::AjaxControlToolkit.ModalPopupExtender mpePopup;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
    }
}
