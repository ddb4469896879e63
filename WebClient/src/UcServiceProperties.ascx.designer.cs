namespace WebClient
{
    public partial class UcServiceProperties
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Panel pnlMail;

        protected global::System.Web.UI.WebControls.Label lblTitle;

        protected global::System.Web.UI.WebControls.Label lblResult;

        protected global::AjaxControlToolkit.TabContainer tcProp;

        protected global::AjaxControlToolkit.TabPanel tpGeneral;

        protected global::System.Web.UI.WebControls.Label lblName;

        protected global::System.Web.UI.WebControls.Label lblDiplayName;

        protected global::System.Web.UI.WebControls.Label lblDescription;

        protected global::System.Web.UI.WebControls.Label lblExecutable;

        protected global::System.Web.UI.WebControls.DropDownList ddlTypes;

        protected global::System.Web.UI.WebControls.CheckBox cbEditStartType;

        protected global::System.Web.UI.WebControls.Label lblStatus;

        protected global::System.Web.UI.WebControls.Button btnStart;

        protected global::System.Web.UI.WebControls.Button btnStop;

        protected global::System.Web.UI.WebControls.Button btnPause;

        protected global::System.Web.UI.WebControls.Button btnResume;

        protected global::System.Web.UI.WebControls.TextBox tbStartPars;

        protected global::System.Web.UI.WebControls.CheckBox cbEditPars;

        protected global::AjaxControlToolkit.TabPanel tpOthers;

        protected global::System.Web.UI.WebControls.Label Label7;

        protected global::System.Web.UI.WebControls.CheckBox cbEditLogon;

        protected global::System.Web.UI.WebControls.RadioButton rbSystem;

        protected global::System.Web.UI.WebControls.RadioButton rbAcc;

        protected global::System.Web.UI.WebControls.TextBox tbServiceAcc;

        protected global::System.Web.UI.WebControls.TextBox tbPwd;

        protected global::System.Web.UI.WebControls.TextBox tbConfirmPwd;

        protected global::System.Web.UI.WebControls.Label Label8;

        protected global::System.Web.UI.WebControls.ListBox lbDepends;

        protected global::System.Web.UI.WebControls.ListBox lbRelates;

        protected global::System.Web.UI.WebControls.Button btnOK;

        protected global::System.Web.UI.WebControls.Button btnCancel;

        protected global::System.Web.UI.WebControls.Button btnApply;
    }
}
