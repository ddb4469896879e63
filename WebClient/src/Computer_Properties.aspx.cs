/*
 * Shows management data for one computer, named by the "name" query string, in a tab container.
 * Each tab holds a SystemProperties user control loaded from an .ascx file named after the tab's
 * CssClass. The first request opens the tab chosen by the "feature" query string, and other tabs
 * get their control when the user switches to them. On each postback Page_Load re-creates every
 * opened tab's control, and since the control's ID equals the CssClass, the column and
 * object-selector handlers can find the active tab's control. A hidden field carries the indices
 * of the opened tabs, and the session's license features decide which tabs are visible.
 */
using System;
using System.Collections.Generic;
using System.Web.Security;
using AjaxControlToolkit;
using CommonLib;
using GeneralLib;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

namespace WebClient
{
	public partial class Computer_Properties : BaseForm
	{
		
        protected void Page_Load(object sender, EventArgs e)
        {
            // The link's Href holds a format placeholder filled with the session's theme name, and
            // it is set before the session check, so the style applies even when the page stops
            // early.
            refStyleLink.Href = string.Format(refStyleLink.Href, Session["theme"]);
            // Without a "root" session entry the page stops here: no tab is built and no license
            // check runs.
            if (Session["root"] == null)
                return;

            int index = 0;
            List<string> loadedFeatures;
            // Rebuilt on each request from the tabs re-created below, so it lists only tabs
            // present on this request.
            hfViewedFileds.Value = string.Empty;
            // A first visit drops any list left from an earlier view of the page; a postback keeps
            // it.
            Session["loadedfeatures"] = (this.Page.IsPostBack ? Session["loadedfeatures"] : null);
            if (Session["loadedfeatures"] == null)
                loadedFeatures = new List<string>();
            else
                loadedFeatures = ((List<string>)Session["loadedfeatures"]);

            SystemProperties controlToLoad;
            foreach (TabPanel control in tcComProp.Tabs)
            {
                // A tab that already holds a control with this ID is skipped, so its control is
                // never added twice.
                if (control.WasLoadedOnce && control.FindControl(control.CssClass) == null)
                {
                    // Dynamically added controls do not survive between requests, so each opened
                    // tab's control must be added again here for its state and events to work.
                    controlToLoad = (SystemProperties)LoadControl(string.Format("{0}.ascx", control.CssClass));
                    controlToLoad.ID = control.CssClass;
                    control.Controls.Add(controlToLoad);
                    // LoadProperties runs only while the control reports it has not loaded yet.
                    if (!controlToLoad.LoadedOnce)
                    {
                        controlToLoad.LoadProperties(Request.QueryString["name"]);
                        controlToLoad.LoadedOnce = true;
                    }
                    // Indices are appended with no separator, so tabs 0 and 3 give "03".
                    hfViewedFileds.Value += index.ToString();
                }
                index++;
            }

            // Everything below sets up only the first view of the page.
            if (this.Page.IsPostBack)
                return;

            // HtmlEncode keeps the name from the query string from being rendered as markup.
            lblComp.Text = Server.HtmlEncode(Request.QueryString["name"]);
            int tabIndex = -1;
            // Parsing ignores case and throws when "feature" is missing or not a member name; for
            // example "services" becomes Services, which gives tab 1.
            AvailableFeatures feature = (AvailableFeatures) Enum.Parse(typeof (AvailableFeatures), Request.QueryString["feature"],true);
            switch (feature)
            {
                case AvailableFeatures.Properties:
                    tabIndex = 0;
                    break;
                case AvailableFeatures.Services:
                    tabIndex = 1;
                    break;
                case AvailableFeatures.Processes:
                    tabIndex = 2;
                    break;
                case AvailableFeatures.Programs:
                    tabIndex = 3;
                    break;
                case AvailableFeatures.Devices:
                    tabIndex = 4;
                    break;
                case AvailableFeatures.UserRights:
                    tabIndex = 5;
                    break;
                // The system information features share the system information tab at position 6.
                case AvailableFeatures.SystemInfo:
                case AvailableFeatures.DiskSpace:
                case AvailableFeatures.Share:
                case AvailableFeatures.Sessions:
                case AvailableFeatures.Environment:
                    tabIndex = 6;
                    break;
            }

            // Setting WasLoadedOnce below makes the loop above re-create this tab's control on
            // each postback.
            TabPanel tab = tcComProp.Tabs[tabIndex];
            controlToLoad = (SystemProperties)LoadControl(string.Format("{0}.ascx", tab.CssClass));
            controlToLoad.ID = tab.CssClass;
            tab.Controls.Add(controlToLoad);
            tab.WasLoadedOnce = true;
            controlToLoad.LoadProperties(Request.QueryString["name"]);
            tcComProp.ActiveTabIndex = tabIndex;
            // The hidden field starts with just this index, for example "6" for DiskSpace.
            hfViewedFileds.Value = tabIndex.ToString();
            loadedFeatures.Add(controlToLoad.ID);
            Session["loadedfeatures"] = loadedFeatures;
            CheckLicense();
        }

