using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    public partial class UCMainManagement
    {
        /// <summary>
        /// Opens the management panel on the scope with the first category and filter.
        /// </summary>
        public UCMainManagement(bool isCurrentDomain, string scope)
        {
            _computerSelection = new ComputerSelection();
            InitializeComponent();
            _currentScope = scope;
            _isCurrentDomain = isCurrentDomain;
            InitializeUC();
        }

        private void LoadForm(Form form, FormBorderStyle borderStyle)
        {
            form.FormBorderStyle = borderStyle;
        }

        /// <summary>
        /// Shows the child form over the parent as FormBase.ShowChildDialog does and returns its
        /// result.
        /// </summary>
        private DialogResult LoadForm(Form parent, Form child)
        {
            return FormBase.ShowChildDialog(parent, child);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlLeftMain = new System.Windows.Forms.Panel();
            this.tvScope = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.bnReport = new System.Windows.Forms.BindingNavigator(this.components);
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.ddwnCategory = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.ddwnFiter = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnGeneratereport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.ddwnSearchFilter = new System.Windows.Forms.ToolStripDropDownButton();
            this.allToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ddwnSearchContain = new System.Windows.Forms.ToolStripDropDownButton();
            this.startWithToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.containsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endWithToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notContainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.isToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notEqualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbSearch = new System.Windows.Forms.ToolStripTextBox();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.btnSearchClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ddwnSave = new System.Windows.Forms.ToolStripDropDownButton();
            this.cSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eXCELToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wORDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dgvReport = new System.Windows.Forms.DataGridView();
            this.bnRightActions = new System.Windows.Forms.BindingNavigator(this.components);
            this.lblResult = new System.Windows.Forms.Label();
            this.cmsMouseRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.featuresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bgwReports = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlLeftMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnReport)).BeginInit();
            this.bnReport.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnRightActions)).BeginInit();
            this.cmsMouseRightClick.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.pnlLeftMain);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 500);
            this.splitContainer1.SplitterDistance = 220;
            // 
            // pnlLeftMain
            // 
            this.pnlLeftMain.Controls.Add(this.tvScope);
            this.pnlLeftMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeftMain.Name = "pnlLeftMain";
            // 
            // tvScope
            // 
            this.tvScope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvScope.HideSelection = false;
            this.tvScope.Name = "tvScope";
            this.tvScope.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvScope_BeforeExpand);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlMain, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblResult, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.bnReport);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            // 
            // bnReport
            // 
            this.bnReport.AddNewItem = null;
            this.bnReport.CountItem = null;
            this.bnReport.DeleteItem = null;
            this.bnReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bnReport.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bnReport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.ddwnCategory,
            this.toolStripLabel2,
            this.ddwnFiter,
            this.btnGeneratereport,
            this.toolStripSeparator1,
            this.toolStripLabel3,
            this.ddwnSearchFilter,
            this.ddwnSearchContain,
            this.tbSearch,
            this.btnSearch,
            this.btnSearchClear,
            this.toolStripSeparator2,
            this.ddwnSave,
            this.toolStripSeparator4});
            this.bnReport.MoveFirstItem = null;
            this.bnReport.MoveLastItem = null;
            this.bnReport.MoveNextItem = null;
            this.bnReport.MovePreviousItem = null;
            this.bnReport.Name = "bnReport";
            this.bnReport.PositionItem = null;
            this.bnReport.Text = "bnReport";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "Category";
            // 
            // ddwnCategory
            // 
            this.ddwnCategory.Name = "ddwnCategory";
            this.ddwnCategory.Text = "Category";
            this.ddwnCategory.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ddwnCategory_DropDownItemClicked);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Text = "Filter";
            // 
            // ddwnFiter
            // 
            this.ddwnFiter.Name = "ddwnFiter";
            this.ddwnFiter.Text = "Filter";
            this.ddwnFiter.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ddwnFiter_DropDownItemClicked);
            // 
            // btnGeneratereport
            // 
            this.btnGeneratereport.Image = global::DesktopClient.Properties.Resources.run;
            this.btnGeneratereport.Name = "btnGeneratereport";
            this.btnGeneratereport.Text = "Generate";
            this.btnGeneratereport.Click += new System.EventHandler(this.btnGeneratereport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Text = "Search";
            // 
            // ddwnSearchFilter
            // 
            this.ddwnSearchFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allToolStripMenuItem});
            this.ddwnSearchFilter.Name = "ddwnSearchFilter";
            this.ddwnSearchFilter.Text = "All";
            this.ddwnSearchFilter.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ddwnSearchFilter_DropDownItemClicked);
            // 
            // allToolStripMenuItem
            // 
            this.allToolStripMenuItem.Name = "allToolStripMenuItem";
            this.allToolStripMenuItem.Text = "All";
            // 
            // ddwnSearchContain
            // 
            this.ddwnSearchContain.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startWithToolStripMenuItem,
            this.containsToolStripMenuItem,
            this.endWithToolStripMenuItem,
            this.notContainToolStripMenuItem,
            this.isToolStripMenuItem,
            this.notEqualToolStripMenuItem});
            this.ddwnSearchContain.Name = "ddwnSearchContain";
            this.ddwnSearchContain.Text = "Contains";
            this.ddwnSearchContain.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ddwnSearchContain_DropDownItemClicked);
            // 
            // startWithToolStripMenuItem
            // 
            this.startWithToolStripMenuItem.Name = "startWithToolStripMenuItem";
            this.startWithToolStripMenuItem.Text = "Starts with";
            // 
            // containsToolStripMenuItem
            // 
            this.containsToolStripMenuItem.Name = "containsToolStripMenuItem";
            this.containsToolStripMenuItem.Text = "Contains";
            // 
            // endWithToolStripMenuItem
            // 
            this.endWithToolStripMenuItem.Name = "endWithToolStripMenuItem";
            this.endWithToolStripMenuItem.Text = "Ends with";
            // 
            // notContainToolStripMenuItem
            // 
            this.notContainToolStripMenuItem.Name = "notContainToolStripMenuItem";
            this.notContainToolStripMenuItem.Text = "Not contains";
            // 
            // isToolStripMenuItem
            // 
            this.isToolStripMenuItem.Name = "isToolStripMenuItem";
            this.isToolStripMenuItem.Text = "Is";
            // 
            // notEqualToolStripMenuItem
            // 
            this.notEqualToolStripMenuItem.Name = "notEqualToolStripMenuItem";
            this.notEqualToolStripMenuItem.Text = "Not equals";
            // 
            // tbSearch
            // 
            // Mono sizes a ToolStripTextBox by its box's preferred width, 0 for an empty box.
            this.tbSearch.TextBox.MinimumSize = new System.Drawing.Size(120, 0);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(120, 25);
            // 
            // btnSearch
            // 
            this.btnSearch.Image = global::DesktopClient.Properties.Resources.search;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnSearchClear
            // 
            this.btnSearchClear.Image = global::DesktopClient.Properties.Resources.searchclear;
            this.btnSearchClear.Name = "btnSearchClear";
            this.btnSearchClear.Text = "Clear";
            this.btnSearchClear.Click += new System.EventHandler(this.btnSearchClear_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // ddwnSave
            // 
            this.ddwnSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cSVToolStripMenuItem,
            this.hTMLToolStripMenuItem,
            this.eXCELToolStripMenuItem,
            this.pDFToolStripMenuItem,
            this.wORDToolStripMenuItem});
            this.ddwnSave.Image = global::DesktopClient.Properties.Resources.save;
            this.ddwnSave.Name = "ddwnSave";
            this.ddwnSave.Text = "Save";
            this.ddwnSave.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ddwnSave_DropDownItemClicked);
            // 
            // cSVToolStripMenuItem
            // 
            this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
            this.cSVToolStripMenuItem.Tag = "Csv";
            this.cSVToolStripMenuItem.Text = "CSV";
            // 
            // hTMLToolStripMenuItem
            // 
            this.hTMLToolStripMenuItem.Image = global::DesktopClient.Properties.Resources.html;
            this.hTMLToolStripMenuItem.Name = "hTMLToolStripMenuItem";
            this.hTMLToolStripMenuItem.Tag = "Html";
            this.hTMLToolStripMenuItem.Text = "HTML";
            // 
            // eXCELToolStripMenuItem
            // 
            this.eXCELToolStripMenuItem.Image = global::DesktopClient.Properties.Resources.excel;
            this.eXCELToolStripMenuItem.Name = "eXCELToolStripMenuItem";
            this.eXCELToolStripMenuItem.Tag = "Excel";
            this.eXCELToolStripMenuItem.Text = "EXCEL";
            // 
            // pDFToolStripMenuItem
            // 
            this.pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
            this.pDFToolStripMenuItem.Tag = "PDF";
            this.pDFToolStripMenuItem.Text = "PDF";
            // 
            // wORDToolStripMenuItem
            // 
            this.wORDToolStripMenuItem.Name = "wORDToolStripMenuItem";
            this.wORDToolStripMenuItem.Tag = "Word";
            this.wORDToolStripMenuItem.Text = "WORD";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.splitContainer2);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.dgvReport);
            this.splitContainer2.Panel2.Controls.Add(this.bnRightActions);
            this.splitContainer2.Size = new System.Drawing.Size(776, 448);
            this.splitContainer2.SplitterDistance = 586;
            // 
            // dgvReport
            // 
            this.dgvReport.AllowUserToAddRows = false;
            this.dgvReport.AllowUserToDeleteRows = false;
            this.dgvReport.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvReport.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.ReadOnly = true;
            this.dgvReport.RowHeadersVisible = false;
            this.dgvReport.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReport.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvReport_CellMouseClick);
            this.dgvReport.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvReport_CellMouseDoubleClick);
            // 
            // bnRightActions
            // 
            this.bnRightActions.AddNewItem = null;
            this.bnRightActions.CountItem = null;
            this.bnRightActions.DeleteItem = null;
            this.bnRightActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bnRightActions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bnRightActions.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.bnRightActions.MoveFirstItem = null;
            this.bnRightActions.MoveLastItem = null;
            this.bnRightActions.MoveNextItem = null;
            this.bnRightActions.MovePreviousItem = null;
            this.bnRightActions.Name = "bnRightActions";
            this.bnRightActions.PositionItem = null;
            this.bnRightActions.Text = "bnRightActions";
            this.bnRightActions.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.bnRightActions_ItemClicked);
            // 
            // lblResult
            // 
            this.lblResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResult.Name = "lblResult";
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmsMouseRightClick
            // 
            this.cmsMouseRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.actionsToolStripMenuItem,
            this.featuresToolStripMenuItem});
            this.cmsMouseRightClick.Name = "cmsMouseRightClick";
            // 
            // actionsToolStripMenuItem
            // 
            this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            this.actionsToolStripMenuItem.Text = "Actions";
            // 
            // featuresToolStripMenuItem
            // 
            this.featuresToolStripMenuItem.Name = "featuresToolStripMenuItem";
            this.featuresToolStripMenuItem.Text = "Features";
            // 
            // bgwReports
            // 
            this.bgwReports.WorkerReportsProgress = true;
            this.bgwReports.WorkerSupportsCancellation = true;
            this.bgwReports.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwReports_DoWork);
            this.bgwReports.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwReports_RunWorkerCompleted);
            // 
            // UCMainManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "UCMainManagement";
            this.Size = new System.Drawing.Size(1000, 500);
            this.Load += new System.EventHandler(this.UCMainManagement_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlLeftMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnReport)).EndInit();
            this.bnReport.ResumeLayout(false);
            this.bnReport.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnRightActions)).EndInit();
            this.cmsMouseRightClick.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
