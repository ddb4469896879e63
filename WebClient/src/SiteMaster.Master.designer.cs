namespace WebClient
    {
    public partial class SiteMaster
        {
        protected global::System.Web.UI.HtmlControls.HtmlLink refStyleLink;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadContent;
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected global::System.Web.UI.WebControls.Image imgLogo;
        protected global::System.Web.UI.WebControls.Label lblInfo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liAdminFeatures;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ManageScopes;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SearchSettings;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MailConfiguration;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DisplaySettings;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Registration;
        protected global::System.Web.UI.WebControls.HyperLink hlUser;
        protected global::System.Web.UI.WebControls.Label lblScope;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder RightContent;
        }
    }
