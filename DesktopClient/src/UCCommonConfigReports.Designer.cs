namespace DesktopClient
{
    partial class UCCommonConfigReports
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCommonConfigReports));
            this.tblLoPnlServices = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.bnSearchAndProcesses = new System.Windows.Forms.BindingNavigator(this.components);
            this.tbStartProcesses = new System.Windows.Forms.ToolStripTextBox();
            this.btnStartProcesses = new System.Windows.Forms.ToolStripButton();
            this.tbSearch = new System.Windows.Forms.ToolStripTextBox();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.btnShowHideColumn = new System.Windows.Forms.ToolStripButton();
            this.ddnExport = new System.Windows.Forms.ToolStripDropDownButton();
            this.hToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eXCELToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wORDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnProperties = new System.Windows.Forms.ToolStripButton();
            this.btnKill = new System.Windows.Forms.ToolStripButton();
            this.dgvConfigReports = new System.Windows.Forms.DataGridView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblResult = new System.Windows.Forms.Label();
            this.bgwReports = new System.ComponentModel.BackgroundWorker();
            this.tblLoPnlServices.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnSearchAndProcesses)).BeginInit();
            this.bnSearchAndProcesses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfigReports)).BeginInit();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLoPnlServices
            // 
            this.tblLoPnlServices.BackColor = System.Drawing.Color.White;
            this.tblLoPnlServices.ColumnCount = 2;
            this.tblLoPnlServices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tblLoPnlServices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblLoPnlServices.Controls.Add(this.panel3, 0, 0);
            this.tblLoPnlServices.Controls.Add(this.dgvConfigReports, 0, 1);
            this.tblLoPnlServices.Controls.Add(this.lblResult, 1, 0);
            this.tblLoPnlServices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLoPnlServices.Location = new System.Drawing.Point(0, 0);
            this.tblLoPnlServices.Margin = new System.Windows.Forms.Padding(0);
            this.tblLoPnlServices.Name = "tblLoPnlServices";
            this.tblLoPnlServices.RowCount = 2;
            this.tblLoPnlServices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblLoPnlServices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLoPnlServices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLoPnlServices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLoPnlServices.Size = new System.Drawing.Size(884, 316);
            this.tblLoPnlServices.TabIndex = 7;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.bnSearchAndProcesses);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(574, 25);
            this.panel3.TabIndex = 5;
            // 
            // bnSearchAndProcesses
            // 
            this.bnSearchAndProcesses.AddNewItem = null;
            this.bnSearchAndProcesses.CountItem = null;
            this.bnSearchAndProcesses.DeleteItem = null;
            this.bnSearchAndProcesses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bnSearchAndProcesses.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbStartProcesses,
            this.btnStartProcesses,
            this.tbSearch,
            this.btnSearch,
            this.btnShowHideColumn,
            this.ddnExport,
            this.btnRefresh,
            this.btnProperties,
            this.btnKill});
            this.bnSearchAndProcesses.Location = new System.Drawing.Point(0, 0);
            this.bnSearchAndProcesses.MoveFirstItem = null;
            this.bnSearchAndProcesses.MoveLastItem = null;
            this.bnSearchAndProcesses.MoveNextItem = null;
            this.bnSearchAndProcesses.MovePreviousItem = null;
            this.bnSearchAndProcesses.Name = "bnSearchAndProcesses";
            this.bnSearchAndProcesses.PositionItem = null;
            this.bnSearchAndProcesses.Size = new System.Drawing.Size(574, 25);
            this.bnSearchAndProcesses.TabIndex = 0;
            this.bnSearchAndProcesses.Text = "bindingNavigator1";
            // 
            // tbStartProcesses
            // 
            this.tbStartProcesses.Margin = new System.Windows.Forms.Padding(0);
            this.tbStartProcesses.Name = "tbStartProcesses";
            this.tbStartProcesses.Size = new System.Drawing.Size(100, 25);
            // 
            // btnStartProcesses
            // 
            this.btnStartProcesses.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnStartProcesses.Image = ((System.Drawing.Image)(resources.GetObject("btnStartProcesses.Image")));
            this.btnStartProcesses.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStartProcesses.Margin = new System.Windows.Forms.Padding(0);
            this.btnStartProcesses.Name = "btnStartProcesses";
            this.btnStartProcesses.Size = new System.Drawing.Size(86, 25);
            this.btnStartProcesses.Text = "Start Processes";
            this.btnStartProcesses.Click += new System.EventHandler(this.btnStartProcesses_Click);
            // 
            // tbSearch
            // 
            this.tbSearch.Margin = new System.Windows.Forms.Padding(0);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(100, 25);
            // 
            // btnSearch
            // 
            this.btnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(44, 25);
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnShowHideColumn
            // 
            this.btnShowHideColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnShowHideColumn.Image = ((System.Drawing.Image)(resources.GetObject("btnShowHideColumn.Image")));
            this.btnShowHideColumn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShowHideColumn.Margin = new System.Windows.Forms.Padding(0);
            this.btnShowHideColumn.Name = "btnShowHideColumn";
            this.btnShowHideColumn.Size = new System.Drawing.Size(116, 25);
            this.btnShowHideColumn.Text = "Show Hide Columns...";
            this.btnShowHideColumn.Click += new System.EventHandler(this.btnShowHideColumn_Click);
            // 
            // ddnExport
            // 
            this.ddnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ddnExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hToolStripMenuItem,
            this.hTMLToolStripMenuItem,
            this.eXCELToolStripMenuItem,
            this.pDFToolStripMenuItem,
            this.wORDToolStripMenuItem});
            this.ddnExport.Image = ((System.Drawing.Image)(resources.GetObject("ddnExport.Image")));
            this.ddnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddnExport.Margin = new System.Windows.Forms.Padding(0);
            this.ddnExport.Name = "ddnExport";
            this.ddnExport.Size = new System.Drawing.Size(52, 25);
            this.ddnExport.Text = "Export";
            this.ddnExport.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ddnExport_DropDownItemClicked);
            // 
            // hToolStripMenuItem
            // 
            this.hToolStripMenuItem.Name = "hToolStripMenuItem";
            this.hToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.hToolStripMenuItem.Tag = "CSV";
            this.hToolStripMenuItem.Text = "CSV";
            // 
            // hTMLToolStripMenuItem
            // 
            this.hTMLToolStripMenuItem.Name = "hTMLToolStripMenuItem";
            this.hTMLToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.hTMLToolStripMenuItem.Tag = "HTML";
            this.hTMLToolStripMenuItem.Text = "HTML";
            // 
            // eXCELToolStripMenuItem
            // 
            this.eXCELToolStripMenuItem.Name = "eXCELToolStripMenuItem";
            this.eXCELToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.eXCELToolStripMenuItem.Tag = "Excel";
            this.eXCELToolStripMenuItem.Text = "EXCEL";
            // 
            // pDFToolStripMenuItem
            // 
            this.pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
            this.pDFToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.pDFToolStripMenuItem.Tag = "PDF";
            this.pDFToolStripMenuItem.Text = "PDF";
            // 
            // wORDToolStripMenuItem
            // 
            this.wORDToolStripMenuItem.Name = "wORDToolStripMenuItem";
            this.wORDToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.wORDToolStripMenuItem.Tag = "Word";
            this.wORDToolStripMenuItem.Text = "WORD";
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(49, 25);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnProperties
            // 
            this.btnProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnProperties.Image")));
            this.btnProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnProperties.Margin = new System.Windows.Forms.Padding(0);
            this.btnProperties.Name = "btnProperties";
            this.btnProperties.Size = new System.Drawing.Size(60, 17);
            this.btnProperties.Text = "Properties";
            this.btnProperties.Visible = false;
            this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
            // 
            // btnKill
            // 
            this.btnKill.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnKill.Image = ((System.Drawing.Image)(resources.GetObject("btnKill.Image")));
            this.btnKill.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnKill.Margin = new System.Windows.Forms.Padding(0);
            this.btnKill.Name = "btnKill";
            this.btnKill.Size = new System.Drawing.Size(117, 17);
            this.btnKill.Text = "Stop Selected Process";
            this.btnKill.Visible = false;
            this.btnKill.Click += new System.EventHandler(this.btnKill_Click);
            // 
            // dgvConfigReports
            // 
            this.dgvConfigReports.AllowUserToAddRows = false;
            this.dgvConfigReports.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvConfigReports.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dgvConfigReports.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tblLoPnlServices.SetColumnSpan(this.dgvConfigReports, 2);
            this.dgvConfigReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConfigReports.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvConfigReports.Location = new System.Drawing.Point(0, 25);
            this.dgvConfigReports.Margin = new System.Windows.Forms.Padding(0);
            this.dgvConfigReports.Name = "dgvConfigReports";
            this.dgvConfigReports.RowHeadersVisible = false;
            this.dgvConfigReports.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConfigReports.Size = new System.Drawing.Size(884, 291);
            this.dgvConfigReports.TabIndex = 6;
            this.dgvConfigReports.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConfigReports_CellDoubleClick);
            this.dgvConfigReports.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvConfigReports_CellMouseClick);
            // 
            // cmsMenu
            // 
            this.cmsMenu.BackColor = System.Drawing.Color.Transparent;
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertiesToolStripMenuItem});
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new System.Drawing.Size(124, 26);
            this.cmsMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.propertiesToolStripMenuItem.Text = "Properties";
            // 
            // lblResult
            // 
            this.lblResult.AutoEllipsis = true;
            this.lblResult.AutoSize = true;
            this.lblResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResult.Location = new System.Drawing.Point(574, 0);
            this.lblResult.Margin = new System.Windows.Forms.Padding(0);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(310, 25);
            this.lblResult.TabIndex = 7;
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bgwReports
            // 
            this.bgwReports.WorkerReportsProgress = true;
            this.bgwReports.WorkerSupportsCancellation = true;
            this.bgwReports.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwReports_DoWork);
            this.bgwReports.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwReports_RunWorkerCompleted);
            // 
            // UCCommonConfigReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblLoPnlServices);
            this.Name = "UCCommonConfigReports";
            this.Size = new System.Drawing.Size(884, 316);
            this.tblLoPnlServices.ResumeLayout(false);
            this.tblLoPnlServices.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnSearchAndProcesses)).EndInit();
            this.bnSearchAndProcesses.ResumeLayout(false);
            this.bnSearchAndProcesses.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfigReports)).EndInit();
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblLoPnlServices;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView dgvConfigReports;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.BindingNavigator bnSearchAndProcesses;
        private System.Windows.Forms.ToolStripTextBox tbStartProcesses;
        private System.Windows.Forms.ToolStripButton btnStartProcesses;
        private System.Windows.Forms.ToolStripTextBox tbSearch;
        private System.Windows.Forms.ToolStripButton btnSearch;
        private System.Windows.Forms.ToolStripButton btnShowHideColumn;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripDropDownButton ddnExport;
        private System.Windows.Forms.ToolStripMenuItem hToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hTMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eXCELToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wORDToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnProperties;
        private System.Windows.Forms.ToolStripButton btnKill;
        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.Label lblResult;
        private System.ComponentModel.BackgroundWorker bgwReports;
    }
}
