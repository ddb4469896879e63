/*
 * Theme settings page: on first load it checks the radio button matching the current theme. Save
 * writes the chosen theme through the service client held in Session["wcfclient"] and copies it
 * into Session["theme"]. Without Session["root"], the theme comes only from the session and Save
 * is disabled.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CommonLib;
using GeneralLib;
using IADManager;

namespace WebClient
{
    public class Display_Settings : BaseForm
    {
        protected Label lblResult;
        protected Label Label1;
        protected RadioButton rbGray;
        protected RadioButton rbBlue;
        protected RadioButton rbRed;
        protected Button btnSave;
        protected Button btnCancel;

        /// <summary>
        /// Typed view of the master page, so that SelectedPage can be set; the cast throws if the
        /// page runs under a different master.
        /// </summary>
        public new ConfigMaster Master
        {
            get { return (ConfigMaster)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ServiceClient client;
            string theme;
            string currentTheme;

            // Postbacks skip this, so the radio choice the user just made is not reset before
            // btnSave_Click reads it.
            if (Page.IsPostBack) return;

            Master.SelectedPage = AdminFeatures.DisplaySettings;

            client = (ServiceClient)Session["wcfclient"];
            theme = Session["theme"].ToString();

            if (HttpContext.Current.Session["root"] != null)
            {
                currentTheme = client.AdMgrInterface.GetTheme(HttpContext.Current.Session["user"].ToString(), HttpContext.Current.Session["root"].ToString()).ToLower();
            }
            else
            {
                btnSave.Enabled = false;
                currentTheme = theme.ToLower();
            }

            // The value was lower-cased first. "green" selects rbRed, and any other value leaves
            // all three buttons unchecked.
            switch (currentTheme)
            {
                case "gray":
                    rbGray.Checked = true;
                    break;
                case "blue":
                    rbBlue.Checked = true;
                    break;
                case "green":
                    rbRed.Checked = true;
                    break;
                default:
                    break;
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            ServiceClient client = null;
            string theme;

            // When neither gray nor blue is checked, including when none is checked, the theme
            // saved is "green".
            if (rbGray.Checked)
                theme = "gray";
            else if (rbBlue.Checked)
                theme = "blue";
            else
                theme = "green";

            client = (ServiceClient)Session["wcfclient"];
            // Needs both Session["user"] and Session["root"]. The service is updated before the
            // session copy changes, so a failing call leaves Session["theme"] as it was.
            client.AdMgrInterface.UpdateTheme(Session["user"].ToString(), HttpContext.Current.Session["root"].ToString(), theme);

            Session["theme"] = theme;

            lblResult.Text = "Theme set successfully.";
            lblResult.Visible = true;
        }
    }
}