        /// <summary>
        /// CheckLicense
        /// </summary>
        private void CheckLicense()
        {
            // This is null when the session holds no feature table, but the container's visibility
            // is still set before that check.
            Dictionary<ScheduleFeature, int> features = (Dictionary<ScheduleFeature, int>) Session["features"];

            // A true result from the base page's license check hides the whole tab container.
            tcComProp.Visible = !IsLicenseInValid();
            if (features == null)
                return;
            foreach (KeyValuePair<ScheduleFeature, int> feature in features)
            {
                if (feature.Key == ScheduleFeature.ComputerMgmt)
                {
                    foreach (TabPanel tabPanel in tcComProp.Tabs)
                    {
                        tabPanel.Visible = false;
                    }
                    // Once the ComputerMgmt entry is found, every tab is hidden except
                    // system information, which is always shown, and the feature code then turns the
                    // other tabs back on one by one.
                    tcComProp.Tabs[6].Visible = true;

                    // The entry's integer code is turned into feature names, and each name is
                    // parsed ignoring case; a name that is not a member throws. Names from the
                    // system information group match no case below and leave tab 6 as it is.
                    foreach (string str in CommonLib.ConstString.GetFeaturesFromCode(feature.Value))
                    {
                        switch ((AvailableFeatures)Enum.Parse(typeof(AvailableFeatures),str,true))
                        {
                            case AvailableFeatures.Properties:
                                tcComProp.Tabs[0].Visible = true;
                                // continue moves on to the next feature name.
                                continue;
                            case AvailableFeatures.Services:
                                tcComProp.Tabs[1].Visible = true;
                                continue;
                            case AvailableFeatures.Processes:
                                tcComProp.Tabs[2].Visible = true;
                                continue;
                            case AvailableFeatures.Programs:
                                tcComProp.Tabs[3].Visible = true;
                                continue;
                            case AvailableFeatures.Devices:
                                tcComProp.Tabs[4].Visible = true;
                                continue;
                            case AvailableFeatures.UserRights:
                                tcComProp.Tabs[5].Visible = true;
                                continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// tcComProp_ActiveTabChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// 
        protected void tcComProp_ActiveTabChanged(object sender, EventArgs e)
        {
            // The control added here loads its data at once. Page_Load rebuilds it on later
            // requests, when WasLoadedOnce is true.
            if (!tcComProp.ActiveTab.WasLoadedOnce)
            {
                SystemProperties controlToLoad = (SystemProperties)LoadControl(string.Format("{0}.ascx", tcComProp.ActiveTab.CssClass));
                controlToLoad.ID = tcComProp.ActiveTab.CssClass;
                tcComProp.ActiveTab.Controls.Add(controlToLoad);
                controlToLoad.LoadProperties(Request.QueryString["name"]);
                controlToLoad.LoadedOnce = true;
                tcComProp.ActiveTab.WasLoadedOnce = true;
            }

            // Rebuilt from every tab marked as loaded, so tabs 0, 1 and 6 give "016".
            int index = 0;
            hfViewedFileds.Value = string.Empty;
            foreach (TabPanel current in tcComProp.Tabs)
            {
                if (current.WasLoadedOnce)
                    hfViewedFileds.Value += index.ToString();
                index++;
            }
        }

        protected void ucShowHideCols_Click(object sender, EventArgs e)
        {
            // The control was given the tab's CssClass as its ID when it was added, so this finds
            // it; a tab without a control gives null and nothing happens.
            SystemProperties properties = (SystemProperties)tcComProp.ActiveTab.FindControl(tcComProp.ActiveTab.CssClass);
            if ((properties == null))
                return;
            // Reloads the data for the computer named in the query string.
            properties.LoadProperties(Request.QueryString["name"]);
        }

        protected void ucObjSelector_Uc_Click(object sender, EventArgs e)
        {
            SystemProperties properties = (SystemProperties)tcComProp.ActiveTab.FindControl(tcComProp.ActiveTab.CssClass);
            if ((properties == null))
                return;
            // Hands the objects picked in the selector to the active tab's control.
            properties.ObjectSelected(ucObjSelector.GetSelectedObjects());
        }

        public void ShowAddRemoveColumnsDialog(AvailableFeatures feature)
        {
            // Opens the page's column dialog for the given feature.
            ucShowHideCols.Show(feature);
        }

        public void ShowObjectSelector(bool multiSelect, ObjectType accType, string scope)
        {
            // Opens the page's object selector with the given selection mode, object type and
            // scope.
            ucObjSelector.Show(multiSelect, accType, scope);
        }
	}
}
