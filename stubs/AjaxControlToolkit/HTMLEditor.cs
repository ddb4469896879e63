// Replacement for AjaxControlToolkit's HTMLEditor.Editor: a text area holding the HTML content,
// which posts back into Content.
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit.HTMLEditor
{
    public class Editor : WebControl, IPostBackDataHandler
    {
        public string Content
        {
            get { return (string)ViewState["Content"] ?? string.Empty; }
            set { ViewState["Content"] = value; }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Textarea; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "10");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(HttpUtility.HtmlEncode(Content));
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            Content = postCollection[postDataKey] ?? string.Empty;
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
