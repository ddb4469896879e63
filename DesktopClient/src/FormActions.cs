/*
 * Collects directory object DNs in a grid and runs one chosen action on all of them in a
 * background worker, then colours each row's result message green for success and red for failure.
 * The constructor, btnAddObjs_Click and btnRemove_Click keep the grid rows and the data dictionary
 * in step. btnScope_Click and the target menu build the scope or group list that the worker later
 * reads from tbTarget. btnAction_Click runs ValidateInputs, starts bgwAction, and then blocks on
 * the modal progress form. processedIndex is shared by the worker and tsmiReset_Click, so a
 * stopped run resumes at the first unprocessed row. The grid's context menu also exports the grid
 * to CSV through GetDataFromGrid, and adds, renames or removes attribute columns.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CommonLib;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Drawing;
using GeneralLib;
using GeneralLib.Export;
using SELNELIAUtil;

namespace DesktopClient
{
    /// <summary>
    /// Dialog that runs one chosen action on every object listed in dgvData and writes each
    /// object's outcome into the Result column. Column 0 always holds the object's distinguished
    /// name.
    /// </summary>
    public class FormActions : FormBase
    {
        /// <summary>
        /// Object type that btnAddObjs_Click filters the picker on. tsmiAdvCols_Click and
        /// tsmiCols_Click also load attribute templates and dialogs for this type.
        /// </summary>
        ObjectType objectType;
        /// <summary>
        /// Chosen action. It decides which input group is visible, which checks ValidateInputs
        /// runs, and which call the worker makes for each row.
        /// </summary>
        ADAction adAction;
        /// <summary>
        /// Keys mirror the DNs in column 0 of dgvData. Adding and removing rows keep the two in
        /// step, so a DN is never listed twice.
        /// </summary>
        Dictionary<string, string> data;
        AttributeUpdationMode attrUpdateMode;
        CreateUserBasicOptions basicOptions = new CreateUserBasicOptions();
        /// <summary>
        /// Scope passed to every picker and properties dialog. The worker also uses it as the
        /// fallback Scope of its ScopeManagement.
        /// </summary>
        string _currentScope;
        /// <summary>
        /// In the worker, this decides between a fresh ScopeManagement and one looked up with
        /// GetScopeInfo. It is also passed on to every picker.
        /// </summary>
        bool _isCurrentDomain;
        /// <summary>
        /// Created once in the constructor and reused, so a Continue after a stop shows the same
        /// progress form again.
        /// </summary>
        FormProgress formProgress;
        MailContentSettings mailContentSettings;
        /// <summary>
        /// Count of rows already handled by bgwAction_DoWork. Rows with a lower index are skipped,
        /// so pressing "Continue" after a stop resumes where the last run ended instead of
        /// repeating work. Only tsmiReset_Click sets it back to 0.
        /// </summary>
        int processedIndex;
        /// <summary>
        /// Loaded once when the form is created. tsmiCols_Click reads its lists of attributes that
        /// may not be edited and attributes that may take a macro.
        /// </summary>
        ADMgmtSettings mgmtSettings = ADMgmtSettings.Load();

        /// <summary>
        /// Lists the given objects in the grid and shows the inputs the action needs: the target
        /// box for moving and for joining or leaving groups, the passwords for a reset, the mail
        /// content for a mail.
        /// </summary>
        public FormActions(ObjectType objectType, ADAction adAction, List<string> objDns, string currentScope, bool isCurrentDomain)
        {
            // Must run first, because it creates the grid, the group boxes and the button that the
            // rest of the constructor touches.
            InitializeComponent();
            this.objectType = objectType;
            this.adAction = adAction;
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
            data = new Dictionary<string, string>();
            formProgress = new FormProgress("Processing, please wait...", true);
            // Duplicate DNs in objDns are dropped. For example, "a", "b", "a" gives two rows, a
            // and b, in that order.
            foreach (string dn in objDns)
            {
                if (!data.ContainsKey(dn))
                {
                    dgvData.Rows.Add(new object[] { dn, string.Empty });
                    data[dn] = string.Empty;
                }
            }
            // Move, Join and Unjoin share the single target box. Enable, Disable, Unlock and
            // Modify show none of the three input groups.
            gbMove.Visible = (adAction == ADAction.Move || adAction == ADAction.Join || adAction == ADAction.Unjoin);
            gbReset.Visible = (adAction == ADAction.Reset);
            gbMail.Visible = (adAction == ADAction.SendMail);
            // The caption is the enum name, for example "Reset". btnAction_Click later changes it
            // to "Continue" after a stop.
            btnAction.Text = adAction.ToString();
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip and the context menus created
        /// with it, and then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Lays out a four-row table: the add/remove bar, the grid, the three input group boxes,
        /// and the button bar. The three group boxes all fill panel2 and start hidden, and the
        /// constructor shows at most one of them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormActions));
            this.bgwAction = new System.ComponentModel.BackgroundWorker();
            this.ttHelp = new System.Windows.Forms.ToolTip(this.components);
            this.tsmRemoveTarget = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRemoveAllTargets = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsTarget = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReset = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.btnOptions = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAddObjs = new System.Windows.Forms.Button();
            this.lblAddDesc = new System.Windows.Forms.Label();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.colDn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gbReset = new System.Windows.Forms.GroupBox();
            this.cbShowCnfrm = new System.Windows.Forms.CheckBox();
            this.tbConfirmPwd = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbShow = new System.Windows.Forms.CheckBox();
            this.tbPwd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gbMail = new System.Windows.Forms.GroupBox();
            this.tbContent = new System.Windows.Forms.TextBox();
            this.cmsMacros = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tbSubject = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.gbMove = new System.Windows.Forms.GroupBox();
            this.btnScope = new System.Windows.Forms.Button();
            this.tbTarget = new System.Windows.Forms.TextBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cbDeleteProtected = new System.Windows.Forms.CheckBox();
            this.cbProtect = new System.Windows.Forms.CheckBox();
            this.cbNotifiy = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnAction = new System.Windows.Forms.Button();
            this.cmsModifyOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCols = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBasicOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAdvCols = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsTarget.SuspendLayout();
            this.cmsOptions.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.panel2.SuspendLayout();
            this.gbReset.SuspendLayout();
            this.gbMail.SuspendLayout();
            this.gbMove.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.cmsModifyOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // bgwAction
            // 
            this.bgwAction.WorkerReportsProgress = true;
            this.bgwAction.WorkerSupportsCancellation = true;
            this.bgwAction.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwAction_DoWork);
            this.bgwAction.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwAction_RunWorkerCompleted);
            // 
            // ttHelp
            // 
            this.ttHelp.BackColor = System.Drawing.Color.Yellow;
            this.ttHelp.IsBalloon = true;
            // 
            // tsmRemoveTarget
            // 
            this.tsmRemoveTarget.Name = "tsmRemoveTarget";
            this.tsmRemoveTarget.Size = new System.Drawing.Size(162, 22);
            this.tsmRemoveTarget.Text = "Remove";
            this.tsmRemoveTarget.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.tsmRemoveTarget_DropDownItemClicked);
            // 
            // tsmRemoveAllTargets
            // 
            this.tsmRemoveAllTargets.Name = "tsmRemoveAllTargets";
            this.tsmRemoveAllTargets.Size = new System.Drawing.Size(162, 22);
            this.tsmRemoveAllTargets.Text = "Remove all groups";
            this.tsmRemoveAllTargets.Click += new System.EventHandler(this.tsmRemoveAllTargets_Click);
            // 
            // cmsTarget
            // 
            this.cmsTarget.Items.AddRange(new ToolStripItem[] {this.tsmRemoveTarget, this.tsmRemoveAllTargets});
            this.cmsTarget.Name = "cmsTarget";
            this.cmsTarget.Size = new System.Drawing.Size(163, 48);
            // 
            // cmsOptions
            // 
            this.cmsOptions.Items.AddRange(new ToolStripItem[] {this.tsmiSave, this.tsmiReset});
            this.cmsOptions.Name = "cmsOptions";
            this.cmsOptions.Size = new System.Drawing.Size(103, 48);
            // 
            // tsmiSave
            // 
            this.tsmiSave.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSave.Image")));
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.Size = new System.Drawing.Size(102, 22);
            this.tsmiSave.Text = "Save";
            // 
            // tsmiReset
            // 
            this.tsmiReset.Name = "tsmiReset";
            this.tsmiReset.Size = new System.Drawing.Size(102, 22);
            this.tsmiReset.Text = "Reset";
            this.tsmiReset.Click += new System.EventHandler(this.tsmiReset_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgvData, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(762, 417);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Controls.Add(this.pnlLeft);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(756, 44);
            this.panel3.TabIndex = 4;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.btnOptions);
            this.panel6.Location = new System.Drawing.Point(490, 6);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(77, 24);
            this.panel6.TabIndex = 5;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.btnAddObjs);
            this.pnlLeft.Controls.Add(this.lblAddDesc);
            this.pnlLeft.Controls.Add(this.btnRemove);
            this.pnlLeft.Location = new System.Drawing.Point(0, 1);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(263, 43);
            this.pnlLeft.TabIndex = 0;
            // 
            // btnOptions
            // 
            this.btnOptions.Location = new System.Drawing.Point(0, 0);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(75, 23);
            this.btnOptions.TabIndex = 0;
            this.btnOptions.Text = "Save";
            this.btnOptions.UseVisualStyleBackColor = true;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(165, 20);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAddObjs
            // 
            this.btnAddObjs.Location = new System.Drawing.Point(0, 20);
            this.btnAddObjs.Name = "btnAddObjs";
            this.btnAddObjs.Size = new System.Drawing.Size(159, 23);
            this.btnAddObjs.TabIndex = 1;
            this.btnAddObjs.Text = "Add objects...";
            this.btnAddObjs.UseVisualStyleBackColor = true;
            this.btnAddObjs.Click += new System.EventHandler(this.btnAddObjs_Click);
            // 
            // lblAddDesc
            // 
            this.lblAddDesc.AutoSize = true;
            this.lblAddDesc.Location = new System.Drawing.Point(0, 2);
            this.lblAddDesc.Name = "lblAddDesc";
            this.lblAddDesc.Size = new System.Drawing.Size(194, 13);
            this.lblAddDesc.TabIndex = 0;
            this.lblAddDesc.Text = "Select the users to move to another OU";
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDn,
            this.colResult});
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.Location = new System.Drawing.Point(3, 53);
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.Size = new System.Drawing.Size(756, 171);
            this.dgvData.TabIndex = 2;
            // 
            // colDn
            // 
            this.colDn.HeaderText = "Object";
            this.colDn.Name = "colDn";
            this.colDn.ReadOnly = true;
            this.colDn.Width = 300;
            // 
            // colResult
            // 
            this.colResult.HeaderText = "Result";
            this.colResult.Name = "colResult";
            this.colResult.ReadOnly = true;
            this.colResult.Visible = false;
            this.colResult.Width = 300;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gbReset);
            this.panel2.Controls.Add(this.gbMail);
            this.panel2.Controls.Add(this.gbMove);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 230);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(756, 144);
            this.panel2.TabIndex = 9;
            // 
            // gbReset
            // 
            this.gbReset.Controls.Add(this.cbShowCnfrm);
            this.gbReset.Controls.Add(this.tbConfirmPwd);
            this.gbReset.Controls.Add(this.label4);
            this.gbReset.Controls.Add(this.cbShow);
            this.gbReset.Controls.Add(this.tbPwd);
            this.gbReset.Controls.Add(this.label2);
            this.gbReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbReset.Location = new System.Drawing.Point(0, 0);
            this.gbReset.Name = "gbReset";
            this.gbReset.Size = new System.Drawing.Size(756, 144);
            this.gbReset.TabIndex = 3;
            this.gbReset.TabStop = false;
            this.gbReset.Text = "Reset password";
            this.gbReset.Visible = false;
            // 
            // cbShowCnfrm
            // 
            this.cbShowCnfrm.AutoSize = true;
            this.cbShowCnfrm.Location = new System.Drawing.Point(292, 53);
            this.cbShowCnfrm.Name = "cbShowCnfrm";
            this.cbShowCnfrm.Size = new System.Drawing.Size(53, 17);
            this.cbShowCnfrm.TabIndex = 5;
            this.cbShowCnfrm.Text = "Show";
            this.cbShowCnfrm.UseVisualStyleBackColor = true;
            this.cbShowCnfrm.CheckedChanged += new System.EventHandler(this.cbShowCnfrm_CheckedChanged);
            // 
            // tbConfirmPwd
            // 
            this.tbConfirmPwd.Location = new System.Drawing.Point(99, 51);
            this.tbConfirmPwd.Name = "tbConfirmPwd";
            this.tbConfirmPwd.PasswordChar = '*';
            this.tbConfirmPwd.Size = new System.Drawing.Size(187, 20);
            this.tbConfirmPwd.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Confirm password";
            // 
            // cbShow
            // 
            this.cbShow.AutoSize = true;
            this.cbShow.Location = new System.Drawing.Point(292, 27);
            this.cbShow.Name = "cbShow";
            this.cbShow.Size = new System.Drawing.Size(53, 17);
            this.cbShow.TabIndex = 2;
            this.cbShow.Text = "Show";
            this.cbShow.UseVisualStyleBackColor = true;
            this.cbShow.CheckedChanged += new System.EventHandler(this.cbShow_CheckedChanged);
            // 
            // tbPwd
            // 
            this.tbPwd.Location = new System.Drawing.Point(99, 25);
            this.tbPwd.Name = "tbPwd";
            this.tbPwd.PasswordChar = '*';
            this.tbPwd.Size = new System.Drawing.Size(187, 20);
            this.tbPwd.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "New password";
            // 
            // gbMail
            // 
            this.gbMail.Controls.Add(this.tbContent);
            this.gbMail.Controls.Add(this.tbSubject);
            this.gbMail.Controls.Add(this.label6);
            this.gbMail.Controls.Add(this.label5);
            this.gbMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMail.Location = new System.Drawing.Point(0, 0);
            this.gbMail.Name = "gbMail";
            this.gbMail.Size = new System.Drawing.Size(756, 144);
            this.gbMail.TabIndex = 6;
            this.gbMail.TabStop = false;
            this.gbMail.Text = "Configure mail content";
            this.gbMail.Visible = false;
            // 
            // tbContent
            // 
            this.tbContent.ContextMenuStrip = this.cmsMacros;
            this.tbContent.Location = new System.Drawing.Point(68, 45);
            this.tbContent.Multiline = true;
            this.tbContent.Name = "tbContent";
            this.tbContent.Size = new System.Drawing.Size(349, 88);
            this.tbContent.TabIndex = 3;
            // 
            // cmsMacros
            // 
            this.cmsMacros.Name = "cmsMacros";
            this.cmsMacros.Size = new System.Drawing.Size(61, 4);
            this.cmsMacros.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsMacros_ItemClicked);
            // 
            // tbSubject
            // 
            this.tbSubject.ContextMenuStrip = this.cmsMacros;
            this.tbSubject.Location = new System.Drawing.Point(68, 19);
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.Size = new System.Drawing.Size(349, 20);
            this.tbSubject.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Content";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Subject";
            // 
            // gbMove
            // 
            this.gbMove.Controls.Add(this.btnScope);
            this.gbMove.Controls.Add(this.tbTarget);
            this.gbMove.Controls.Add(this.lblDesc);
            this.gbMove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMove.Location = new System.Drawing.Point(0, 0);
            this.gbMove.Name = "gbMove";
            this.gbMove.Size = new System.Drawing.Size(756, 144);
            this.gbMove.TabIndex = 3;
            this.gbMove.TabStop = false;
            this.gbMove.Text = "Select the destination to move";
            this.gbMove.Visible = false;
            // 
            // btnScope
            // 
            this.btnScope.Location = new System.Drawing.Point(426, 28);
            this.btnScope.Name = "btnScope";
            this.btnScope.Size = new System.Drawing.Size(89, 23);
            this.btnScope.TabIndex = 2;
            this.btnScope.Text = "Select scope...";
            this.btnScope.UseVisualStyleBackColor = true;
            this.btnScope.Click += new System.EventHandler(this.btnScope_Click);
            // 
            // tbTarget
            // 
            this.tbTarget.Location = new System.Drawing.Point(11, 30);
            this.tbTarget.Multiline = true;
            this.tbTarget.Name = "tbTarget";
            this.tbTarget.ReadOnly = true;
            this.tbTarget.Size = new System.Drawing.Size(409, 69);
            this.tbTarget.TabIndex = 1;
            this.tbTarget.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tbTarget_MouseClick);
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(8, 15);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(92, 13);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.Text = "Destination scope";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 380);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(756, 34);
            this.panel4.TabIndex = 10;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.cbDeleteProtected);
            this.panel5.Controls.Add(this.cbProtect);
            this.panel5.Controls.Add(this.cbNotifiy);
            this.panel5.Location = new System.Drawing.Point(3, 5);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(332, 26);
            this.panel5.TabIndex = 0;
            // 
            // cbDeleteProtected
            // 
            this.cbDeleteProtected.AutoSize = true;
            this.cbDeleteProtected.Location = new System.Drawing.Point(117, 6);
            this.cbDeleteProtected.Name = "cbDeleteProtected";
            this.cbDeleteProtected.Size = new System.Drawing.Size(182, 17);
            this.cbDeleteProtected.TabIndex = 2;
            this.cbDeleteProtected.Text = "Delete the protected objects also";
            this.cbDeleteProtected.UseVisualStyleBackColor = true;
            this.cbDeleteProtected.Visible = false;
            // 
            // cbProtect
            // 
            this.cbProtect.AutoSize = true;
            this.cbProtect.Location = new System.Drawing.Point(117, 6);
            this.cbProtect.Name = "cbProtect";
            this.cbProtect.Size = new System.Drawing.Size(175, 17);
            this.cbProtect.TabIndex = 1;
            this.cbProtect.Text = "Protect from accidental deletion";
            this.cbProtect.UseVisualStyleBackColor = true;
            this.cbProtect.Visible = false;
            // 
            // cbNotifiy
            // 
            this.cbNotifiy.AutoSize = true;
            this.cbNotifiy.Location = new System.Drawing.Point(6, 6);
            this.cbNotifiy.Name = "cbNotifiy";
            this.cbNotifiy.Size = new System.Drawing.Size(101, 17);
            this.cbNotifiy.TabIndex = 0;
            this.cbNotifiy.Text = "Notify via E-mail";
            this.cbNotifiy.UseVisualStyleBackColor = true;
            this.cbNotifiy.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnAction);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(490, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(266, 34);
            this.panel1.TabIndex = 9;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(188, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnAction
            // 
            this.btnAction.Location = new System.Drawing.Point(3, 3);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(179, 23);
            this.btnAction.TabIndex = 5;
            this.btnAction.Text = "Action";
            this.btnAction.UseVisualStyleBackColor = true;
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // cmsModifyOptions
            // 
            this.cmsModifyOptions.Items.AddRange(new ToolStripItem[] {this.tsmiCols, this.tsmiBasicOptions, this.tsmiAdvCols});
            this.cmsModifyOptions.Name = "cmsModifyOptions";
            this.cmsModifyOptions.Size = new System.Drawing.Size(176, 70);
            // 
            // tsmiCols
            // 
            this.tsmiCols.Name = "tsmiCols";
            this.tsmiCols.Size = new System.Drawing.Size(175, 22);
            this.tsmiCols.Text = "Columns...";
            this.tsmiCols.ToolTipText = "Click to add a new column or remove an existing column.";
            this.tsmiCols.Click += new System.EventHandler(this.tsmiCols_Click);
            // 
            // tsmiBasicOptions
            // 
            this.tsmiBasicOptions.Name = "tsmiBasicOptions";
            this.tsmiBasicOptions.Size = new System.Drawing.Size(175, 22);
            this.tsmiBasicOptions.Text = "Basic options...";
            this.tsmiBasicOptions.ToolTipText = "Click here to set the password for all the users and basic account control settings.";
            this.tsmiBasicOptions.Click += new System.EventHandler(this.tsmiBasicOptions_Click);
            // 
            // tsmiAdvCols
            // 
            this.tsmiAdvCols.Name = "tsmiAdvCols";
            this.tsmiAdvCols.Size = new System.Drawing.Size(175, 22);
            this.tsmiAdvCols.Text = "Advanced columns...";
            this.tsmiAdvCols.ToolTipText = "Click here to set a column from properties box window.";
            this.tsmiAdvCols.Click += new System.EventHandler(this.tsmiAdvCols_Click);
            // 
            // FormActions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 417);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormActions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Accounts - ASN Active Directory Network Monitor";
            this.Load += new System.EventHandler(this.FormActions_Load);
            this.cmsTarget.ResumeLayout(false);
            this.cmsOptions.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.panel2.ResumeLayout(false);
            this.gbReset.ResumeLayout(false);
            this.gbReset.PerformLayout();
            this.gbMail.ResumeLayout(false);
            this.gbMail.PerformLayout();
            this.gbMove.ResumeLayout(false);
            this.gbMove.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.cmsModifyOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private Label label6;
        private Label label5;
        private Label label4;
        private Label lblDesc;
        private Label lblAddDesc;
        private GroupBox gbMove;
        private Button btnScope;
        /// <summary>
        /// Read-only for the user. Only btnScope_Click, the two remove menu items and
        /// tsmiReset_Click change its text.
        /// </summary>
        private TextBox tbTarget;
        private GroupBox gbReset;
        private TextBox tbConfirmPwd;
        private CheckBox cbShow;
        private TextBox tbPwd;
        private Label label2;
        private GroupBox gbMail;
        private TextBox tbContent;
        private TextBox tbSubject;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Button btnAddObjs;
        private Panel panel4;
        private Panel panel5;
        private CheckBox cbNotifiy;
        private Button btnRemove;
        /// <summary>
        /// Set to report progress and to accept cancellation. Only DoWork and RunWorkerCompleted
        /// have handlers.
        /// </summary>
        private BackgroundWorker bgwAction;
        private CheckBox cbProtect;
        private DataGridView dgvData;
        private DataGridViewTextBoxColumn colDn;
        /// <summary>
        /// Hidden until the first run. Its Index is where the worker writes each row's message, and
        /// tsmiCols_Click treats every column after it as an attribute column.
        /// </summary>
        private DataGridViewTextBoxColumn colResult;
        private ToolTip ttHelp;
        private CheckBox cbDeleteProtected;
        private Panel panel6;
        private Panel pnlLeft;
        private Button btnOptions;
        private ToolStripMenuItem tsmRemoveTarget;
        private ToolStripMenuItem tsmRemoveAllTargets;
        private ContextMenuStrip cmsTarget;
        /// <summary>
        /// Starts with Save and Reset. FormActions_Load adds the three column items and attaches
        /// the menu to the grid.
        /// </summary>
        private ContextMenuStrip cmsOptions;
        private ToolStripMenuItem tsmiSave;
        private ToolStripMenuItem tsmiReset;
        /// <summary>
        /// Shared by the subject and content boxes. Its items come from InitializeMacrosMenu when
        /// the form loads.
        /// </summary>
        protected ContextMenuStrip cmsMacros;
        /// <summary>
        /// btnAdvanced_Click shows this menu at the cursor. Its three items are also added to
        /// cmsOptions on load.
        /// </summary>
        private ContextMenuStrip cmsModifyOptions;
        private ToolStripMenuItem tsmiCols;
        private ToolStripMenuItem tsmiBasicOptions;
        private ToolStripMenuItem tsmiAdvCols;
        private Button btnAction;
        private Button btnClose;
        private CheckBox cbShowCnfrm;
        #endregion

        void cbShow_CheckedChanged(object sender, EventArgs e)
        {
            // '\0' turns off masking, so the password shows as plain text.
            tbPwd.PasswordChar = cbShow.Checked ? '\0' : '*';
        }
        /// <summary>
        /// Works the same way as cbShow_CheckedChanged, but for the confirmation box.
        /// </summary>
        void cbShowCnfrm_CheckedChanged(object sender, EventArgs e)
        {
            tbConfirmPwd.PasswordChar = cbShowCnfrm.Checked ? '\0' : '*';
        }
        /// <summary>
        /// Fills the macro menu used by the subject and content boxes. Each item shows the macro's
        /// value, and its Tag and tooltip hold the key, which is the text inserted on click.
        /// </summary>
        void InitializeMacrosMenu()
        {
            // Loads the macro settings each time the form loads, so edits to the macros show up
            // the next time the dialog opens.
            var settings = MacroSettings.Load(false);
            foreach (var item in settings.Macros)
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem(item.Value);
                tsmi.Tag = item.Key;
                tsmi.ToolTipText = item.Key;
                cmsMacros.Items.Add(tsmi);
            }
        }
        /// <summary>
        /// Move picks one container scope, which replaces the box text. The group
        /// actions pick groups and merge them into the ';'-separated list already in the box. Union
        /// drops duplicate DNs, so picking a group twice keeps one copy.
        /// </summary>
        private void btnScope_Click(object sender, EventArgs e)
        {
            switch (this.adAction)
            {
                case ADAction.Move:
                    // In both branches, a picker closed without OK leaves the box exactly as it
                    // was.
                    FormScopePicker picker = new FormScopePicker(_currentScope, _isCurrentDomain);
                    if (DialogResult.OK != ShowChildDialog(this, picker))
                    {
                        return;
                    }
                    tbTarget.Text = picker.SelectedScope;
                    break;

                case ADAction.Join:
                case ADAction.Unjoin:
                    // Limits the picker to groups, so only group DNs can enter the join/leave
                    // list.
                    ObjectType[] types = new ObjectType[1];
                    types[0] = ObjectType.Group;
                    FormObjectPicker sForm = new FormObjectPicker(types, true, _currentScope, _isCurrentDomain);
                    if (DialogResult.OK != ShowChildDialog(this, sForm))
                    {
                        return;
                    }
                    // For example, the box holds "A;B" and the picker returns B and C, which gives
                    // "A;B;C". Empty entries from a stray ';' are dropped before the union.
                    tbTarget.Text = string.Join(";", tbTarget.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Union(sForm.SelectedObjects.ToArray()));
                    break;
            }
        }

        /// <summary>
        /// Shows a message and returns false for the first missing input. Actions without their own
        /// case need only a non-empty grid.
        /// </summary>
        private bool ValidateInputs()
        {
            // This check applies to every action, so an empty grid stops even actions that need no
            // other input.
            if (0 == dgvData.Rows.Count)
            {
                MessageBox.Show("Please add the objects before you proceed.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            bool result;
            switch (adAction)
            {
                case ADAction.Join:
                case ADAction.Unjoin:
                case ADAction.Move:
                    if (String.IsNullOrWhiteSpace(tbTarget.Text))
                    {
                        string msg = String.Empty;
                        if (adAction == ADAction.Move)
                        {
                            msg = "Please select the scope to move.";
                        }
                        else
                        {
                            msg = "Please select the groups to add or remove.";
                        }
                        MessageBox.Show(msg, CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Checks the text again rather than reusing the branch above, so the message
                    // and the return value always agree.
                    result = !String.IsNullOrWhiteSpace(tbTarget.Text);
                    break;

                case ADAction.SendMail:
                    // The subject is checked before the content, so when both are empty only the
                    // subject message appears.
                    if (String.IsNullOrWhiteSpace(tbSubject.Text))
                    {
                        MessageBox.Show("Please enter the subject.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        if (String.IsNullOrWhiteSpace(tbContent.Text))
                        {
                            MessageBox.Show("Please enter the content.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            result = true;
                            break;
                        }
                    }
                    // Reached only when a message was shown. Both valid paths leave through the
                    // inner break.
                    result = false;
                    break;

                case ADAction.Modify:
                    // Two columns means only the designer's Object and Result columns exist, so no
                    // attribute column has been added yet.
                    if (2 == dgvData.Columns.Count)
                    {
                        MessageBox.Show("Please select attributes to modify.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                    break;

                case ADAction.Reset:
                    if (String.IsNullOrWhiteSpace(tbPwd.Text))
                    {
                        MessageBox.Show("Please enter the password.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // An ordinal, case-sensitive comparison. A blank or whitespace-only
                        // password has already failed the check above.
                        if (!string.Equals(tbPwd.Text, tbConfirmPwd.Text))
                        {
                            MessageBox.Show("Passwords not matched.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            result = true;
                            break;
                        }
                    }
                    result = false;
                    break;

                // Enable, Disable and Unlock, for example, land here and need nothing beyond a
                // non-empty grid.
                default:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Starts the worker first and then shows formProgress modally, so the call below blocks
        /// until the progress dialog closes. A click while a stopped run still ends its current
        /// object does nothing; Continue works once the worker has ended.
        /// </summary>
        private void btnAction_Click(object sender, EventArgs e)
        {
            // IsBusy is tested first, so ValidateInputs and its message boxes are skipped while a
            // stopped run is still ending its last object.
            if (bgwAction.IsBusy || !ValidateInputs())
            {
                return;
            }
            // The worker's Invoke calls wait until the UI thread pumps messages. That starts once
            // the modal progress dialog below is running, so no row is updated before it opens.
            bgwAction.RunWorkerAsync();
            // Hides the inputs, the add/remove bar and the action button, and shows the Result
            // column. Nothing restores them after a normal finish; a stop only brings back the
            // button.
            gbMail.Visible = false;
            gbMove.Visible = false;
            gbReset.Visible = false;
            btnAction.Visible = false;
            colResult.Visible = true;
            pnlLeft.Visible = false;
            // The worker hides the progress form itself when it finishes normally. Closing it with
            // OK while the worker is still busy counts as a stop request. Because processedIndex
            // keeps its value, the button is offered again as "Continue".
            if ((DialogResult.OK == ShowChildDialog(this, formProgress)) && bgwAction.IsBusy)
            {
                bgwAction.CancelAsync();
                btnAction.Visible = true;
                btnAction.Text = "Continue";
            }
        }

        private void btnAddObjs_Click(object sender, EventArgs e)
        {
            FormObjectPicker sform;
            ObjectType[] filters;
            // Filters the picker to the form's own object type, unlike btnScope_Click, which asks
            // for groups.
            filters = new ObjectType[] { objectType };
            sform = new FormObjectPicker(filters, true, _currentScope, _isCurrentDomain);
            // A fixed dialog border stops the picker from being resized while it is open.
            sform.FormBorderStyle = FormBorderStyle.FixedDialog;
            if (DialogResult.OK == ShowChildDialog(this, sform))
            {
                foreach (string dn in sform.SelectedObjects)
                {
                    // Skips DNs already in the grid, so picking an object a second time adds no
                    // new row.
                    if (!data.ContainsKey(dn))
                    {
                        dgvData.Rows.Add(new object[] { dn, string.Empty });
                        data[dn] = string.Empty;
                    }
                }
            }
        }

        private void btnBasicOptions_Click(object sender, EventArgs e)
        {
        }

        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            // Opens the column options at the mouse position. The same items are also reachable
            // from the grid's right-click menu.
            cmsModifyOptions.Show(Cursor.Position);
        }

        /// <summary>
        /// Runs on a worker thread. Every grid and progress-form update goes through Invoke, and
        /// the action inputs are read from the text boxes while the modal progress dialog keeps
        /// them from being edited.
        /// </summary>
        private void bgwAction_DoWork(object sender, DoWorkEventArgs e)
        {
            string domain = string.Empty;
            ScopeManagement sm;
            // For a scope that isn't the current domain, the scope info and the domain name come
            // from GetScopeInfo. Otherwise domain stays empty. An empty Scope falls back to
            // _currentScope below.
            if (_isCurrentDomain)
            {
                sm = new ScopeManagement();
            }
            else
            {
                sm = SELNELIAUtil.ServiceHelperUtilNative.GetScopeInfo(_currentScope, out domain);
            }
            sm.Scope = String.IsNullOrWhiteSpace(sm.Scope) ? _currentScope : sm.Scope;
            // Walks the rows in grid order. Results, scrolling and processedIndex all advance in
            // that same order.
            foreach (DataGridViewRow row in dgvData.Rows)
            {
                // Trial copies process only rows 0 and 1. The check comes before the resume skip,
                // so a resumed run stops at the same limit.
                if (FormBase.IsTrialVersion && (row.Index >= 2))
                {
                    MessageBox.Show("In trial version, you can process only 2 records. Please contact sales@vendor.example for the license.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                }
                // CancelAsync only sets this flag. The object in progress finishes before the loop
                // stops, and processedIndex still covers it.
                if (bgwAction.CancellationPending)
                {
                    break;
                }
                // For example, a first run stopped after rows 0, 1 and 2 leaves processedIndex at
                // 3, so Continue skips those rows and starts at row 3.
                if (row.Index < processedIndex)
                {
                    continue;
                }
                // Declared inside the loop so each Invoke closure sees this row's own outcome, not
                // a later row's.
                string message = string.Empty;
                bool retVal = false;
                switch (this.adAction)
                {
                    case ADAction.Join:
                    case ADAction.Unjoin:
                        // The group box text is a ';'-separated list of group DNs. The flag is
                        // true when adding and false when removing.
                        retVal = ADActionUtilNative.JoinGroup(row.Cells[0].FormattedValue.ToString(), tbTarget.Text.Split(';').ToList(), adAction == ADAction.Join, sm, domain, out message);
                        break;

                    case ADAction.Enable:
                    case ADAction.Disable:
                        // Passes true to enable the account and false to disable it.
                        retVal = ADActionUtilNative.EnableDisableAcc(row.Cells[0].FormattedValue.ToString(), adAction == ADAction.Enable, sm, domain, out message);
                        break;

                    case ADAction.Reset:
                        // Every row gets the same new password from tbPwd. The confirmation box is
                        // used only by ValidateInputs.
                        retVal = ADActionUtilNative.ResetPassword(row.Cells[0].FormattedValue.ToString(), tbPwd.Text, sm, domain, out message);
                        break;

                    case ADAction.Move:
                        // Here tbTarget holds one container scope, set by the Move branch of
                        // btnScope_Click.
                        retVal = ADActionUtilNative.Move(row.Cells[0].FormattedValue.ToString(), tbTarget.Text, sm, domain, out message);
                        break;

                    case ADAction.Unlock:
                        retVal = ADActionUtilNative.Unlock(row.Cells[0].FormattedValue.ToString(), sm, domain, out message);
                        break;
                }
                // Invoke waits for the UI thread, so the row is updated before processedIndex
                // moves on.
                System.EventHandler eventHandler = delegate(object c, EventArgs ev)
                {
                    row.Cells[colResult.Index].Value = message;
                    row.Cells[colResult.Index].Style.ForeColor = (retVal ? (Color.Green) : (Color.Red));
                    formProgress.SetProgressText = string.Format("Processed '{0}'", row.Cells[0].FormattedValue.ToString());
                    // Keeps up to four already-processed rows visible above the current one. For
                    // example, row 10 scrolls so row 6 is at the top, and rows 0 to 4 leave the
                    // scroll at their own index.
                    dgvData.FirstDisplayedScrollingRowIndex = (row.Index > 4 ? (row.Index - 4) : row.Index);
                };

                this.Invoke(eventHandler);
                // Only rows that reached the action are counted. Skipped rows and the row where
                // the loop broke leave the count unchanged.
                processedIndex++;
            }
            // On a stop, the form stays up and is closed by the user in btnAction_Click instead.
            if (!bgwAction.CancellationPending)
            {
                this.Invoke(new System.EventHandler(delegate(object c, EventArgs ev)
                {
                    // Stop ends the modal loop; Mono keeps a hidden modal form's loop running.
                    formProgress.Stop();
                }));
            }
        }

        /// <summary>
        /// A failure in the worker ends it with its exception, before it stops the progress form
        /// itself: the form is stopped here and the error shown.
        /// </summary>
        private void bgwAction_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A normal finish or a stop needs nothing here, because the worker has already stopped
            // the form or the user has closed it.
            if (e.Error != null)
            {
                formProgress.Stop();
                MessageBox.Show(e.Error.Message, CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FormActions_Load(object sender, EventArgs e)
        {
            // Runs on load, and each run adds one item per macro.
            InitializeMacrosMenu();
            // The grid's right-click menu offers saving, resetting and the attribute column options.
            tsmiSave.Click += new EventHandler(btnOptions_Click);
            cmsOptions.Items.AddRange(new ToolStripItem[] { tsmiCols, tsmiBasicOptions, tsmiAdvCols });
            dgvData.ContextMenuStrip = cmsOptions;
        }

        /// <summary>
        /// Right-click opens a menu listing each group currently in the box, but only for group
        /// actions. For other actions the box holds a single scope.
        /// </summary>
        private void tbTarget_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            switch (adAction)
            {
                case ADAction.Join:
                case ADAction.Unjoin:
                    break;

                default:
                    return;
            }
            // Cleared first, so the submenu lists only the groups now in the box and not those
            // from an earlier right-click.
            tsmRemoveTarget.DropDownItems.Clear();
            // Empty entries are kept, so an empty box or a trailing ';' produces a blank item.
            string[] groupDns = tbTarget.Text.Split(';');
            for (int i = 0; i < groupDns.Length; i++)
            {
                string group = groupDns[i];
                tsmRemoveTarget.DropDownItems.Add(group);
            }
            cmsTarget.Show(Cursor.Position);
        }

        private void tsmRemoveAllTargets_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == MessageBox.Show("Are you sure to remove the groups?", CommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                tbTarget.Text = string.Empty;
            }
        }

        /// <summary>
        /// Removes only the first matching entry. The rest of the list keeps its order.
        /// </summary>
        private void tsmRemoveTarget_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // For example, "A;B;A" with A clicked becomes "B;A".
            List<string> groupDns = tbTarget.Text.Split(';').ToList();
            if (groupDns.Contains(e.ClickedItem.Text))
            {
                groupDns.Remove(e.ClickedItem.Text);
            }
            tbTarget.Text = string.Join(";", groupDns.ToArray());
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == MessageBox.Show("Are you sure to delete the selected records?", CommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                // Removes the DN from data as well, so the same object can be added again later.
                foreach (DataGridViewRow row in dgvData.SelectedRows)
                {
                    if (data != null)
                    {
                        // Convert.ToString turns a null cell value into an empty string instead of
                        // throwing.
                        data.Remove(Convert.ToString(row.Cells[0].Value));
                    }
                    dgvData.Rows.Remove(row);
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid with only the two designer columns, which drops every added attribute
        /// column. processedIndex is also set to 0 so the next run starts again from the first row.
        /// </summary>
        private void tsmiReset_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == MessageBox.Show("All the added records will be cleared. Are you sure to reset?", CommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                // Clearing the columns also removes the designer columns. colDn and colResult are
                // added back as the same objects, so colResult.Index stays at 1 for the worker and
                // for tsmiCols_Click.
                dgvData.Rows.Clear();
                dgvData.Columns.Clear();
                dgvData.Columns.Add(colDn);
                dgvData.Columns.Add(colResult);
                if (data != null)
                {
                    data.Clear();
                }
                processedIndex = 0;
                // The inputs are emptied as well, so the next run must pass ValidateInputs again.
                tbConfirmPwd.Text = string.Empty;
                tbPwd.Text = string.Empty;
                tbContent.Text = string.Empty;
                tbSubject.Text = string.Empty;
                tbTarget.Text = string.Empty;
            }
        }

        /// <summary>
        /// Builds the export table. Column names become headers, and every cell is written as its
        /// displayed text. The trial limit of two rows also applies here.
        /// </summary>
        private DataTable GetDataFromGrid()
        {
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn col in dgvData.Columns)
            {
                // Uses each column's Name, for example colDn, colResult and each attribute's LDAP
                // name, not its header text.
                dt.Columns.Add(col.Name);
            }
            foreach (DataGridViewRow row in dgvData.Rows)
            {
                if (FormBase.IsTrialVersion && (row.Index >= 2))
                {
                    MessageBox.Show("In trial version, you can process only 2 records. Please contact sales@vendor.example for the license.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                }
                List<string> arr = new List<string>();
                foreach (DataGridViewCell cell in ((BaseCollection)row.Cells))
                {
                    // Cells come in column-index order, which matches the order of dt's columns
                    // built above.
                    arr.Add(cell.FormattedValue.ToString());
                }
                dt.Rows.Add(arr.ToArray());
            }
            return dt;
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            // If the dialog is cancelled, no file is written and the grid is not read.
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "CSV File|*.csv";
            if (DialogResult.OK == sf.ShowDialog())
            {
                CSVUtil.CreateCsvFile(sf.FileName, GetDataFromGrid());
            }
        }

        /// <summary>
        /// SourceControl is the text box where the menu was opened. Any selected text is replaced,
        /// and the macro key is inserted at the caret.
        /// </summary>
        private void cmsMacros_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // For example, "Hello world" with "world" selected at index 6 (length 5) and the key
            // "%name%" becomes "Hello %name%".
            TextBox tb = cmsMacros.SourceControl as TextBox;
            int startIndex;
            startIndex = tb.SelectionStart;
            if (tb.SelectionLength > 0)
            {
                tb.Text = tb.Text.Remove(startIndex, tb.SelectionLength);
            }
            tb.Text = tb.Text.Insert(startIndex, e.ClickedItem.Tag.ToString());
        }

        /// <summary>
        /// Adds one column per attribute chosen in the properties window, using the lower-cased
        /// LDAP name as the column name. The same value is set in every row.
        /// </summary>
        private void tsmiAdvCols_Click(object sender, EventArgs e)
        {
            ADPropertiesTemplate template = ADPropertiesTemplate.Load(objectType, false, false);
            FormADProperties form = new FormADProperties(template, PropertyWindowMode.Modify, _currentScope, _isCurrentDomain);
            // The window title is built from the template's AccType, so it follows the object type
            // loaded above.
            form.Text = string.Format("Modify {0}s - Set Attributes", template.AccType);
            if (DialogResult.OK != ShowChildDialog(this, form))
            {
                return;
            }
            // Each returned parameter becomes a column, and its Value is written into that column
            // in every row below.
            List<ADPropertyParameters> newPars = form.GetAttributesAsTemplate();
            foreach (ADPropertyParameters item in newPars)
            {
                if (!dgvData.Columns.Contains(item.LdapName))
                {
                    dgvData.Columns.Add(item.LdapName.ToLower(), item.DisplayName);
                }
            }
            foreach (DataGridViewRow row in dgvData.Rows)
            {
                foreach (ADPropertyParameters sprop in newPars)
                {
                    object value = string.Empty;
                    if (sprop != null)
                    {
                        value = sprop.Value;
                    }
                    DataGridViewCell cell = row.Cells[sprop.LdapName];
                    // Existing non-blank cells are kept unless the dialog asked to overwrite
                    // existing columns.
                    if ((cell.FormattedValue == null) || String.IsNullOrWhiteSpace(cell.FormattedValue.ToString()) || form.OverWriteExistingColumns)
                    {
                        cell.Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Only the attribute columns after Object and Result are offered for removal or renaming,
        /// with their display name (Tag, else the header).
        /// </summary>
        private void tsmiCols_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> colDic = new Dictionary<string, string>();
            foreach (DataGridViewColumn col in dgvData.Columns)
            {
                if (col.Index > colResult.Index)
                {
                    colDic[col.Name] = Convert.ToString(col.Tag ?? col.HeaderText);
                }
            }
            FormAddRemoveColADObjUpdate frmCols = new FormAddRemoveColADObjUpdate(colDic, objectType);
            if (DialogResult.OK != frmCols.ShowDialog())
            {
                return;
            }
            // In one call the dialog either adds a single column or applies removals and renames,
            // never both.
            if (frmCols.IsAddSelected)
            {
                ADObjectUpdateAttributePars newColPars = frmCols.NewColumnsPars;
                int index = 0;
                // Adding an attribute that already has a column reuses that column, and the loop
                // below overwrites every cell in it. tsmiAdvCols_Click, by contrast, keeps
                // non-blank cells.
                if (dgvData.Columns.Contains(newColPars.LdapName))
                {
                    index = dgvData.Columns[newColPars.LdapName].Index;
                }
                else
                {
                    index = dgvData.Columns.Add(newColPars.LdapName, string.Format("{0} ({1})", newColPars.DisplayName, newColPars.LdapName));
                }
                // Tag holds the plain display name. tsmiCols_Click offers it in the rename list
                // the next time it opens.
                dgvData.Columns[index].Tag = newColPars.DisplayName;
                // Attributes on the not-editable list become read-only columns with a grey
                // background.
                dgvData.Columns[index].ReadOnly = mgmtSettings.AttrEditSettings.AttrsNotAllowedToEdit.Contains(newColPars.LdapName, new ExtendedStringComparer(false));
                dgvData.Columns[index].DefaultCellStyle.BackColor = (dgvData.Columns[index].ReadOnly ? (StringToColor("eeeeee")) : (dgvData.Columns[index].DefaultCellStyle.BackColor));
                // The hint is appended, so any tooltip the column already has stays in front of
                // it.
                dgvData.Columns[index].ToolTipText = dgvData.Columns[index].ToolTipText + (dgvData.Columns[index].ReadOnly ? ("This column is not allowed to edit here.") : ("Click on any below cell to edit the value"));
                // When the attribute is on the macro list, a second hint is appended after the
                // edit hint.
                dgvData.Columns[index].ToolTipText = dgvData.Columns[index].ToolTipText + (mgmtSettings.AttrEditSettings.AttrsAllowedToSetMacro.Contains(newColPars.LdapName, new ExtendedStringComparer(false)) ? (" Click on the cell to edit") : (string.Empty));
                // Gives each row a running number before or after the value. For example,
                // StartingIndex 1, Step 2, Value "lab" and PrefixIndexing set give "1lab", "3lab"
                // and "5lab" in grid order.
                int seqIndex = newColPars.StartingIndex;
                foreach (DataGridViewRow row in dgvData.Rows)
                {
                    string strValue = string.Format("{0}{1}{2}", newColPars.PrefixIndexing ? seqIndex.ToString() : string.Empty, newColPars.Value, newColPars.SuffixIndexing ? seqIndex.ToString() : string.Empty);
                    row.Cells[newColPars.LdapName].Value = strValue;
                    seqIndex += newColPars.Step;
                }
            }
            else
            {
                // Columns are removed by name, so the names the dialog returns must match the
                // grid's column names.
                foreach (string col in frmCols.RemovedColumns)
                {
                    dgvData.Columns.Remove(col);
                }
                foreach (KeyValuePair<string, string> colItem in frmCols.UpdatedColumns)
                {
                    // Keeps the header format "Display (ldapName)" used when a column is added,
                    // and stores the new display name in Tag.
                    dgvData.Columns[colItem.Key].HeaderText = string.Format("{0} ({1})", colItem.Value, colItem.Key);
                    dgvData.Columns[colItem.Key].Tag = colItem.Value;
                }
            }
        }

        /// <summary>
        /// The options are kept only when the dialog closes with OK. Otherwise the previous
        /// basicOptions remain.
        /// </summary>
        private void tsmiBasicOptions_Click(object sender, EventArgs e)
        {
            FormCreateUserBasic form = new FormCreateUserBasic();
            if (DialogResult.OK == ShowChildDialog(this, form))
            {
                // The chosen options replace the previous ones as one object.
                basicOptions = form.BasicOptions;
            }
        }
    }
}
