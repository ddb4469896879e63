/*
 * Serves as the master page for the configuration screens and adjusts its side menu to match the
 * licensed admin features. On the first request only, it reads a feature dictionary from session
 * state. For the admin-management entry, it hides each menu control whose ID equals an
 * AdminFeatures name, then shows the IDs decoded from that entry's value. Content pages set
 * SelectedPage to highlight their own link.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using CommonLib;

namespace WebClient
{
    public partial class ConfigMaster : System.Web.UI.MasterPage
    {
        public AdminFeatures SelectedPage
        {
            // The hyperlink ID is "hl" plus the enum name, so ManageScopes finds hlManageScopes.
            set { ((HyperLink)ulMenu.FindControl("hl" + value.ToString())).CssClass = "actions-selected"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the initial GET, not on postbacks.
            if (!this.Page.IsPostBack)
            {
                CheckLicense();
            }
        }

        private void CheckLicense()
        {
            // To stop backward compatibility issue
            Dictionary<ScheduleFeature, int> features = (Dictionary<ScheduleFeature, int>)Session["features"];
            // With no "features" entry in session, the menu stays as the markup declares it.
            if (features != null)
            {
                foreach (KeyValuePair<ScheduleFeature, int> item in features)
                {
                    if (item.Key == ScheduleFeature.AdminMgmt)
                    {
                        // Hiding every item first means only the decoded features end up visible.
                        foreach (AdminFeatures enumFeatures in Enum.GetValues(typeof(AdminFeatures)))
                        {
                            Control c = ulMenu.FindControl(enumFeatures.ToString());
                            if (c != null)
                            {
                                c.Visible = false;
                            }
                        }

                        foreach (string enumFeatures in ConstString.GetAdminFeaturesFromCode(item.Value))
                        {
                            // Each decoded string must equal a control ID inside ulMenu.
                            ulMenu.FindControl(enumFeatures).Visible = true;
                        }
                    }
                }
            }
        }
    }
}
