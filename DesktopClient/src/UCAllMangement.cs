/*
 * Shows one computer's management data in a tabbed window with a title header, a toolbar naming
 * the selected computer with a button to pick another, one tab per feature, and a Close button.
 * The constructor stores the computer selection, scope and domain flag, and selects the tab whose
 * Tag names the opening feature. After Load, a background worker hands the first LoadProperties
 * call back to the UI thread. Each later tab switch parses that tab's Tag into the feature field
 * and calls LoadProperties, which passes a ConnectionInfo to the tab's report control, fetches and
 * shows the system facts, or embeds an AD properties form. Changing the computer clears every
 * loaded flag and reloads only the current tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SELNELIAUtil;
using CommonLib;
namespace DesktopClient
{
    public class UCAllMangement : FormBase
    {
        /// <summary>
        /// components holds the tooltip and binding navigator that InitializeComponent creates with
        /// it, and is disposed here. Child controls are disposed through base.Dispose, since they
        /// sit in the Controls tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


       
        /// <summary>
        /// Lays out a one-column table with four rows: a 20-pixel header label, a 25-pixel toolbar
        /// panel docked right, the tab container filling the rest, and a 25-pixel bottom panel
        /// holding the Close button. Tabs appear in the order they are added to tabconProperties,
        /// so General (Tag "SystemInfo") is last. Each tab's Tag is the AvailableFeatures name that
        /// the selection handler parses. The Close button's DialogResult closes the window only
        /// when it is shown with ShowDialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAllMangement));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bnOptions = new System.Windows.Forms.BindingNavigator(this.components);
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.lblSelectedComputer = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnChangeComputer = new System.Windows.Forms.ToolStripButton();
            this.pnlTabcontainer = new System.Windows.Forms.Panel();
            this.tabconProperties = new GeneralLib.FormUtil.ASNTabControl();
            this.Propertiestabpage = new System.Windows.Forms.TabPage();
            this.tabPageSystemInfo = new System.Windows.Forms.TabPage();
            this.lblInstalledMemoryGIOthers = new System.Windows.Forms.Label();
            this.lblManufactureGIOthers = new System.Windows.Forms.Label();
            this.lblProcessorGIOthers = new System.Windows.Forms.Label();
            this.lblComputerNameGIOthers = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.lblSystemTypeGIOthers = new System.Windows.Forms.Label();
            this.lblDomainNameGIOthers = new System.Windows.Forms.Label();
            this.lblProductIdGIOthers = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.Servicestabpage = new System.Windows.Forms.TabPage();
            this.ucccrServices = new DesktopClient.UCCommonConfigReports();
            this.ProgramstabPage = new System.Windows.Forms.TabPage();
            this.ucccrPrograms = new DesktopClient.UCCommonConfigReports();
            this.ProcessestabPage = new System.Windows.Forms.TabPage();
            this.ucccrProcesses = new DesktopClient.UCCommonConfigReports();
            this.DevicestabPage = new System.Windows.Forms.TabPage();
            this.ucccrDevices = new DesktopClient.UCCommonConfigReports();
            this.UserRihtstabPage = new System.Windows.Forms.TabPage();
            this.ucccrUserRights = new DesktopClient.UCCommonConfigReports();
            this.tabPageDiskInfo = new System.Windows.Forms.TabPage();
            this.ucccrDiskInfo = new DesktopClient.UCCommonConfigReports();
            this.tabPageShareInfo = new System.Windows.Forms.TabPage();
            this.ucccrShareInfo = new DesktopClient.UCCommonConfigReports();
            this.tabPageSessionInfo = new System.Windows.Forms.TabPage();
            this.ucccrSessionInfo = new DesktopClient.UCCommonConfigReports();
            this.tabPageEnvnmntVarbl = new System.Windows.Forms.TabPage();
            this.ucccrEnvrnmntVarbl = new DesktopClient.UCCommonConfigReports();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnApplyChanges = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.bgwAllReports = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnOptions)).BeginInit();
            this.bnOptions.SuspendLayout();
            this.pnlTabcontainer.SuspendLayout();
            this.tabconProperties.SuspendLayout();
            this.tabPageSystemInfo.SuspendLayout();
            this.Servicestabpage.SuspendLayout();
            this.ProgramstabPage.SuspendLayout();
            this.ProcessestabPage.SuspendLayout();
            this.DevicestabPage.SuspendLayout();
            this.UserRihtstabPage.SuspendLayout();
            this.tabPageDiskInfo.SuspendLayout();
            this.tabPageShareInfo.SuspendLayout();
            this.tabPageSessionInfo.SuspendLayout();
            this.tabPageEnvnmntVarbl.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlTabcontainer, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1007, 504);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bnOptions);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(646, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(358, 19);
            this.panel1.TabIndex = 0;
            // 
            // bnOptions
            // 
            this.bnOptions.AddNewItem = null;
            this.bnOptions.CountItem = null;
            this.bnOptions.DeleteItem = null;
            this.bnOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bnOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.lblSelectedComputer,
            this.toolStripSeparator1,
            this.btnChangeComputer});
            this.bnOptions.Location = new System.Drawing.Point(0, 0);
            this.bnOptions.MoveFirstItem = null;
            this.bnOptions.MoveLastItem = null;
            this.bnOptions.MoveNextItem = null;
            this.bnOptions.MovePreviousItem = null;
            this.bnOptions.Name = "bnOptions";
            this.bnOptions.PositionItem = null;
            this.bnOptions.Size = new System.Drawing.Size(358, 19);
            this.bnOptions.TabIndex = 0;
            this.bnOptions.Text = "bindingNavigator1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(102, 16);
            this.toolStripLabel1.Text = "Selected Computer:";
            // 
            // lblSelectedComputer
            // 
            this.lblSelectedComputer.Name = "lblSelectedComputer";
            this.lblSelectedComputer.Size = new System.Drawing.Size(84, 16);
            this.lblSelectedComputer.Text = "Computer Name";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 19);
            // 
            // btnChangeComputer
            // 
            this.btnChangeComputer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnChangeComputer.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeComputer.Image")));
            this.btnChangeComputer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChangeComputer.Name = "btnChangeComputer";
            this.btnChangeComputer.Size = new System.Drawing.Size(98, 16);
            this.btnChangeComputer.Text = "Change Computer";
            this.btnChangeComputer.Click += new System.EventHandler(this.btnChangeComputer_Click);
            // 
            // pnlTabcontainer
            // 
            this.pnlTabcontainer.Controls.Add(this.tabconProperties);
            this.pnlTabcontainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabcontainer.Location = new System.Drawing.Point(0, 45);
            this.pnlTabcontainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTabcontainer.Name = "pnlTabcontainer";
            this.pnlTabcontainer.Size = new System.Drawing.Size(1007, 434);
            this.pnlTabcontainer.TabIndex = 1;
            // 
            // tabconProperties
            // 
            this.tabconProperties.Controls.Add(this.Propertiestabpage);
            this.tabconProperties.Controls.Add(this.Servicestabpage);
            this.tabconProperties.Controls.Add(this.ProgramstabPage);
            this.tabconProperties.Controls.Add(this.ProcessestabPage);
            this.tabconProperties.Controls.Add(this.DevicestabPage);
            this.tabconProperties.Controls.Add(this.UserRihtstabPage);
            this.tabconProperties.Controls.Add(this.tabPageDiskInfo);
            this.tabconProperties.Controls.Add(this.tabPageShareInfo);
            this.tabconProperties.Controls.Add(this.tabPageSessionInfo);
            this.tabconProperties.Controls.Add(this.tabPageEnvnmntVarbl);
            this.tabconProperties.Controls.Add(this.tabPageSystemInfo);
            this.tabconProperties.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tabconProperties.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.tabconProperties.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.tabconProperties.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.tabconProperties.DisplayStyleProvider.FocusTrack = true;
            this.tabconProperties.DisplayStyleProvider.HotTrack = true;
            this.tabconProperties.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabconProperties.DisplayStyleProvider.Opacity = 1F;
            this.tabconProperties.DisplayStyleProvider.Overlap = 0;
            this.tabconProperties.DisplayStyleProvider.Padding = new System.Drawing.Point(6, 3);
            this.tabconProperties.DisplayStyleProvider.Radius = 2;
            this.tabconProperties.DisplayStyleProvider.ShowTabCloser = false;
            this.tabconProperties.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.tabconProperties.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.tabconProperties.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.tabconProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabconProperties.HotTrack = true;
            this.tabconProperties.Location = new System.Drawing.Point(0, 0);
            this.tabconProperties.Margin = new System.Windows.Forms.Padding(0);
            this.tabconProperties.Name = "tabconProperties";
            this.tabconProperties.SelectedIndex = 0;
            this.tabconProperties.Size = new System.Drawing.Size(1007, 434);
            this.tabconProperties.TabIndex = 5;
            this.tabconProperties.SelectedIndexChanged += new System.EventHandler(this.tabconProperties_SelectedIndexChanged);
            // 
            // Propertiestabpage
            // 
            this.Propertiestabpage.BackColor = System.Drawing.Color.Transparent;
            this.Propertiestabpage.Location = new System.Drawing.Point(4, 23);
            this.Propertiestabpage.Margin = new System.Windows.Forms.Padding(0);
            this.Propertiestabpage.Name = "Propertiestabpage";
            this.Propertiestabpage.Padding = new System.Windows.Forms.Padding(3);
            this.Propertiestabpage.Size = new System.Drawing.Size(999, 407);
            this.Propertiestabpage.TabIndex = 0;
            this.Propertiestabpage.Tag = "Properties";
            this.Propertiestabpage.Text = "Properties";
            // 
            // tabPageSystemInfo
            // 
            this.tabPageSystemInfo.Controls.Add(this.lblManufactureGIOthers);
            this.tabPageSystemInfo.Controls.Add(this.label33);
            this.tabPageSystemInfo.Controls.Add(this.label32);
            this.tabPageSystemInfo.Controls.Add(this.label31);
            this.tabPageSystemInfo.Controls.Add(this.label30);
            this.tabPageSystemInfo.Controls.Add(this.label29);
            this.tabPageSystemInfo.Controls.Add(this.label28);
            this.tabPageSystemInfo.Controls.Add(this.lblSystemTypeGIOthers);
            this.tabPageSystemInfo.Controls.Add(this.lblInstalledMemoryGIOthers);
            this.tabPageSystemInfo.Controls.Add(this.lblProductIdGIOthers);
            this.tabPageSystemInfo.Controls.Add(this.lblProcessorGIOthers);
            this.tabPageSystemInfo.Controls.Add(this.lblComputerNameGIOthers);
            this.tabPageSystemInfo.Controls.Add(this.lblDomainNameGIOthers);
            this.tabPageSystemInfo.Controls.Add(this.label20);
            this.tabPageSystemInfo.Location = new System.Drawing.Point(4, 23);
            this.tabPageSystemInfo.Name = "tabPageSystemInfo";
            this.tabPageSystemInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSystemInfo.Size = new System.Drawing.Size(999, 407);
            this.tabPageSystemInfo.TabIndex = 10;
            this.tabPageSystemInfo.Tag = "SystemInfo";
            this.tabPageSystemInfo.Text = "General";
            this.tabPageSystemInfo.UseVisualStyleBackColor = true;
            this.tabPageSystemInfo.Click += new System.EventHandler(this.tabPageSystemInfo_Click);
            // 
            // lblInstalledMemoryGIOthers
            // 
            this.lblInstalledMemoryGIOthers.AutoSize = true;
            this.lblInstalledMemoryGIOthers.Location = new System.Drawing.Point(155, 70);
            this.lblInstalledMemoryGIOthers.Name = "lblInstalledMemoryGIOthers";
            this.lblInstalledMemoryGIOthers.Size = new System.Drawing.Size(10, 13);
            this.lblInstalledMemoryGIOthers.TabIndex = 34;
            this.lblInstalledMemoryGIOthers.Text = "-";
            // 
            // lblManufactureGIOthers
            // 
            this.lblManufactureGIOthers.AutoSize = true;
            this.lblManufactureGIOthers.Location = new System.Drawing.Point(155, 18);
            this.lblManufactureGIOthers.Name = "lblManufactureGIOthers";
            this.lblManufactureGIOthers.Size = new System.Drawing.Size(10, 13);
            this.lblManufactureGIOthers.TabIndex = 42;
            this.lblManufactureGIOthers.Text = "-";
            // 
            // lblProcessorGIOthers
            // 
            this.lblProcessorGIOthers.AutoSize = true;
            this.lblProcessorGIOthers.Location = new System.Drawing.Point(155, 127);
            this.lblProcessorGIOthers.Name = "lblProcessorGIOthers";
            this.lblProcessorGIOthers.Size = new System.Drawing.Size(10, 13);
            this.lblProcessorGIOthers.TabIndex = 32;
            this.lblProcessorGIOthers.Text = "-";
            // 
            // lblComputerNameGIOthers
            // 
            this.lblComputerNameGIOthers.AutoSize = true;
            this.lblComputerNameGIOthers.Location = new System.Drawing.Point(155, 159);
            this.lblComputerNameGIOthers.Name = "lblComputerNameGIOthers";
            this.lblComputerNameGIOthers.Size = new System.Drawing.Size(10, 13);
            this.lblComputerNameGIOthers.TabIndex = 31;
            this.lblComputerNameGIOthers.Text = "-";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(15, 43);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(93, 13);
            this.label33.TabIndex = 41;
            this.label33.Text = "Operating System:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(15, 70);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(119, 13);
            this.label32.TabIndex = 40;
            this.label32.Text = "Installed Memory(RAM):";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(15, 98);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(59, 13);
            this.label31.TabIndex = 39;
            this.label31.Text = "Product Id:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(15, 127);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(57, 13);
            this.label30.TabIndex = 38;
            this.label30.Text = "Processor:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(15, 159);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(86, 13);
            this.label29.TabIndex = 37;
            this.label29.Text = "Computer Name:";
            // 
            // lblSystemTypeGIOthers
            // 
            this.lblSystemTypeGIOthers.AutoSize = true;
            this.lblSystemTypeGIOthers.Location = new System.Drawing.Point(155, 43);
            this.lblSystemTypeGIOthers.Name = "lblSystemTypeGIOthers";
            this.lblSystemTypeGIOthers.Size = new System.Drawing.Size(10, 13);
            this.lblSystemTypeGIOthers.TabIndex = 35;
            this.lblSystemTypeGIOthers.Text = "-";
            // 
            // lblDomainNameGIOthers
            // 
            this.lblDomainNameGIOthers.AutoSize = true;
            this.lblDomainNameGIOthers.Location = new System.Drawing.Point(155, 192);
            this.lblDomainNameGIOthers.Name = "lblDomainNameGIOthers";
            this.lblDomainNameGIOthers.Size = new System.Drawing.Size(10, 13);
            this.lblDomainNameGIOthers.TabIndex = 30;
            this.lblDomainNameGIOthers.Text = "-";
            // 
            // lblProductIdGIOthers
            // 
            this.lblProductIdGIOthers.AutoSize = true;
            this.lblProductIdGIOthers.Location = new System.Drawing.Point(155, 98);
            this.lblProductIdGIOthers.Name = "lblProductIdGIOthers";
            this.lblProductIdGIOthers.Size = new System.Drawing.Size(10, 13);
            this.lblProductIdGIOthers.TabIndex = 33;
            this.lblProductIdGIOthers.Text = "-";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(15, 192);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(77, 13);
            this.label28.TabIndex = 36;
            this.label28.Text = "Domain Name:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(15, 18);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(73, 13);
            this.label20.TabIndex = 29;
            this.label20.Text = "Manufacturer:";
            // 
            // Servicestabpage
            // 
            this.Servicestabpage.Controls.Add(this.ucccrServices);
            this.Servicestabpage.Location = new System.Drawing.Point(4, 23);
            this.Servicestabpage.Name = "Servicestabpage";
            this.Servicestabpage.Padding = new System.Windows.Forms.Padding(3);
            this.Servicestabpage.Size = new System.Drawing.Size(999, 407);
            this.Servicestabpage.TabIndex = 1;
            this.Servicestabpage.Tag = "Services";
            this.Servicestabpage.Text = "Services";
            this.Servicestabpage.UseVisualStyleBackColor = true;
            // 
            // ucccrServices
            // 
            this.ucccrServices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucccrServices.Location = new System.Drawing.Point(3, 3);
            this.ucccrServices.Name = "ucccrServices";
            this.ucccrServices.Size = new System.Drawing.Size(993, 401);
            this.ucccrServices.TabIndex = 0;
            // 
            // ProgramstabPage
            // 
            this.ProgramstabPage.Controls.Add(this.ucccrPrograms);
            this.ProgramstabPage.Location = new System.Drawing.Point(4, 23);
            this.ProgramstabPage.Name = "ProgramstabPage";
            this.ProgramstabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ProgramstabPage.Size = new System.Drawing.Size(999, 407);
            this.ProgramstabPage.TabIndex = 2;
            this.ProgramstabPage.Tag = "Programs";
            this.ProgramstabPage.Text = "Programs";
            this.ProgramstabPage.UseVisualStyleBackColor = true;
            // 
            // ucccrPrograms
            // 
            this.ucccrPrograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucccrPrograms.Location = new System.Drawing.Point(3, 3);
            this.ucccrPrograms.Name = "ucccrPrograms";
            this.ucccrPrograms.Size = new System.Drawing.Size(993, 401);
            this.ucccrPrograms.TabIndex = 1;
            // 
            // ProcessestabPage
            // 
            this.ProcessestabPage.Controls.Add(this.ucccrProcesses);
            this.ProcessestabPage.Location = new System.Drawing.Point(4, 23);
            this.ProcessestabPage.Name = "ProcessestabPage";
            this.ProcessestabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ProcessestabPage.Size = new System.Drawing.Size(999, 407);
            this.ProcessestabPage.TabIndex = 3;
            this.ProcessestabPage.Tag = "Processes";
            this.ProcessestabPage.Text = "Processes";
            this.ProcessestabPage.UseVisualStyleBackColor = true;
            // 
            // ucccrProcesses
            // 
            this.ucccrProcesses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucccrProcesses.Location = new System.Drawing.Point(3, 3);
            this.ucccrProcesses.Name = "ucccrProcesses";
            this.ucccrProcesses.Size = new System.Drawing.Size(993, 401);
            this.ucccrProcesses.TabIndex = 1;
            // 
            // DevicestabPage
            // 
            this.DevicestabPage.Controls.Add(this.ucccrDevices);
            this.DevicestabPage.Location = new System.Drawing.Point(4, 23);
            this.DevicestabPage.Name = "DevicestabPage";
            this.DevicestabPage.Padding = new System.Windows.Forms.Padding(3);
            this.DevicestabPage.Size = new System.Drawing.Size(999, 407);
            this.DevicestabPage.TabIndex = 4;
            this.DevicestabPage.Tag = "Devices";
            this.DevicestabPage.Text = "Devices";
            this.DevicestabPage.UseVisualStyleBackColor = true;
            // 
            // ucccrDevices
            // 
            this.ucccrDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucccrDevices.Location = new System.Drawing.Point(3, 3);
            this.ucccrDevices.Name = "ucccrDevices";
            this.ucccrDevices.Size = new System.Drawing.Size(993, 401);
            this.ucccrDevices.TabIndex = 1;
            // 
            // UserRihtstabPage
            // 
            this.UserRihtstabPage.Controls.Add(this.ucccrUserRights);
            this.UserRihtstabPage.Location = new System.Drawing.Point(4, 23);
            this.UserRihtstabPage.Name = "UserRihtstabPage";
            this.UserRihtstabPage.Padding = new System.Windows.Forms.Padding(3);
            this.UserRihtstabPage.Size = new System.Drawing.Size(999, 407);
            this.UserRihtstabPage.TabIndex = 5;
            this.UserRihtstabPage.Tag = "UserRights";
            this.UserRihtstabPage.Text = "User Rights";
            this.UserRihtstabPage.UseVisualStyleBackColor = true;
            // 
            // ucccrUserRights
            // 
            this.ucccrUserRights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucccrUserRights.Location = new System.Drawing.Point(3, 3);
            this.ucccrUserRights.Name = "ucccrUserRights";
            this.ucccrUserRights.Size = new System.Drawing.Size(993, 401);
            this.ucccrUserRights.TabIndex = 1;
            // 
            // tabPageDiskInfo
            // 
            this.tabPageDiskInfo.Controls.Add(this.ucccrDiskInfo);
            this.tabPageDiskInfo.Location = new System.Drawing.Point(4, 23);
            this.tabPageDiskInfo.Name = "tabPageDiskInfo";
            this.tabPageDiskInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDiskInfo.Size = new System.Drawing.Size(999, 407);
            this.tabPageDiskInfo.TabIndex = 6;
            this.tabPageDiskInfo.Tag = "DiskSpace";
            this.tabPageDiskInfo.Text = "Drives";
            this.tabPageDiskInfo.UseVisualStyleBackColor = true;
            // 
            // ucccrDiskInfo
            // 
            this.ucccrDiskInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucccrDiskInfo.Location = new System.Drawing.Point(3, 3);
            this.ucccrDiskInfo.Name = "ucccrDiskInfo";
            this.ucccrDiskInfo.Size = new System.Drawing.Size(993, 401);
            this.ucccrDiskInfo.TabIndex = 1;
            // 
            // tabPageShareInfo
            // 
            this.tabPageShareInfo.Controls.Add(this.ucccrShareInfo);
            this.tabPageShareInfo.Location = new System.Drawing.Point(4, 23);
            this.tabPageShareInfo.Name = "tabPageShareInfo";
            this.tabPageShareInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageShareInfo.Size = new System.Drawing.Size(999, 407);
            this.tabPageShareInfo.TabIndex = 7;
            this.tabPageShareInfo.Tag = "Share";
            this.tabPageShareInfo.Text = "Shares";
            this.tabPageShareInfo.UseVisualStyleBackColor = true;
            // 
            // ucccrShareInfo
            // 
            this.ucccrShareInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucccrShareInfo.Location = new System.Drawing.Point(3, 3);
            this.ucccrShareInfo.Name = "ucccrShareInfo";
            this.ucccrShareInfo.Size = new System.Drawing.Size(993, 401);
            this.ucccrShareInfo.TabIndex = 1;
            // 
            // tabPageSessionInfo
            // 
            this.tabPageSessionInfo.Controls.Add(this.ucccrSessionInfo);
            this.tabPageSessionInfo.Location = new System.Drawing.Point(4, 23);
            this.tabPageSessionInfo.Name = "tabPageSessionInfo";
            this.tabPageSessionInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSessionInfo.Size = new System.Drawing.Size(999, 407);
            this.tabPageSessionInfo.TabIndex = 8;
            this.tabPageSessionInfo.Tag = "Sessions";
            this.tabPageSessionInfo.Text = "Sessions";
            this.tabPageSessionInfo.UseVisualStyleBackColor = true;
            // 
            // ucccrSessionInfo
            // 
            this.ucccrSessionInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucccrSessionInfo.Location = new System.Drawing.Point(3, 3);
            this.ucccrSessionInfo.Name = "ucccrSessionInfo";
            this.ucccrSessionInfo.Size = new System.Drawing.Size(993, 401);
            this.ucccrSessionInfo.TabIndex = 1;
            // 
            // tabPageEnvnmntVarbl
            // 
            this.tabPageEnvnmntVarbl.Controls.Add(this.ucccrEnvrnmntVarbl);
            this.tabPageEnvnmntVarbl.Location = new System.Drawing.Point(4, 23);
            this.tabPageEnvnmntVarbl.Name = "tabPageEnvnmntVarbl";
            this.tabPageEnvnmntVarbl.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnvnmntVarbl.Size = new System.Drawing.Size(999, 407);
            this.tabPageEnvnmntVarbl.TabIndex = 9;
            this.tabPageEnvnmntVarbl.Tag = "Environment";
            this.tabPageEnvnmntVarbl.Text = "Environment";
            this.tabPageEnvnmntVarbl.UseVisualStyleBackColor = true;
            // 
            // ucccrEnvrnmntVarbl
            // 
            this.ucccrEnvrnmntVarbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucccrEnvrnmntVarbl.Location = new System.Drawing.Point(3, 3);
            this.ucccrEnvrnmntVarbl.Name = "ucccrEnvrnmntVarbl";
            this.ucccrEnvrnmntVarbl.Size = new System.Drawing.Size(993, 401);
            this.ucccrEnvrnmntVarbl.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(724, 479);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(283, 25);
            this.panel2.TabIndex = 2;
            // 
            // btnApplyChanges
            // 
            this.btnApplyChanges.Location = new System.Drawing.Point(0, 0);
            this.btnApplyChanges.Name = "btnApplyChanges";
            this.btnApplyChanges.Size = new System.Drawing.Size(75, 23);
            this.btnApplyChanges.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1007, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Computer Management";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Paint += new System.Windows.Forms.PaintEventHandler(this.label1_Paint);
            // 
            // bgwAllReports
            // 
            this.bgwAllReports.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwAllReports_DoWork);
            // 
            // UCAllMangement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1007, 504);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCAllMangement";
            this.Load += new System.EventHandler(this.UCAllMangement_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnOptions)).EndInit();
            this.bnOptions.ResumeLayout(false);
            this.bnOptions.PerformLayout();
            this.pnlTabcontainer.ResumeLayout(false);
            this.tabconProperties.ResumeLayout(false);
            this.Servicestabpage.ResumeLayout(false);
            this.ProgramstabPage.ResumeLayout(false);
            this.ProcessestabPage.ResumeLayout(false);
            this.DevicestabPage.ResumeLayout(false);
            this.UserRihtstabPage.ResumeLayout(false);
            this.tabPageDiskInfo.ResumeLayout(false);
            this.tabPageShareInfo.ResumeLayout(false);
            this.tabPageSessionInfo.ResumeLayout(false);
            this.tabPageEnvnmntVarbl.ResumeLayout(false);
            this.tabPageSystemInfo.ResumeLayout(false);
            this.tabPageSystemInfo.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.BindingNavigator bnOptions;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel lblSelectedComputer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnChangeComputer;
        private System.Windows.Forms.Panel pnlTabcontainer;
        private GeneralLib.FormUtil.ASNTabControl tabconProperties;
        private System.Windows.Forms.TabPage Propertiestabpage;
        private System.Windows.Forms.TabPage Servicestabpage;
        private System.Windows.Forms.TabPage ProgramstabPage;
        private System.Windows.Forms.TabPage ProcessestabPage;
        private System.Windows.Forms.TabPage DevicestabPage;
        private System.Windows.Forms.TabPage UserRihtstabPage;
        private System.Windows.Forms.TabPage tabPageDiskInfo;
        private System.Windows.Forms.TabPage tabPageShareInfo;
        private System.Windows.Forms.TabPage tabPageSessionInfo;
        private System.Windows.Forms.TabPage tabPageEnvnmntVarbl;
        private System.Windows.Forms.TabPage tabPageSystemInfo;
        private System.Windows.Forms.Label lblManufactureGIOthers;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblSystemTypeGIOthers;
        private System.Windows.Forms.Label lblInstalledMemoryGIOthers;
        private System.Windows.Forms.Label lblProductIdGIOthers;
        private System.Windows.Forms.Label lblProcessorGIOthers;
        private System.Windows.Forms.Label lblComputerNameGIOthers;
        private System.Windows.Forms.Label lblDomainNameGIOthers;
        private System.Windows.Forms.Label label20;
        private UCCommonConfigReports ucCommonConfigReports1;
        private UCCommonConfigReports ucCommonConfigReports2;
        private UCCommonConfigReports ucCommonConfigReports3;
        private UCCommonConfigReports ucCommonConfigReports4;
        private UCCommonConfigReports ucCommonConfigReports5;
        private UCCommonConfigReports ucCommonConfigReports6;
        private UCCommonConfigReports ucCommonConfigReports7;
        private UCCommonConfigReports ucCommonConfigReports8;
        private UCCommonConfigReports ucCommonConfigReports9;
        private UCCommonConfigReports ucCommonConfigReportsServices;
        private UCCommonConfigReports ucCommonConfigReportsPrograms;
        private UCCommonConfigReports ucCommonConfigReportsProcess;
        private UCCommonConfigReports ucCommonConfigReportsDevices;
        private UCCommonConfigReports ucCommonConfigReportsUserRights;
        private UCCommonConfigReports ucCommonConfigReportsDiskInfo;
        private UCCommonConfigReports ucCommonConfigReportsShareInfo;
        private UCCommonConfigReports ucCommonConfigReportsSessionInfo;
        private UCCommonConfigReports ucCommonConfigReportsEnmntVar;
        /// <summary>
        /// These ucccr controls are the report controls InitializeComponent places on the report
        /// tabs, and btnChangeComputer_Click clears their _isLoad flags.
        /// </summary>
        private UCCommonConfigReports ucccrDevices;
        private UCCommonConfigReports ucccrUserRights;
        private UCCommonConfigReports ucccrDiskInfo;
        private UCCommonConfigReports ucccrShareInfo;
        private UCCommonConfigReports ucccrSessionInfo;
        private UCCommonConfigReports ucccrEnvrnmntVarbl;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnApplyChanges;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnCancel;
        private UCCommonConfigReports ucccrServices;
        private UCCommonConfigReports ucccrPrograms;
        private UCCommonConfigReports ucccrProcesses;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker bgwAllReports;

        /// <summary>
        /// _objectType chooses the AD properties template, and _currentScope and _isCurrentDomain
        /// go into every connection, fetch and picker this window builds.
        /// </summary>
        private CommonLib.ObjectType _objectType;
        private string _currentScope;
        private bool _isCurrentDomain;
        private int _index;
        /// <summary>
        /// Holds the feature the window was opened with; it keeps that value while the feature
        /// field below follows the selected tab.
        /// </summary>
        private CommonLib.AvailableFeatures _availableFeatures;
        /// <summary>
        /// The computer in use. btnChangeComputer_Click replaces it, and each load reads its name,
        /// credentials and DistinguishedName.
        /// </summary>
        private CommonLib.ComputerSelection _computerSelection;
        /// <summary>
        /// The value LoadProperties switches on and copies into Connection.Feature; it starts as
        /// the constructor's feature and is replaced on each tab change.
        /// </summary>
        private CommonLib.AvailableFeatures feature;
        /// <summary>
        /// Set only after a non-empty system-info fetch fills the General tab, so a failed fetch is
        /// retried on the next visit.
        /// </summary>
        private bool sysInfoLoaded;
        private bool propLoaded;

        /// <summary>
        /// Opens the computer management window on the given feature's report for the chosen
        /// computer.
        /// </summary>
        public UCAllMangement(CommonLib.AvailableFeatures feature, CommonLib.ObjectType objectType, CommonLib.ComputerSelection computerSelection, string currentScope, bool isCurrentDomain)
        {
            // Must run first, because the lines below use lblSelectedComputer and
            // tabconProperties, which only exist once InitializeComponent has created them.
            InitializeComponent();
            _availableFeatures = feature;
            this.feature = feature;
            _objectType = objectType;
            _computerSelection = computerSelection;
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
            // Shows the name chosen in the picker until a system-info load replaces it with the
            // name the remote system reports.
            lblSelectedComputer.Text = computerSelection.ComputerName;
            // The window opens on the chosen feature's tab (before the handle exists, so no
            // SelectedIndexChanged runs): the first load reads that tab.
            foreach (TabPage tabpage in tabconProperties.TabPages)
                if (feature.ToString().Equals(tabpage.Tag as string, StringComparison.InvariantCultureIgnoreCase))
                    tabconProperties.SelectedTab = tabpage;
        }

        /// <summary>
        /// Owner-draw handler for tab headers. sender must be a TabControl, since a failed cast
        /// leaves tabControl null and the TabPages lookup throws.
        /// </summary>
        private void tabconGeneral_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            TabControl tabControl = sender as TabControl;
            Graphics g = e.Graphics;

            // Tab text is drawn left-aligned with a 6-pixel inset and centred vertically; for
            // example, a 23-pixel tab with 13-pixel text gets y = Top + 5.
            string tabName = tabControl.TabPages[e.Index].Text;
            SizeF stringSize = g.MeasureString(tabName, tabControl.Font);
            float padding = 6;
            float x = e.Bounds.Left + padding;
            float y = e.Bounds.Top + (e.Bounds.Height - stringSize.Height) / 2;

            // Text is always drawn in black, whatever the tab's selected or disabled state.
            g.DrawString(tabName, tabControl.Font, Brushes.Black, x, y);
        }

        /// <summary>
        /// Uses the same text layout as tabconGeneral_DrawItem, with a 6-pixel left inset, vertical
        /// centring and black text. It draws only the text, with no background or border.
        /// </summary>
        private void tabConOthers_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {

            TabControl tabControl = sender as TabControl;
            Graphics g = e.Graphics;

            Rectangle r = e.Bounds;

            string tabName = tabControl.TabPages[e.Index].Text;
            SizeF stringSize = g.MeasureString(tabName, tabControl.Font);
            float padding = 6;
            float x = r.Left + padding;
            float y = r.Top + (e.Bounds.Height - stringSize.Height) / 2;

            g.DrawString(tabName, tabControl.Font, Brushes.Black, x, y);
        }

        private void btnChangeComputer_Click(object sender, EventArgs e)
        {
            // The first argument is true whenever the current domain is used, and otherwise only
            // when a scope is set; it depends on the domain flag and the scope alone.
            FormComputerSelection compSelection = new FormComputerSelection(_isCurrentDomain ? true : !string.IsNullOrEmpty(_currentScope), _isCurrentDomain, _currentScope, string.Empty);
            // The dialog is fixed-size with no maximize or minimize box.
            compSelection.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            compSelection.MaximizeBox = false;
            compSelection.MinimizeBox = false;
            compSelection.Text = "Select Another Computer";

            // On any result other than OK, nothing changes: the old computer and every
            // already-loaded tab stay as they were.
            if (compSelection.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The new selection must be stored before LoadProperties runs, since the
                // connection is built from _computerSelection.
                this._computerSelection = compSelection._computerSelection;
                lblSelectedComputer.Text = this._computerSelection.ComputerName;
                // Every report's _isLoad and both local flags are cleared so each tab fetches
                // again for the new computer instead of showing the old one's data.
                ucccrDevices._isLoad = false;
                ucccrUserRights._isLoad = false;
                ucccrDiskInfo._isLoad = false;
                ucccrShareInfo._isLoad = false;
                ucccrSessionInfo._isLoad = false;
                ucccrEnvrnmntVarbl._isLoad = false;
                propLoaded = false;
                sysInfoLoaded = false;
                ucccrServices._isLoad = false;
                ucccrPrograms._isLoad = false;
                ucccrProcesses._isLoad = false;
                // Only the current tab reloads now; the other tabs reload when they are next
                // selected.
                LoadProperties();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows a modal picker limited to Computer objects, built from a one-element type array
        /// with the current scope and domain flag. The picker's result is not read here.
        /// </summary>
        private void btnAddPROP_Click(object sender, EventArgs e)
        {
            CommonLib.ObjectType[] targetTypes = new CommonLib.ObjectType[1];
            targetTypes[0] = ObjectType.Computer;

            FormObjectPicker ObjectPicker = new FormObjectPicker(targetTypes, true, _currentScope, _isCurrentDomain);

            ObjectPicker.ShowDialog();
        }

        /// <summary>
        /// Builds the same Computer-only picker as btnAddPROP_Click and shows it modally with the
        /// same scope and domain flag.
        /// </summary>
        private void btnChangePROP_Click(object sender, EventArgs e)
        {
            CommonLib.ObjectType[] targetTypes = new CommonLib.ObjectType[1];
            targetTypes[0] = ObjectType.Computer;

            FormObjectPicker ObjectPicker = new FormObjectPicker(targetTypes, true, _currentScope, _isCurrentDomain);

            ObjectPicker.ShowDialog();
        }

        /// <summary>
        /// Runs on the UI thread for each tab switch, so the tab waits for LoadProperties,
        /// including any synchronous fetch, to return.
        /// </summary>
        private void tabconProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each tab's Tag must parse case-insensitively to an AvailableFeatures name, for
            // example "DiskSpace" or "Share"; a Tag that matches no name makes Enum.Parse throw,
            // and a missing Tag throws on ToString.
            feature = (CommonLib.AvailableFeatures)Enum.Parse(typeof(CommonLib.AvailableFeatures), tabconProperties.SelectedTab.Tag.ToString(), true);

            this.LoadProperties();
        }

        private void btnApplyChanges_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Builds a ConnectionInfo from the current selection, scope, domain flag and feature, then
        /// acts on feature. Report features go to the selected tab's report control, SystemInfo
        /// fills the General labels, and Properties embeds an AD properties form. It touches
        /// controls, so every caller runs it on the UI thread: the tab handler,
        /// btnChangeComputer_Click and LoadPropertiesOnUIThread.
        /// </summary>
        private void LoadProperties()
        {
            // The empty table is only a placeholder; the SystemInfo branch replaces it with the
            // fetch result.
            DataTable dataTable = new DataTable();
            ConnectionInfo Connection = null;

            string ErrorMessage = string.Empty;

            ADPropertiesTemplate Template = null;
            FormADProperties ADpropForm = null;

            UCCommonConfigReports ContainerTAB;

            bool stopped = false;

            // Only the report branch uses Connection. The SystemInfo branch passes the same values
            // to GetNetworkMgtData directly, and the Properties branch uses only the
            // DistinguishedName and scope.
            Connection = new ConnectionInfo();
            Connection.MachineName = _computerSelection.ComputerName;
            Connection.UserName = _computerSelection.UserName;
            Connection.Scope = _currentScope;
            Connection.Password = _computerSelection.Password;
            Connection.IsCurrentDomain = _isCurrentDomain;
            Connection.Feature = feature;

            // At first load no tab change has fired yet, so feature holds its default value and
            // decides which branch runs.
            switch (feature)
            {
                case CommonLib.AvailableFeatures.Services:
                case CommonLib.AvailableFeatures.Programs:
                case CommonLib.AvailableFeatures.Processes:
                case CommonLib.AvailableFeatures.Devices:
                case CommonLib.AvailableFeatures.UserRights:
                case CommonLib.AvailableFeatures.DiskSpace:
                case CommonLib.AvailableFeatures.Share:
                case CommonLib.AvailableFeatures.Sessions:
                case CommonLib.AvailableFeatures.Environment:
                    {
                        // Report tabs must hold their UCCommonConfigReports as the first child
                        // control; any other first child makes ContainerTAB null and LoadReport
                        // throws.
                        ContainerTAB = this.tabconProperties.SelectedTab.Controls[0] as UCCommonConfigReports;
                        // Whether a report reloads is left to the report control; this method
                        // passes a fresh connection every time and keeps no per-tab flag for
                        // reports.
                        ContainerTAB.LoadReport(Connection);
                    }
                    break;


                case CommonLib.AvailableFeatures.SystemInfo:
                    // The system facts load once per chosen computer; btnChangeComputer_Click
                    // clears sysInfoLoaded so the next visit fetches again.
                    if (sysInfoLoaded)
                        break;
                    // stopped is reset before each call because it is passed by ref and its value
                    // may be changed by the call.
                    stopped = false;
                    // A null result is handled like an empty one by the check below, and
                    // ErrorMessage is shown only when the call sets it.
                    dataTable = SELNELIAUtil.AdnwNativeManager.GetNetworkMgtData(AvailableFeatures.SystemInfo, _computerSelection.ComputerName, _computerSelection.UserName, _currentScope, _computerSelection.Password, _isCurrentDomain, null, null, ref stopped, out ErrorMessage);

                    // SetToSystemInfoUI relies on the table holding at least one row, so an empty
                    // result shows ErrorMessage and leaves sysInfoLoaded clear for the next visit.
                    if (dataTable == null || dataTable.Rows.Count == 0)
                    {
                        if (!string.IsNullOrEmpty(ErrorMessage))
                            MessageBox.Show(ErrorMessage);
                        break;
                    }
                    this.SetToSystemInfoUI(dataTable);
                    sysInfoLoaded = true;
                    break;

                #region ad_properties
                // Rebuilds an AD properties view of the selected computer's directory object
                // inside the Properties tab.
                case CommonLib.AvailableFeatures.Properties:
                    // propLoaded is cleared on a computer change but never set to true in this
                    // method, so this branch rebuilds the form on every visit to the tab.
                    if (propLoaded)
                        break;

                    // Clearing first keeps only one embedded properties form on the page when it
                    // is rebuilt after a computer change.
                    this.Propertiestabpage.Controls.Clear();
                    // The template is chosen by _objectType from construction, not by the selected
                    // tab. A fresh template is loaded for each rebuild so earlier values are not
                    // carried over.
                    Template = ADPropertiesTemplate.Load(_objectType, false, false);
                    // Fills the template from the directory entry named by the selection's
                    // DistinguishedName within the current scope. The selection's credentials are
                    // not passed here.
                    SELNELIAUtil.ADActionUtilNative.LoadTemplateWithValues(_computerSelection.DistinguishedName, _currentScope, Template);
                    ADpropForm = new FormADProperties(Template, PropertyWindowMode.SingleObjectView, _currentScope, _isCurrentDomain);
                    // TopLevel must be false before the form is added as a child control; WinForms
                    // rejects a top-level form inside another control.
                    ADpropForm.TopLevel = false;
                    ADpropForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    // Dock Fill makes the embedded form take the whole page. Show is still needed
                    // because a child form stays hidden until it is shown.
                    ADpropForm.Dock = DockStyle.Fill;
                    this.Propertiestabpage.Controls.Add(ADpropForm);
                    ADpropForm.Show();
                    // return rather than break, although nothing follows the switch, so the effect
                    // is the same.
                    return;

                #endregion
                // Any feature not listed above loads nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads only the first row; an empty table throws IndexOutOfRange, and a missing column
        /// throws ArgumentException. Values are shown as returned, with TotalPhysicalMemory left
        /// unformatted.
        /// </summary>
        private void SetToSystemInfoUI(DataTable dataTable)
        {
            lblComputerNameGIOthers.Text = dataTable.Rows[0]["SystemName"].ToString();
            lblManufactureGIOthers.Text = dataTable.Rows[0]["Manufacturer"].ToString();

            // The toolbar name is overwritten with the name the remote system reports, which may
            // differ in form from the name chosen in the picker.
            lblSelectedComputer.Text = dataTable.Rows[0]["SystemName"].ToString();

            // Caption fills the row labelled "Operating System:".
            lblSystemTypeGIOthers.Text = dataTable.Rows[0]["Caption"].ToString();
            // For example, a raw value such as 8589934592 appears exactly so beside "Installed
            // Memory(RAM):".
            lblInstalledMemoryGIOthers.Text = dataTable.Rows[0]["TotalPhysicalMemory"].ToString();
            // The Name column fills the "Processor:" row.
            lblProcessorGIOthers.Text = dataTable.Rows[0]["Name"].ToString();
            // SerialNumber fills the "Product Id:" row.
            lblProductIdGIOthers.Text = dataTable.Rows[0]["SerialNumber"].ToString();
            lblDomainNameGIOthers.Text = dataTable.Rows[0]["Domain"].ToString();

        }

        /// <summary>
        /// Passes header painting to the shared FormBase routine on each repaint of the title
        /// label.
        /// </summary>
        private void label1_Paint(object sender, PaintEventArgs e)
        {
            FormBase.PaintHeaderLabel(sender, e);
        }

        private void bgwAllReports_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // This worker waits until LoadProperties finishes on the UI thread, because every
            // control touched there belongs to that thread. BeginInvoke always posts to that
            // thread; Mono's Invoke runs inline while the form's handle is still being created.
            this.EndInvoke(this.BeginInvoke(new EventHandler(LoadPropertiesOnUIThread)));
        }

  
        /// <summary>
        /// Runs once, before the window is first shown, which makes it the single place the first
        /// report load is started.
        /// </summary>
        private void UCAllMangement_Load(object sender, EventArgs e)
        {
            // Sets the tabs to a transparent background at runtime, overriding
            // UseVisualStyleBackColor.
            foreach (TabPage tabpage in tabconProperties.TabPages)
                tabpage.BackColor = Color.Transparent;
            // The worker only marshals straight back to the UI thread through Invoke, so the first
            // report load still runs on the UI thread; it exists to run after Load returns, when
            // the handle exists and Invoke can succeed.
            bgwAllReports.RunWorkerAsync();
        }

        private void tabPageSystemInfo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// An EventHandler-shaped wrapper so LoadProperties can be passed to BeginInvoke. WinForms
        /// calls such a delegate with the control and EventArgs.Empty, and both arguments are
        /// ignored.
        /// </summary>
        private void LoadPropertiesOnUIThread(object sender, EventArgs e)
        {
            LoadProperties();
        }

    }
}
