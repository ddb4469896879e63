namespace WebClient
{
    public partial class Uc_Add_To_Group
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Panel pnlMain;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Label lblSelectGroup;
        protected global::System.Web.UI.WebControls.TextBox tbGroup;
        protected global::System.Web.UI.WebControls.Button btnbrowseGroup;
        protected global::System.Web.UI.WebControls.Label lblObjsDesc;
        protected global::System.Web.UI.WebControls.GridView gvComputers;
        protected global::System.Web.UI.WebControls.Button btnOK;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::AjaxControlToolkit.ModalPopupExtender mpePopup;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
    }
}
