// Replacement for AjaxControlToolkit's ModalPopupExtender: the popup control (PopupControlID) is
// rendered hidden; Show() on the server, or a click on the target control in the browser, shows it
// over a darkened page. Any postback that does not call Show() hides it again.
using System;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class ModalPopupExtender : Extender
    {
        private bool shown;

        public string PopupControlID
        {
            get { return (string)ViewState["PopupControlID"] ?? string.Empty; }
            set { ViewState["PopupControlID"] = value; }
        }

        public string BackgroundCssClass
        {
            get { return (string)ViewState["BackgroundCssClass"] ?? "modalBackground"; }
            set { ViewState["BackgroundCssClass"] = value; }
        }

        public void Show()
        {
            shown = true;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Control popup = FindSibling(PopupControlID);
            if (popup == null)
                return;
            SetStyle(popup, "display", shown ? "block" : "none");
            SetStyle(popup, "position", "fixed");
            SetStyle(popup, "top", "60px");
            SetStyle(popup, "left", "50%");
            SetStyle(popup, "transform", "translateX(-50%)");
            SetStyle(popup, "z-index", "1001");
            Control target = FindSibling(TargetControlID);
            if (target != null)
                SetClientClick(target, string.Format(
                    "document.getElementById('{0}').style.display='block';document.getElementById('{1}').style.display='block';return false;",
                    popup.ClientID, ClientID));
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"{0}\" class=\"{1}\" style=\"display:{2};position:fixed;left:0;top:0;width:100%;height:100%;z-index:1000;\"></div>",
                ClientID, BackgroundCssClass, shown ? "block" : "none");
        }
    }
}
