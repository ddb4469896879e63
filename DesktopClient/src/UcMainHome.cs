/*
 * Serves as the home screen. On load it gives two toolstrips their images from resources named
 * after each item's Tag, wires hover image swaps, and starts a background worker. That worker
 * fills in the domain, server and per-type count labels through Invoke. A report item click opens
 * a computer-selection dialog and, on OK, a management dialog for the feature named by the tag,
 * while a configuration item click passes its index to the parent FormMain. _currentScope and
 * _isCurrentDomain are read both by the worker and by the report click handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.DirectoryServices.ActiveDirectory;
using CommonLib;

namespace DesktopClient
{
    public partial class UcMainHome : UserControl
    {
        public string _currentScope = "";
        public bool _isCurrentDomain = false;

        public UcMainHome()
        {
            InitializeComponent();
        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void UcMainHome_Load(object sender, EventArgs e)
        {
            // Resource names are "Home" plus the Tag, e.g. Tag "Services" loads "HomeServices",
            // hover swaps to "HomeServicesHover" and leaving restores it; a missing resource
            // leaves the image null.
            foreach (ToolStripDropDownButton item in bnReports.Items)
            {
                item.Image = Properties.Resources.ResourceManager.GetObject("Home" + item.Tag) as Image;
                item.MouseLeave += itemMainReport_MouseLeave;
                item.MouseEnter += itemMainReport_MouseHover;
            }

            // Management images use the Tag as the resource name itself, e.g. "smtpsettings", with
            // "smtpsettingshover" on mouse enter.
            foreach (ToolStripButton item in bnMgmt.Items)
            {
                item.Image = DesktopClient.Properties.Resources.ResourceManager.GetObject(item.Tag.ToString()) as Image;
                item.MouseEnter += new EventHandler(itemMgmt_MouseEnter);
                item.MouseLeave += new EventHandler(itemMgmt_MouseLeave);
            }
                       
            bnReports.Renderer = new ASNRenderer();
            bnMgmt.Renderer = new ASNRenderer();          
           

            // No completion or progress handler is attached, so results reach the controls only
            // through the Invoke calls inside DoWork.
            BackgroundWorker bgwCount = new BackgroundWorker();
            bgwCount.WorkerReportsProgress = true;
            bgwCount.DoWork += bgwCount_DoWork;
            bgwCount.WorkerSupportsCancellation = true;
            bgwCount.RunWorkerAsync();
        }

        void itemMgmt_MouseLeave(object sender, EventArgs e)
        {
            (sender as ToolStripItem).Image = DesktopClient.Properties.Resources.ResourceManager.GetObject(string.Format("{0}", (sender as ToolStripItem).Tag)) as Image;
        }

        void itemMgmt_MouseEnter(object sender, EventArgs e)
        {
            (sender as ToolStripItem).Image = DesktopClient.Properties.Resources.ResourceManager.GetObject(string.Format("{0}hover", (sender as ToolStripItem).Tag)) as Image;
        }

        void bgwCount_DoWork(object sender, DoWorkEventArgs e)
        {
            // The connected domain and its domain controller replace the designer's sample text.
            ScopeManagement scopeMgmt = SELNELIAUtil.AdnwNativeManager.GetScopeMgmt(_currentScope);
            // When the scope lookup returns null, both labels are set to empty strings, replacing
            // the designer's sample text.
            string domain = string.Empty, server = string.Empty;
            if (scopeMgmt != null)
            {
                string message;
                domain = scopeMgmt.DomainName;
                server = SELNELIAUtil.ServiceHelperUtilNative.GetConnectedDC(scopeMgmt, null, out message);
            }
            this.Invoke(new EventHandler(delegate
            {
                lblDomain.Text = domain;
                lblServer.Text = server;
            }));
            // Each ObjectType name selects a label named "lbl" + name + "Count", e.g. Computer
            // finds lblComputerCount anywhere under this control; a type with no such label yields
            // an empty array and UpdateLabel does nothing.
            foreach (ObjectType item in Enum.GetValues(typeof(ObjectType)))
            {
                // A fresh holder per iteration gives each invoked delegate its own count and label
                // set.
                struct_add holder = new struct_add();
                holder.count = SELNELIAUtil.ADActionUtilNative.GetObjectsCount(item, _currentScope, _isCurrentDomain);
                holder.ctrls = this.Controls.Find(string.Format("lbl{0}Count", item), true);                
                this.Invoke(new EventHandler(holder.UpdateLabel));
            }
        }

        /// <summary>
        /// Carries one count and its matching labels from the worker thread to the UI thread.
        /// </summary>
        private class struct_add
        {
            public int count;
            public Control[] ctrls;

            public void UpdateLabel(object sender,EventArgs e)
            {
                if (ctrls != null)
                {
                    if (ctrls.Length > 0)
                    {
                        // The label's current text is the format string, so "Total users : {0}"
                        // with count 42 becomes "Total users : 42"; once the placeholder is gone,
                        // a later call leaves the text unchanged.
                        ctrls[0].Text = string.Format(ctrls[0].Text, count);
                    }
                }
            }
        }

        void itemMainReport_MouseLeave(object sender, EventArgs e)
        {
            (sender as ToolStripItem).Image = DesktopClient.Properties.Resources.ResourceManager.GetObject(string.Format("Home{0}", (sender as ToolStripItem).Tag)) as Image;
        }

        void itemMainReport_MouseHover(object sender, EventArgs e)
        {
            (sender as ToolStripItem).Image = DesktopClient.Properties.Resources.ResourceManager.GetObject(string.Format("Home{0}Hover", (sender as ToolStripItem).Tag)) as Image;
        }
        private void lblHeaderConfig_Paint(object sender, PaintEventArgs e)
        {
            FormBase.PaintHeaderLabel(sender, e);
        }

        private void pnlStatistics_Paint(object sender, PaintEventArgs e)
        {
            LinearGradientBrush br = new LinearGradientBrush((sender as Panel).ClientRectangle, FormBase.themeManager.LabelHeaderBackColor, Color.White, LinearGradientMode.Horizontal);
            ColorBlend cb = new ColorBlend();

            cb.Positions = new[] { 0, 0.75f, 1 };
            cb.Colors = new[] { FormBase.themeManager.LabelHeaderBackColor, FormBase.StringToColor("ffffff"), FormBase.themeManager.LabelHeaderBackColor };

            br.InterpolationColors = cb;

            // Fills the whole panel with the theme's header back colour.
            SolidBrush s = new SolidBrush(FormBase.themeManager.LabelHeaderBackColor);
            e.Graphics.FillRectangle(s, (sender as Panel).ClientRectangle);
        }

        /// <summary>
        /// Items are indexed in designer order: Manage Domains 0, Search Setting 1, Mail Server
        /// Setting 2; the same index is stored on FormMain and passed to ShowConfigPanel.
        /// </summary>
        private void bnMgmt_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {           
            (this.ParentForm as FormMain)._configIndex = (bnMgmt.Items).IndexOf(e.ClickedItem);                
            (this.ParentForm as FormMain).ShowConfigPanel((bnMgmt.Items).IndexOf(e.ClickedItem));
        }



        private void bnReports_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            bool isDomain;
            FormComputerSelection fcs;
            AvailableFeatures af;
            ComputerSelection cs;
            UCAllMangement uca;
            // isDomain is false only when there is neither a current domain nor a named scope; for
            // example, a non-empty _currentScope alone makes it true.
            if (!_isCurrentDomain && string.IsNullOrEmpty(_currentScope))
            {
                isDomain = false;
            }
            else
            {
                isDomain = true;
            }
            fcs = new FormComputerSelection(isDomain, _isCurrentDomain, _currentScope, e.ClickedItem.Tag.ToString());
            FormBase.ShowChildDialog(this.ParentForm, fcs);
            if (fcs.DialogResult == DialogResult.OK)
            {
                // Tags such as "DiskSpace" or "SystemInfo" are parsed case-insensitively; a tag
                // with no matching AvailableFeatures member makes Enum.Parse throw.
                af = (AvailableFeatures)Enum.Parse(typeof(AvailableFeatures), e.ClickedItem.Tag.ToString(), true);
                cs = fcs._computerSelection;
                // Every report is opened for the Computer object type with the computers chosen in
                // the selection dialog.
                uca = new UCAllMangement(af, ObjectType.Computer, cs, _currentScope, _isCurrentDomain);
                uca.FormBorderStyle = FormBorderStyle.None;
                FormBase.ShowChildDialog(this.ParentForm, uca);
            }
        }
    }
}
