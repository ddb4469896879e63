using System;
using IADManager;

namespace WebClient
{
    /// <summary>
    /// Shows the properties of the service named by "service" on the computer named by "name",
    /// opened from the services list in a modal window.
    /// </summary>
    public class Windows_Service_Properties : BaseForm
    {
        protected System.Web.UI.HtmlControls.HtmlLink refStyleLink;
        protected UcServiceProperties ucServiceProperties;

        protected void Page_Load(object sender, EventArgs e)
        {
            refStyleLink.Href = string.Format(refStyleLink.Href, Session["theme"]);
            if (IsPostBack)
                return;

            ServiceClient client = (ServiceClient)Session["wcfclient"];
            string message;
            ucServiceProperties.SetProperties(client.AdMgrInterface.ServiceProperties(Request.QueryString["service"], Request.QueryString["name"],
                (Session["connectuser"] ?? string.Empty).ToString(), Session["root"].ToString(), (Session["connectpwd"] ?? string.Empty).ToString(), out message));
        }
    }
}
