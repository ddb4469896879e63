/*
 * Base page that sends any request without a session user to Logon.aspx and remembers the
 * requested URL. It also reports whether the licence recorded for the session's domain is
 * unusable.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using CommonLib;
using System.Collections.Generic;
using GeneralLib;

namespace WebClient
{
    public class BaseForm : System.Web.UI.Page
    {
        #region Overidden OnInit
        protected override void OnInit(EventArgs e)
        {
            if (Session["user"] == null)
            {
                // Session["targetutl"] keeps the full requested URL so that logon can return
                // there. Redirect ends the response, so base.OnInit never runs for these requests.
                Session["targetutl"] = Request.Url.ToString();
                HttpContext.Current.Response.Redirect("Logon.aspx");
            }

            base.OnInit(e);
        }
        #endregion

        #region IsLicenseInValid
        public bool IsLicenseInValid()
        {
            Dictionary<string, LicStatus> dict = (Dictionary<string, LicStatus>)Session["lic"];
            if (dict != null)
            {
                // Only Valid or Trial counts as licensed. A missing dictionary returns true, and a
                // domain with no entry makes the indexer throw.
                if (dict[Session["domain"].ToString()] == LicStatus.Valid)
                    return false;
                if (dict[Session["domain"].ToString()] == LicStatus.Trial)
                    return false;
            }
            else
                return true;

            return true;
        }
        #endregion
    }
}
