// Replacement for AjaxControlToolkit's ModalPopupExtender: the popup control (PopupControlID) is shown
// over a darkened page after Show() on the server, or a click on the target control in the browser.
// Whether it is shown is posted back with the form, so postbacks from inside the popup keep it open;
// a click on OkControlID or CancelControlID closes it (and still posts back when that control does).
using System;
using System.Collections.Specialized;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class ModalPopupExtender : Extender, IPostBackDataHandler
    {
        private bool shown;

        public string PopupControlID
        {
            get { return (string)ViewState["PopupControlID"] ?? string.Empty; }
            set { ViewState["PopupControlID"] = value; }
        }

        public string OkControlID
        {
            get { return (string)ViewState["OkControlID"] ?? string.Empty; }
            set { ViewState["OkControlID"] = value; }
        }

        public string CancelControlID
        {
            get { return (string)ViewState["CancelControlID"] ?? string.Empty; }
            set { ViewState["CancelControlID"] = value; }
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

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            shown = postCollection[postDataKey] == "1";
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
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
            SetStyle(popup, "left", "0");
            SetStyle(popup, "right", "0");
            SetStyle(popup, "margin", "0 auto");
            SetStyle(popup, "width", "fit-content");
            SetStyle(popup, "z-index", "1001");
            string show = string.Format("document.getElementById('{0}').value='1';document.getElementById('{1}').style.display='block';document.getElementById('{0}_back').style.display='block';",
                ClientID, popup.ClientID);
            string hide = string.Format("document.getElementById('{0}').value='0';document.getElementById('{1}').style.display='none';document.getElementById('{0}_back').style.display='none';",
                ClientID, popup.ClientID);
            Control target = FindSibling(TargetControlID);
            if (target != null)
                SetClientClick(target, show + "return false;");
            foreach (string id in new[] { OkControlID, CancelControlID })
            {
                Control button = FindSibling(id);
                if (button != null)
                    SetClientClick(button, hide);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"hidden\" name=\"{0}\" id=\"{1}\" value=\"{2}\" />", UniqueID, ClientID, shown ? "1" : "0");
            writer.Write("<div id=\"{0}_back\" class=\"{1}\" style=\"display:{2};position:fixed;left:0;top:0;width:100%;height:100%;z-index:1000;\"></div>",
                ClientID, BackgroundCssClass, shown ? "block" : "none");
        }
    }
}
