namespace WebClient
{
    public partial class Computer_Properties
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink refStyleLink;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblComp;

        protected global::System.Web.UI.WebControls.HyperLink hlCompMgmt;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;

        protected global::System.Web.UI.WebControls.HiddenField hfViewedFileds;

        protected global::AjaxControlToolkit.TabContainer tcComProp;

        protected global::AjaxControlToolkit.TabPanel tp1;

        protected global::AjaxControlToolkit.TabPanel TabPanel1;

        protected global::AjaxControlToolkit.TabPanel TabPanel2;

        protected global::AjaxControlToolkit.TabPanel TabPanel3;

        protected global::AjaxControlToolkit.TabPanel TabPanel4;

        protected global::AjaxControlToolkit.TabPanel TabPanel6;

        protected global::AjaxControlToolkit.TabPanel TabPanel5;

        protected UcShowHideColumns ucShowHideCols;

        protected UcObjectSelector ucObjSelector;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
