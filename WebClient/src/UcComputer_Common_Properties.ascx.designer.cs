namespace WebClient
{
    public partial class UcComputer_Common_Properties
    {
        protected global::AjaxControlToolkit.TabContainer tcComProp;
        protected global::AjaxControlToolkit.TabPanel tp1;
        protected global::System.Web.UI.WebControls.TextBox tbSamaccName;
        protected global::System.Web.UI.WebControls.TextBox tbDNS;
        protected global::System.Web.UI.WebControls.TextBox tbDCType;
        protected global::System.Web.UI.WebControls.TextBox tbSite;
        protected global::System.Web.UI.WebControls.TextBox tbDescription;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.TextBox tbOS;
        protected global::System.Web.UI.WebControls.TextBox tbVersion;
        protected global::System.Web.UI.WebControls.TextBox tbServicePack;
        protected global::AjaxControlToolkit.TabPanel TabPanel2;
        protected global::System.Web.UI.WebControls.ListBox lbGroups;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnRemove;
        protected global::AjaxControlToolkit.TabPanel TabPanel3;
        protected global::System.Web.UI.WebControls.TextBox tbManager;
        protected global::System.Web.UI.WebControls.Button btnChangeMgr;
        protected global::System.Web.UI.WebControls.Button btnClearMgr;
        protected global::System.Web.UI.WebControls.TextBox tbCanonical;
        protected global::System.Web.UI.WebControls.TextBox tbCreated;
        protected global::System.Web.UI.WebControls.TextBox tbModified;
        protected global::System.Web.UI.WebControls.TextBox tbPwdLastSet;
        protected global::System.Web.UI.WebControls.TextBox tbLastLogon;
        protected global::System.Web.UI.WebControls.TextBox tbcurrentUSN;
        protected global::System.Web.UI.WebControls.TextBox tbOriginalUSN;
        protected global::System.Web.UI.WebControls.TextBox tbGuid;
        protected global::System.Web.UI.WebControls.TextBox tbSid;
        protected global::System.Web.UI.WebControls.Button btnApply;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.HiddenField hfAction;
        protected global::System.Web.UI.WebControls.HiddenField hfLoaded;
        protected global::System.Web.UI.WebControls.HiddenField hfChangedFields;
    }
}
