// Replacement for AjaxControlToolkit's DropDownExtender: the drop-down control (DropDownControlID)
// starts hidden and a click on the target control shows or hides it in the browser.
using System;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class DropDownExtender : Extender
    {
        public string DropDownControlID
        {
            get { return (string)ViewState["DropDownControlID"] ?? string.Empty; }
            set { ViewState["DropDownControlID"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Control dropDown = FindSibling(DropDownControlID);
            Control target = FindSibling(TargetControlID);
            if (dropDown == null || target == null)
                return;
            SetStyle(dropDown, "display", "none");
            SetClientClick(target, string.Format(
                "var p=document.getElementById('{0}');p.style.display=p.style.display=='none'?'block':'none';return false;",
                dropDown.ClientID));
        }
    }
}
