namespace WebClient
{
    public partial class UcADObjectCreate
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlModes;
        protected global::System.Web.UI.WebControls.Button btnAddRecord;
        protected global::System.Web.UI.WebControls.Button btnCreateBulkRecords;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.Button btnApplyAttrConfig;
        protected global::System.Web.UI.WebControls.Button btnAddAttribute;
        protected global::System.Web.UI.WebControls.Button btnExport;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox tbTarget;
        protected global::System.Web.UI.WebControls.Button btnTarget;
        protected global::System.Web.UI.WebControls.GridView gvRecords;
        protected global::System.Web.UI.WebControls.Button btnCreate;
    }
}
