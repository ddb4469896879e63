/*
 * Page code-behind holding a site map path control; its load handler does nothing.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebClient
{
    public class _Default : Page
    {
        protected SiteMapPath SiteMapPath1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
