namespace WebClient {
    
    
    public partial class Home {
        
        /// <summary>
        /// Label1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        /// divFeatures control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFeatures;
        
        /// <summary>
        /// ComputerMgmt control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ComputerMgmt;
        
        /// <summary>
        /// Services control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Services;
        
        /// <summary>
        /// Processes control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Processes;
        
        /// <summary>
        /// Programs control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Programs;
        
        /// <summary>
        /// Devices control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Devices;
        
        /// <summary>
        /// UserRights control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl UserRights;
        
        /// <summary>
        /// Share control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Share;
        
        /// <summary>
        /// Sessions control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Sessions;
        
        /// <summary>
        /// DiskSpace control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DiskSpace;
        
        /// <summary>
        /// Environment control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Environment;
        
        /// <summary>
        /// Properties control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Properties;
        
        /// <summary>
        /// SystemInfo control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SystemInfo;
        
        /// <summary>
        /// Actions control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Actions;
        
        /// <summary>
        /// dicSchedules control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dicSchedules;
        
        /// <summary>
        /// divAdminFeatures control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAdminFeatures;
        
        /// <summary>
        /// Label2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label2;
        
        /// <summary>
        /// AdminMgmt control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AdminMgmt;
        
        /// <summary>
        /// ManageScopes control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ManageScopes;
        
        /// <summary>
        /// SearchSettings control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SearchSettings;
        
        /// <summary>
        /// DisplaySettings control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DisplaySettings;
        
        /// <summary>
        /// MailConfiguration control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MailConfiguration;
        
        /// <summary>
        /// Registration control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Registration;
    }
}
