namespace WebClient
{
	public partial class AdminAccountSettings
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.HtmlControls.HtmlLink refStyleLink;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
		protected global::System.Web.UI.UpdatePanel UpdatePanel1;
		protected global::System.Web.UI.WebControls.Label lblHeader;
		protected global::System.Web.UI.WebControls.Button btnAdd;
		protected global::System.Web.UI.WebControls.Button btnEdit;
		protected global::System.Web.UI.WebControls.Button btnRemove;
		protected global::System.Web.UI.WebControls.GridView gvAccounts;
		protected global::System.Web.UI.WebControls.Panel pnlAddEdit;
		protected global::System.Web.UI.WebControls.Label lblTitle;
		protected global::System.Web.UI.UpdatePanel UpdatePanel2;
		protected global::System.Web.UI.WebControls.TextBox tbAdmin;
		protected global::System.Web.UI.WebControls.Button btnPickAdmin;
		protected global::System.Web.UI.WebControls.CheckBoxList cblFeatures;
		protected global::System.Web.UI.WebControls.CheckBoxList cblAdminFeatures;
		protected global::System.Web.UI.WebControls.Button btnOK;
		protected global::System.Web.UI.WebControls.Button btnCancel;
		protected global::AjaxControlToolkit.ModalPopupExtender mpeAddEdit;
		protected global::System.Web.UI.WebControls.HiddenField hfScope;
		protected global::System.Web.UI.WebControls.HiddenField hfAction;
		protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
		protected UcObjectSelector ucObjSelector;
	}
}
