namespace WebClient
{
    public partial class UcSystemInfo
    {
        protected global::AjaxControlToolkit.TabContainer tcSystemInfo;

        protected global::AjaxControlToolkit.TabPanel TabPanel4;

        protected global::System.Web.UI.WebControls.Label lblSystemResult;

        protected global::System.Web.UI.WebControls.Label lblManufacturer;

        protected global::System.Web.UI.WebControls.Label lblArch;

        protected global::System.Web.UI.WebControls.Label lblRAM;

        protected global::System.Web.UI.WebControls.Label lblSerialNo;

        protected global::System.Web.UI.WebControls.Label lblProcessor;

        protected global::System.Web.UI.WebControls.Label lblCompName;

        protected global::System.Web.UI.WebControls.Label lblDomain;

        protected global::AjaxControlToolkit.TabPanel tp1;

        protected global::System.Web.UI.WebControls.Label lblDiskResult;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDisk;

        protected global::AjaxControlToolkit.TabPanel TabPanel1;

        protected global::System.Web.UI.WebControls.Label lblShareResult;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divShare;

        protected global::AjaxControlToolkit.TabPanel TabPanel2;

        protected global::System.Web.UI.WebControls.Label lblSessionResult;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSession;

        protected global::AjaxControlToolkit.TabPanel TabPanel3;

        protected global::System.Web.UI.WebControls.Label lblEnvResult;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEnv;

        protected global::System.Web.UI.WebControls.HiddenField hfLoaded;
    }
}
