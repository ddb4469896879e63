namespace WebClient
{
    public partial class ucSchedule_Actions
    {
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.GridView gvActions;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Panel pnlPopup;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.TextBox tbComps;
        protected global::System.Web.UI.WebControls.Button btnBrowse;
        protected global::System.Web.UI.WebControls.CheckBoxList cblFeatures;
        protected global::System.Web.UI.WebControls.CheckBox cbUse;
        protected global::System.Web.UI.WebControls.TextBox tbUser;
        protected global::System.Web.UI.WebControls.TextBox tbPassword;
        protected global::System.Web.UI.WebControls.Button btnOK;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::AjaxControlToolkit.ModalPopupExtender mpePopup;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected UcObjectSelector ucSelectObjects;
    }
}
