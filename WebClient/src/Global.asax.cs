/*
 * Hooks the ASP.NET application and session lifecycle events, but every handler body is empty, so
 * nothing runs at startup, on errors, or when a session begins or ends.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace WebClient
{
    public class Global : System.Web.HttpApplication
    {
        private void Application_Start(object sender, EventArgs e)
        {

        }

        private void Application_End(object sender, EventArgs e)
        {
        }

        private void Application_Error(object sender, EventArgs e)
        {
        }

        private void Session_Start(object sender, EventArgs e)
        {
        }

        private void Session_End(object sender, EventArgs e)
        {
        }
    }
}
