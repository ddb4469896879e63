namespace WebClient
{
    public partial class UcTableActions
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox tbKeyWord;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Button btnShoHideCol;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.Panel DropPanel;

        protected global::System.Web.UI.WebControls.LinkButton lnkCSV;

        protected global::System.Web.UI.WebControls.LinkButton lnkPDF;

        protected global::System.Web.UI.WebControls.LinkButton lnkExcel;

        protected global::System.Web.UI.WebControls.LinkButton lnkHTML;

        protected global::AjaxControlToolkit.DropDownExtender DropDownExtender1;

        protected global::System.Web.UI.WebControls.Button btnPrint;

        protected global::System.Web.UI.WebControls.Button btnRefresh;
    }
}
