/*
 * Server page holding an object-creation control; its load handler is empty.
 */
namespace WebClient
{
    using System;
    public class Bulk_Object_Create : System.Web.UI.Page
    {
        protected UcADObjectCreate createAdObjs;
        protected void Page_Load(object sender, EventArgs e) {
        }
    }
}
