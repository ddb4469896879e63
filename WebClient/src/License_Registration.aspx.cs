/*
 * Lets an administrator upload a licence XML file and see the licences the service holds. On first
 * load, Page_Load marks the registration menu entry and fills the grid. The upload button parses
 * the file and sends it as a string to the service client kept in session. It then shows the
 * service's reply, and reloads the grid only after a successful registration. The button handler
 * and LoadLicenses both expect a ServiceClient stored in session under "wcfclient".
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using CommonLib;
using IADManager;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Collections.Generic;

namespace WebClient
    {
    public partial class License_Registration : BaseForm
        {
        /// <summary>
        /// Typed view of the master page; the cast throws if this page is hosted by a master that
        /// is not a ConfigMaster.
        /// </summary>
        public ConfigMaster Master
            {
            get
                {
                return (ConfigMaster)Page.Master;
                }
            }
        protected void Page_Load (object sender, EventArgs e)
            {
            if (!IsPostBack)
                {
                Master.SelectedPage = AdminFeatures.Registration;
                LoadLicenses();
                }
            // Hidden on every request; the Click handler runs after Page_Load and shows it again,
            // so a message appears only on the postback that produced it.
            lblResult.Visible = false;
            }

        protected void btnRegister_Click(object sender, EventArgs e)
            {
            lblResult.Visible = true;
            // Failure style by default; only a true result from RegisterLicense switches it to the
            // success style.
            lblResult.CssClass = "result-false";
            if (fuLic.HasFile)
                {
                if (fuLic.PostedFile.FileName.EndsWith("xml", StringComparison.InvariantCultureIgnoreCase))
                    {
                    IADManager.ServiceClient eclient = (IADManager.ServiceClient)Session["wcfclient"];
                    XElement xlic;
                    // DTD processing is prohibited and no resolver is set, so a file that contains
                    // a DTD makes XElement.Load throw instead of loading.
                    XmlReaderSettings settings = new XmlReaderSettings
                        {
                        DtdProcessing = DtdProcessing.Prohibit,
                        XmlResolver = null,
                        IgnoreWhitespace = true
                        };
                    using (XmlReader reader = XmlReader.Create(fuLic.PostedFile.InputStream, settings))
                        {
                        xlic = XElement.Load(reader);
                        }
                    string licStr = null;
                    // licStr carries the service's reply whether registration succeeds or fails,
                    // and it is shown in both cases.
                    if (eclient.AdMgrInterface.RegisterLicense(xlic.ToString(), out licStr))
                        {
                        lblResult.CssClass = "result-true";
                        LoadLicenses();
                        }
                    lblResult.Text = GetResultFromLicStr(licStr);
                    return;
                    }
                lblResult.Text = "Please select the valid license file (.xml) to register. Please select xml files only.";
                return;
                }
            lblResult.Text = "Please select the license file (.xml) to register.";
            }

        private string GetResultFromLicStr (string licStr)
            {
            // The service answers with a plain message: the result, or why the licence was refused.
            return System.Web.HttpUtility.HtmlEncode(licStr);
            }


        private void LoadLicenses ()
            {
            IADManager.ServiceClient wcf = (IADManager.ServiceClient)Session["wcfclient"];
            // The licences are the service's one file, ADNMLicense.xml beside its program (one folder
            // above its settings), where RegisterLicense writes and ValidateLicenses reads them.
            List<LicenseInfo> lics = LicenseInfo.ConvertXmlToClasses(wcf.AdMgrInterface.LoadSettings(Path.Combine("..", ConstString.ADNMLicensefile)));
            string msg;
            // Status is keyed by domain name; a licence whose domain has no entry gets an empty
            // status cell.
            Dictionary<string, LicStatus> status = wcf.AdMgrInterface.ValidateLicenses(out msg);
            DataTable dt = new DataTable();
            dt.Columns.Add("feature");
            dt.Columns.Add("domain");
            dt.Columns.Add("scope");
            dt.Columns.Add("nooflics");
            dt.Columns.Add("from");
            dt.Columns.Add("until");
            dt.Columns.Add("applied");
            dt.Columns.Add("status");
            foreach (LicenseInfo lic in lics)
                {
                DataRow row = dt.Rows.Add();
                row["domain"] = lic.DomainName;
                row["from"] = lic.ValidFrom.ToShortDateString();
                row["until"] = lic.ValidUntil.ToShortDateString();
                // Cells not set here stay empty in the row.
                row["status"] = status.ContainsKey(lic.DomainName) ? status[lic.DomainName].ToString() : string.Empty;
                }

            gvLics.DataSource = dt;
            gvLics.DataBind();
            }
        }
    }
