namespace WebClient
{
    public partial class AD_Search_Settings
    {
        protected global::System.Web.UI.WebControls.Label lblResult;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::AjaxControlToolkit.TabContainer TabContainer1;

        protected global::AjaxControlToolkit.TabPanel Panel1;

        protected global::WebClient.UcADObject_Query_Settings userSettings;

        protected global::AjaxControlToolkit.TabPanel Panel2;

        protected global::WebClient.UcADObject_Query_Settings groupSettings;

        protected global::AjaxControlToolkit.TabPanel Panel3;

        protected global::WebClient.UcADObject_Query_Settings computerSettings;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
