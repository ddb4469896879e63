/*
 * Master page code-behind declaring a content placeholder, a label and two hyperlinks; its load
 * handler is empty.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebClient
{
    public class ScheduleMaster : MasterPage
    {
        protected ContentPlaceHolder cphContent;
        protected Label Label2;
        protected HyperLink hlList;
        protected HyperLink hlNewl;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
