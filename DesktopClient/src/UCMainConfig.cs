/*
 * Shows a settings screen as a WinForms UserControl, with a header row of flat, button-styled
 * radio buttons above a panel that fills the rest. The constructor stores the scope and domain
 * flag, then checks the button chosen by configIndex, which raises that button's CheckedChanged
 * handler. Each handler builds a new page and puts it in pnlMain, mostly through ShowControls,
 * which clears the panel first. The Scope Management and Configuration properties pages receive
 * the stored scope and flag, while the search and mail pages take no arguments.
 */
using GeneralLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using CommonLib;
using SELNELIAUtil;


namespace DesktopClient
{
    /// <summary>
    /// Settings page whose header radio buttons, drawn as buttons, swap the page shown in pnlMain.
    /// Only one page is shown at a time.
    /// </summary>
    public class UCMainConfig : UserControl
    {
        /// <summary>
        /// Scope handed to the Scope Management and Configuration properties pages each time one of
        /// them is built.
        /// </summary>
        string _currentScope;
        /// <summary>
        /// Flag handed, together with _currentScope, to those same two pages.
        /// </summary>
        bool _isCurrentDomain;

        public UCMainConfig(int configIndex, string scope, bool isCurrentDomain)
        {
            InitializeComponent();
            FormBase.ApplySecondMenuDesign(pnlHeader);
            _currentScope = scope;
            _isCurrentDomain = isCurrentDomain;
            // Fields are set before the switch because checking the Scope Management button runs
            // its handler at once, and that handler reads them. Any index outside 0 to 3 checks no
            // button, so the area below stays empty.
            switch (configIndex)
            {
                case 0:
                    rbScopeManagement.Checked = true;
                    break;
                case 1:
                    rbSearchSettings.Checked = true;
                    break;
                case 2:
                    rbMailServerSetting.Checked = true;
                    break;
                case 3:
                    rbConfiguration.Checked = true;
                    break;
            }


        }


        private void rbScopeManagement_CheckedChanged(object sender, EventArgs e)
        {
            // All four buttons sit in pnlHeader, so checking one unchecks the one checked before,
            // and both raise CheckedChanged; this test lets only the newly checked button build a
            // page.
            if (rbScopeManagement.Checked)
            {
                // The page is built here on the UI thread. A worker marshalling back with Invoke
                // fails when the button is checked from the constructor (configIndex 0), before
                // the control has a window handle, and the page then never shows.
                UCScopeManagement page = new UCScopeManagement(_currentScope, _isCurrentDomain);
                page.TopLevel = false; // to add to another control
                page.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                ShowControls(page);
            }
        }

