/*
 * Edits the search settings for users, groups and computers, each held in one query-settings user
 * control. On first load it marks the master page's selected feature and fills the controls from
 * the stored XML. Saving collects the three controls into a SearchSetting, serializes it and
 * writes it through the service client kept in session under "wcfclient".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CommonLib;
using IADManager;
namespace WebClient
{
    public partial class AD_Search_Settings : BaseForm
    {
        public ConfigMaster Master
        {
            get { return (ConfigMaster)Page.Master; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The object types are assigned on every request, postbacks included, so the controls
            // have them set before a click handler reads their data.
            userSettings.AccType = ObjectType.User;
            groupSettings.AccType = ObjectType.Group;
            computerSettings.AccType = ObjectType.Computer;
            if (!Page.IsPostBack)
            {
                Master.SelectedPage = AdminFeatures.SearchSettings;
                Initialize();
            }
            // Hidden on every load. btnSave_Click runs after Page_Load, so the label shows only in
            // the response to a save.
            lblResult.Visible = false;
        }

        /// <summary>
        /// load current settings
        /// </summary>
        private void Initialize()
        {
            ServiceClient client = (ServiceClient)Session["wcfclient"];
            // Reads the stored XML through the service client kept in session; a type with no
            // entry there (no file yet) starts with the default settings.
            SearchSetting settings = SearchSetting.GetInstanceFromXmlString(client.AdMgrInterface.LoadSettings("SearchSettings.xml"));
            userSettings.LoadData(settings.searchPars[ObjectType.User]);
            computerSettings.LoadData(settings.searchPars[ObjectType.Computer]);
            groupSettings.LoadData(settings.searchPars[ObjectType.Group]);
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Starts from a new instance rather than the loaded settings, so each of the three
            // entries is taken from the controls' current values.
            SearchSetting settings = new SearchSetting();
            settings.searchPars[ObjectType.User] = userSettings.GetData();
            settings.searchPars[ObjectType.Group] = groupSettings.GetData();
            settings.searchPars[ObjectType.Computer] = computerSettings.GetData();

            string xmlString = SearchSetting.GetXmlStringFromInstance(settings);
            ServiceClient client = (ServiceClient)Session["wcfclient"];
           
            client.AdMgrInterface.SaveSettings(xmlString, "SearchSettings.xml");
            lblResult.Visible = true;
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
        }
    }
}
