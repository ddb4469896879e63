// Replacement for AjaxControlToolkit's TabContainer and TabPanel: the panels are declared directly
// inside the container; the container renders a header link per visible panel and shows only the
// active panel. A header click posts back, sets ActiveTabIndex and raises ActiveTabChanged.
// A panel that has been shown as the active one keeps WasLoadedOnce set across postbacks; a clicked
// panel has it set before the page's Load, so the page loads its content in the click's own request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    [ParseChildren(false)]
    [PersistChildren(true)]
    public class TabContainer : WebControl, IPostBackEventHandler
    {
        public event EventHandler ActiveTabChanged;

        public TabContainer() : base(HtmlTextWriterTag.Div)
        {
        }

        public List<TabPanel> Tabs
        {
            get { return Controls.OfType<TabPanel>().ToList(); }
        }

        public int ActiveTabIndex
        {
            get { return (int?)ViewState["ActiveTabIndex"] ?? 0; }
            set { ViewState["ActiveTabIndex"] = value; }
        }

        public TabPanel ActiveTab
        {
            get
            {
                List<TabPanel> tabs = Tabs;
                int index = ActiveTabIndex;
                return index >= 0 && index < tabs.Count ? tabs[index] : null;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Page.PreLoad += delegate
            {
                if (Page.Request.Form["__EVENTTARGET"] == UniqueID)
                    Tabs[int.Parse(Page.Request.Form["__EVENTARGUMENT"])].WasLoadedOnce = true;
            };
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
            int index = int.Parse(eventArgument);
            if (index == ActiveTabIndex)
                return;
            ActiveTabIndex = index;
            if (ActiveTabChanged != null)
                ActiveTabChanged(this, EventArgs.Empty);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (ActiveTab != null)
                ActiveTab.WasLoadedOnce = true;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            List<TabPanel> tabs = Tabs;
            writer.Write("<div class=\"tab-header\">");
            for (int i = 0; i < tabs.Count; i++)
            {
                if (!tabs[i].Visible)
                    continue;
                writer.Write("<a class=\"{0}\" href=\"javascript:{1}\">{2}</a> ",
                    i == ActiveTabIndex ? "tab-active" : "tab",
                    HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, i.ToString(), true)),
                    HttpUtility.HtmlEncode(tabs[i].HeaderText));
            }
            writer.Write("</div>");
            for (int i = 0; i < tabs.Count; i++)
            {
                tabs[i].Style["display"] = i == ActiveTabIndex ? "block" : "none";
                tabs[i].RenderControl(writer);
            }
        }
    }

    [ParseChildren(false)]
    [PersistChildren(true)]
    public class TabPanel : WebControl
    {
        public TabPanel() : base(HtmlTextWriterTag.Div)
        {
        }

        public string HeaderText
        {
            get { return (string)ViewState["HeaderText"] ?? string.Empty; }
            set { ViewState["HeaderText"] = value; }
        }

        public bool WasLoadedOnce
        {
            get { return (bool?)ViewState["WasLoadedOnce"] ?? false; }
            set { ViewState["WasLoadedOnce"] = value; }
        }

    }
}
