/*
 * Master page code that themes the layout and trims the admin menu using session state. On first
 * load it fills the label placeholders from session values and calls CheckLicense. CheckLicense
 * hides or shows the menu items under liAdminFeatures according to the licensed admin features
 * stored in session.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using CommonLib;

namespace WebClient
    {
    public partial class SiteMaster : MasterPage
        {
        protected void Page_Load (object sender, EventArgs e)
            {
            // The markup values hold a {0} placeholder that the session theme name fills.
            refStyleLink.Href = string.Format(refStyleLink.Href, Session["theme"]);
            imgLogo.ImageUrl = string.Format(imgLogo.ImageUrl, Session["theme"]);

            if (!Page.IsPostBack)
                {
                if (Session["message"] != null)
                    {
                    lblInfo.Visible = !string.IsNullOrEmpty(Session["message"].ToString());
                    lblInfo.Text = Session["message"].ToString();
                    }
                // With no root in session the scope reads "Empty"; the welcome text below needs
                // Session["user"] set, or ToString throws.
                lblScope.Text = string.Format(lblScope.Text, (Session["root"] ?? "Empty").ToString());
                hlUser.Text = string.Format("Welcome {0}", Session["user"].ToString());
                CheckLicense();
                }
            }

        private void CheckLicense ()
            {
            Dictionary<ScheduleFeature, int> dets;
            dets = (Dictionary<ScheduleFeature, int>)Session["features"];

            // Without a features dictionary nothing is hidden and the menu stays as the markup
            // defines it; only the AdminMgmt entry is acted on.
            if (dets != null)
                {
                foreach (var item in dets)
                    {
                    ScheduleFeature feature = item.Key;

                    if (feature == ScheduleFeature.AdminMgmt)
                        {
                        // Every admin item that exists is hidden first, then only those decoded
                        // from the entry's int value are shown. Each decoded name must match a
                        // control id under liAdminFeatures, because FindControl's result is used
                        // without a null check.
                        foreach (AdminFeatures af in Enum.GetValues(typeof(AdminFeatures)))
                            {
                            Control ctrl = liAdminFeatures.FindControl(af.ToString());
                            if (ctrl != null)
                                ctrl.Visible = false;
                            }
                        foreach (string item1 in ConstString.GetAdminFeaturesFromCode(item.Value))
                            {
                            liAdminFeatures.FindControl(item1).Visible = true;
                            }
                        }

                    }
                }
            }
        }
    }
