/*
 * Sets which feature links the home page shows from the feature codes kept in session, and
 * redirects the browser to a page chosen in a modal postback. On the first load only, CheckLicense
 * hides the ComputerMgmt and AdminMgmt panel controls named in its feature enums, then shows those
 * the decoded codes name. It marks controls disabled when IsLicenseInValid returns true. On any
 * load whose postback target is "modalpostback", the event argument is followed only if IsLocalUrl
 * accepts it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CommonLib;
using System.Web.Script.Serialization;
using IADManager;

namespace WebClient
{
    public partial class Home : BaseForm
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Visibility set here persists in view state, so it only needs to run on the first
            // request.
            if (!IsPostBack)
            {
                CheckLicense();
            }
            if (String.Equals(Request.Params["__EVENTTARGET"], "modalpostback"))
            {
                string target = Request.Params["__EVENTARGUMENT"];
                // Only URLs on this site are followed, so a posted argument cannot send the user
                // to another host.
                if (IsLocalUrl(target))
                {
                    Response.Redirect(target);
                }
            }
        }

        private bool IsLocalUrl(string url)
        {
            if (String.IsNullOrEmpty(url))
                return false;
            // A URL with any control character, such as a tab or newline, is rejected rather than
            // cleaned.
            foreach (char ch in url)
            {
                if (Char.IsControl(ch))
                    return false;
            }
            string u = url.Trim();
            Uri absolute;
            // An absolute URL passes only with http or https and the same host and port as this
            // request, compared without regard to case.
            if (Uri.TryCreate(u, UriKind.Absolute, out absolute))
            {
                return (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps)
                    && String.Equals(absolute.Authority, Request.Url.Authority, StringComparison.OrdinalIgnoreCase);
            }
            // A relative path passes unless it starts with a form that browsers treat as
            // protocol-relative.
            return !u.StartsWith("//") && !u.StartsWith("/\\") && !u.StartsWith("\\");
        }

        private void CheckLicense()
        {
            // The session holds a map from schedule feature to an integer code; with no map,
            // nothing is hidden or shown.
            Dictionary<ScheduleFeature, int> features = (Dictionary<ScheduleFeature, int>)Session["features"];
            if (features == null)
                return;

            foreach (ScheduleFeature key in features.Keys)
            {
                switch (key)
                {
                    // Everything is hidden first, so a control stays visible only if this panel's
                    // code lists it.
                    case ScheduleFeature.ComputerMgmt:
                        Control reportDiv = divFeatures.FindControl(key.ToString());
                        foreach (AvailableFeatures f in Enum.GetValues(typeof(AvailableFeatures)))
                        {
                            Control c = reportDiv.FindControl(f.ToString());
                            if (c != null)
                                c.Visible = false;
                        }
                        // GetFeaturesFromCode turns the integer code into IDs of controls inside
                        // this panel.
                        foreach (string x1 in ConstString.GetFeaturesFromCode(features[key]))
                        {
                            reportDiv.FindControl(x1).Visible = true;
                        }
                        break;
                    case ScheduleFeature.AdminMgmt:
                        Control adminDiv = divAdminFeatures.FindControl(key.ToString());
                        Control c1;
                        foreach (AdminFeatures f in Enum.GetValues(typeof(AdminFeatures)))
                        {
                            c1 = (Control)adminDiv.FindControl(f.ToString());
                            if (c1 != null)
                                c1.Visible = false;
                        }
                        foreach (string x1 in ConstString.GetAdminFeaturesFromCode(features[key]))
                        {
                            adminDiv.FindControl(x1).Visible = true;
                        }
                        break;
                }
            }

            // This runs after the visibility pass, so disabling is applied on top of whatever was
            // shown.
            if (IsLicenseInValid())
            {
                foreach (AvailableFeatures f in Enum.GetValues(typeof(AvailableFeatures)))
                {
                    HtmlGenericControl c = (HtmlGenericControl)divAdminFeatures.FindControl(f.ToString());
                    if (c != null)
                        c.Disabled = true;
                }
            }
        }
    }
}
