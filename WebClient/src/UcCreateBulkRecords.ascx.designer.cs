namespace WebClient {
    
    
    public partial class UcCreateBulkRecords {
        
        /// <summary>
        /// Label1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        /// tbNoOfRecords control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbNoOfRecords;
        
        /// <summary>
        /// nudNoOfRecords control.
        /// </summary>
        protected global::AjaxControlToolkit.NumericUpDownExtender nudNoOfRecords;
        
        /// <summary>
        /// Label2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label2;
        
        /// <summary>
        /// tbStartIndex control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbStartIndex;
        
        /// <summary>
        /// nudStartIndex control.
        /// </summary>
        protected global::AjaxControlToolkit.NumericUpDownExtender nudStartIndex;
    }
}
