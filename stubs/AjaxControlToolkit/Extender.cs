// Replacement for AjaxControlToolkit's extender base: an extender names the control it works on
// (TargetControlID), found in the same naming container. Renders nothing of its own.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class Extender : Control
    {
        public string TargetControlID
        {
            get { return (string)ViewState["TargetControlID"] ?? string.Empty; }
            set { ViewState["TargetControlID"] = value; }
        }

        protected Control FindSibling(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            for (Control c = NamingContainer; c != null; c = c.NamingContainer)
            {
                Control found = c.FindControl(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        protected static void SetStyle(Control c, string name, string value)
        {
            if (c is System.Web.UI.WebControls.WebControl)
                ((System.Web.UI.WebControls.WebControl)c).Style[name] = value;
            else if (c is System.Web.UI.HtmlControls.HtmlControl)
                ((System.Web.UI.HtmlControls.HtmlControl)c).Style[name] = value;
        }

        protected static void SetClientClick(Control c, string script)
        {
            if (c is System.Web.UI.WebControls.Button)
                ((System.Web.UI.WebControls.Button)c).OnClientClick = script;
            else if (c is System.Web.UI.WebControls.WebControl)
                ((System.Web.UI.WebControls.WebControl)c).Attributes["onclick"] = script;
            else if (c is System.Web.UI.HtmlControls.HtmlControl)
                ((System.Web.UI.HtmlControls.HtmlControl)c).Attributes["onclick"] = script;
        }
    }
}
