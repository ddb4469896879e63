/*
 * Server page with an empty load handler; it adds no behavior.
 */
namespace WebClient
{
    using System;
    public class Bulk_Management : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