        private void rbSearchSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSearchSettings.Checked)
            {
                // A new page is built on every check, so switching back to this tab shows a fresh
                // instance rather than the one shown before.
                UCMainSearchSettings page = new UCMainSearchSettings();
                page.TopLevel = false; // to add to another control
                page.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                ShowControls(page);
            }
        }

        private void rbMailServerSetting_CheckedChanged(object sender, EventArgs e)
        {
            if (rbMailServerSetting.Checked)
            {
                UCMailConfiguration page = new UCMailConfiguration();
                page.TopLevel = false; // to add to another control
                page.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                // Unlike the ShowControls path, this one does not set Dock to Fill, so the page
                // keeps its own size inside pnlMain.
                pnlMain.Controls.Clear();
                pnlMain.Controls.Add(page);
                page.Show();
                
            }
        }

        /// <summary>
        /// Replaces whatever pnlMain shows with the given control, stretched to fill the panel.
        /// </summary>
        private void ShowControls(Control control)
        {
            pnlMain.Controls.Clear();
            control.Dock = DockStyle.Fill;
            pnlMain.Controls.Add(control);
            control.Show();
        }


        private void tbConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            // The same guard as the other handlers, so the button being unchecked does nothing.
            if (!rbConfiguration.Checked)
                return;
            UCMainConfigProperties page = new UCMainConfigProperties(_currentScope, _isCurrentDomain);
            ShowControls(page);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a one-column table: the first row is a fixed 26 pixels for pnlHeader, and the
        /// second takes the remaining height for pnlMain, which is 389 of 415 pixels at design
        /// size.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.rbMailServerSetting = new System.Windows.Forms.RadioButton();
            this.rbScopeManagement = new System.Windows.Forms.RadioButton();
            this.rbSearchSettings = new System.Windows.Forms.RadioButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.rbConfiguration = new System.Windows.Forms.RadioButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlMain, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(765, 415);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.rbConfiguration);
            this.pnlHeader.Controls.Add(this.rbMailServerSetting);
            this.pnlHeader.Controls.Add(this.rbScopeManagement);
            this.pnlHeader.Controls.Add(this.rbSearchSettings);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(765, 26);
            this.pnlHeader.TabIndex = 0;
            // 
            // rbMailServerSetting
            // 
            this.rbMailServerSetting.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbMailServerSetting.AutoSize = true;
            this.rbMailServerSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbMailServerSetting.Location = new System.Drawing.Point(280, 0);
            this.rbMailServerSetting.Margin = new System.Windows.Forms.Padding(0);
            this.rbMailServerSetting.Name = "rbMailServerSetting";
            this.rbMailServerSetting.Size = new System.Drawing.Size(108, 25);
            this.rbMailServerSetting.TabIndex = 6;
            this.rbMailServerSetting.TabStop = true;
            this.rbMailServerSetting.Text = "Mail Server Setting";
            this.rbMailServerSetting.UseVisualStyleBackColor = true;
            this.rbMailServerSetting.CheckedChanged += new System.EventHandler(this.rbMailServerSetting_CheckedChanged);
            // 
            // rbScopeManagement
            // 
            this.rbScopeManagement.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbScopeManagement.AutoSize = true;
            this.rbScopeManagement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbScopeManagement.Location = new System.Drawing.Point(129, 0);
            this.rbScopeManagement.Margin = new System.Windows.Forms.Padding(0);
            this.rbScopeManagement.Name = "rbScopeManagement";
            this.rbScopeManagement.Size = new System.Drawing.Size(115, 25);
            this.rbScopeManagement.TabIndex = 3;
            this.rbScopeManagement.TabStop = true;
            this.rbScopeManagement.Text = "Scope Management";
            this.rbScopeManagement.UseVisualStyleBackColor = true;
            this.rbScopeManagement.CheckedChanged += new System.EventHandler(this.rbScopeManagement_CheckedChanged);
            // 
            // rbSearchSettings
            // 
            this.rbSearchSettings.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbSearchSettings.AutoSize = true;
            this.rbSearchSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSearchSettings.Location = new System.Drawing.Point(0, 1);
            this.rbSearchSettings.Margin = new System.Windows.Forms.Padding(0);
            this.rbSearchSettings.Name = "rbSearchSettings";
            this.rbSearchSettings.Size = new System.Drawing.Size(89, 25);
            this.rbSearchSettings.TabIndex = 0;
            this.rbSearchSettings.TabStop = true;
            this.rbSearchSettings.Text = "Search Setting";
            this.rbSearchSettings.UseVisualStyleBackColor = true;
            this.rbSearchSettings.CheckedChanged += new System.EventHandler(this.rbSearchSettings_CheckedChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 26);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(765, 389);
            this.pnlMain.TabIndex = 1;
            // 
            // rbConfiguration
            // 
            this.rbConfiguration.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbConfiguration.AutoSize = true;
            this.rbConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbConfiguration.Location = new System.Drawing.Point(422, 0);
            this.rbConfiguration.Margin = new System.Windows.Forms.Padding(0);
            this.rbConfiguration.Name = "rbConfiguration";
            this.rbConfiguration.Size = new System.Drawing.Size(130, 25);
            this.rbConfiguration.TabIndex = 8;
            this.rbConfiguration.TabStop = true;
            this.rbConfiguration.Text = "Configuration properties";
            this.rbConfiguration.UseVisualStyleBackColor = true;
            this.rbConfiguration.CheckedChanged += new System.EventHandler(this.tbConfiguration_CheckedChanged);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            // 
            // UCMainConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCMainConfig";
            this.Size = new System.Drawing.Size(765, 415);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer container, disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnlHeader;
        private RadioButton rbMailServerSetting;
        private RadioButton rbScopeManagement;
        private RadioButton rbSearchSettings;
        private Panel pnlMain;
        private RadioButton rbConfiguration;
        private BackgroundWorker backgroundWorker1;
    }
}
