/*
 * A toolbar user control that turns its button and link clicks into string-argument events for the
 * host page to handle. Each handler raises its event only when a subscriber is attached. Search
 * uses the button text to switch between searching and clearing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using GeneralLib;

namespace WebClient
{
    public partial class UcTableActions : System.Web.UI.UserControl
    {
        public delegate void EventHandler(string arg);
        public event EventHandler Search;
        public event EventHandler ShowHideColumns;
        public event EventHandler Export;
        public event EventHandler Print;
        public event EventHandler Refresh;

        protected void Page_Load(object sender, EventArgs e)
        { 
        }

        protected void lnkExport_Click(object sender, EventArgs e)
        {
            // The argument is matched to the enum ignoring case, and unknown text throws before
            // Export is raised. ToString then passes the member's own spelling.
            GeneralLib.Export.FileType fileType = (GeneralLib.Export.FileType)Enum.Parse(typeof(GeneralLib.Export.FileType), ((LinkButton)sender).CommandArgument, true);

            if (Export != null)
            {
                Export(fileType.ToString());
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The button caption holds the state: "Search" runs a search and becomes "Clear", and
            // the next click resets both.
            if (btnSearch.Text == "Search")
            {
                btnSearch.Text = "Clear";

                if (Search != null)
                {
                    Search(tbKeyWord.Text);
                }
            }
            else
            {
                btnSearch.Text = "Search";
                tbKeyWord.Text = string.Empty;

                if (Search != null)
                {
                    // Subscribers get an empty keyword here, so they should treat empty as "no
                    // filter".
                    Search(tbKeyWord.Text);
                }
            }
        }

        protected void btnShoHideCol_Click(object sender, EventArgs e)
        {
            if (ShowHideColumns != null)
            {
                ShowHideColumns(string.Empty);
            }
        }

        protected void btnPrint_Click(object sender, EventArgs e)
        {
            if (Print != null)
            {
                Print(string.Empty);
            }
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            if (Refresh != null)
            {
                Refresh(string.Empty);
            }
        }
    }
}
