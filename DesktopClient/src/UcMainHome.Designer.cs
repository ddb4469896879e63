namespace DesktopClient
{
    partial class UcMainHome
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlContentReports = new System.Windows.Forms.Panel();
            this.lblHeaderMgmt = new System.Windows.Forms.Label();
            this.pnlReports = new System.Windows.Forms.Panel();
            this.pnlStatistics = new System.Windows.Forms.Panel();
            this.lblContactCount = new System.Windows.Forms.Label();
            this.lblGroupCount = new System.Windows.Forms.Label();
            this.lblComputerCount = new System.Windows.Forms.Label();
            this.lblUserCount = new System.Windows.Forms.Label();
            this.lblServer = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblDomain = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblHeaderReports = new System.Windows.Forms.Label();
            this.bnMgmt = new System.Windows.Forms.BindingNavigator(this.components);
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.lnkSupportMail = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.lnkSalesMail = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bnReports = new System.Windows.Forms.BindingNavigator(this.components);
            this.UserReports = new System.Windows.Forms.ToolStripDropDownButton();
            this.GroupReports = new System.Windows.Forms.ToolStripDropDownButton();
            this.ComputerReports = new System.Windows.Forms.ToolStripDropDownButton();
            this.ContactReports = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton9 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton8 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton7 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton6 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton5 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton4 = new System.Windows.Forms.ToolStripDropDownButton();
            this.adCreation = new System.Windows.Forms.ToolStripButton();
            this.adUpdation = new System.Windows.Forms.ToolStripButton();
            this.adMgmt = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlContentReports.SuspendLayout();
            this.pnlReports.SuspendLayout();
            this.pnlStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnMgmt)).BeginInit();
            this.bnMgmt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnReports)).BeginInit();
            this.bnReports.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Controls.Add(this.pnlContentReports, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblHeaderMgmt, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlReports, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlStatistics, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblHeaderReports, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1050, 419);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlContentReports
            // 
            this.pnlContentReports.Controls.Add(this.bnReports);
            this.pnlContentReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContentReports.Location = new System.Drawing.Point(0, 30);
            this.pnlContentReports.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContentReports.Name = "pnlContentReports";
            this.pnlContentReports.Size = new System.Drawing.Size(840, 215);
            this.pnlContentReports.TabIndex = 1;
            // 
            // lblHeaderMgmt
            // 
            this.lblHeaderMgmt.AutoSize = true;
            this.lblHeaderMgmt.BackColor = System.Drawing.Color.Silver;
            this.lblHeaderMgmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeaderMgmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderMgmt.Location = new System.Drawing.Point(0, 245);
            this.lblHeaderMgmt.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeaderMgmt.Name = "lblHeaderMgmt";
            this.lblHeaderMgmt.Size = new System.Drawing.Size(840, 30);
            this.lblHeaderMgmt.TabIndex = 2;
            this.lblHeaderMgmt.Text = "Configurations";
            this.lblHeaderMgmt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHeaderMgmt.Paint += new System.Windows.Forms.PaintEventHandler(this.lblHeaderConfig_Paint);
            // 
            // pnlReports
            // 
            this.pnlReports.Controls.Add(this.bnMgmt);
            this.pnlReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReports.Location = new System.Drawing.Point(0, 275);
            this.pnlReports.Margin = new System.Windows.Forms.Padding(0);
            this.pnlReports.Name = "pnlReports";
            this.pnlReports.Size = new System.Drawing.Size(840, 144);
            this.pnlReports.TabIndex = 5;
            // 
            // pnlStatistics
            // 
            this.pnlStatistics.Controls.Add(this.linkLabel1);
            this.pnlStatistics.Controls.Add(this.label4);
            this.pnlStatistics.Controls.Add(this.lnkSupportMail);
            this.pnlStatistics.Controls.Add(this.label3);
            this.pnlStatistics.Controls.Add(this.lnkSalesMail);
            this.pnlStatistics.Controls.Add(this.label2);
            this.pnlStatistics.Controls.Add(this.label1);
            this.pnlStatistics.Controls.Add(this.lblContactCount);
            this.pnlStatistics.Controls.Add(this.lblGroupCount);
            this.pnlStatistics.Controls.Add(this.lblComputerCount);
            this.pnlStatistics.Controls.Add(this.lblUserCount);
            this.pnlStatistics.Controls.Add(this.lblServer);
            this.pnlStatistics.Controls.Add(this.label12);
            this.pnlStatistics.Controls.Add(this.lblDomain);
            this.pnlStatistics.Controls.Add(this.label11);
            this.pnlStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStatistics.Location = new System.Drawing.Point(840, 0);
            this.pnlStatistics.Margin = new System.Windows.Forms.Padding(0);
            this.pnlStatistics.Name = "pnlStatistics";
            this.tableLayoutPanel1.SetRowSpan(this.pnlStatistics, 4);
            this.pnlStatistics.Size = new System.Drawing.Size(210, 419);
            this.pnlStatistics.TabIndex = 6;
            this.pnlStatistics.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlStatistics_Paint);
            // 
            // lblContactCount
            // 
            this.lblContactCount.AutoSize = true;
            this.lblContactCount.BackColor = System.Drawing.Color.Transparent;
            this.lblContactCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactCount.Location = new System.Drawing.Point(6, 221);
            this.lblContactCount.Name = "lblContactCount";
            this.lblContactCount.Size = new System.Drawing.Size(118, 13);
            this.lblContactCount.TabIndex = 7;
            this.lblContactCount.Text = "Total contacts : {0}";
            // 
            // lblGroupCount
            // 
            this.lblGroupCount.AutoSize = true;
            this.lblGroupCount.BackColor = System.Drawing.Color.Transparent;
            this.lblGroupCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupCount.Location = new System.Drawing.Point(3, 156);
            this.lblGroupCount.Name = "lblGroupCount";
            this.lblGroupCount.Size = new System.Drawing.Size(107, 13);
            this.lblGroupCount.TabIndex = 6;
            this.lblGroupCount.Text = "Total groups : {0}";
            // 
            // lblComputerCount
            // 
            this.lblComputerCount.AutoSize = true;
            this.lblComputerCount.BackColor = System.Drawing.Color.Transparent;
            this.lblComputerCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComputerCount.Location = new System.Drawing.Point(6, 188);
            this.lblComputerCount.Name = "lblComputerCount";
            this.lblComputerCount.Size = new System.Drawing.Size(127, 13);
            this.lblComputerCount.TabIndex = 5;
            this.lblComputerCount.Text = "Total computers : {0}";
            // 
            // lblUserCount
            // 
            this.lblUserCount.AutoSize = true;
            this.lblUserCount.BackColor = System.Drawing.Color.Transparent;
            this.lblUserCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserCount.Location = new System.Drawing.Point(3, 126);
            this.lblUserCount.Name = "lblUserCount";
            this.lblUserCount.Size = new System.Drawing.Size(99, 13);
            this.lblUserCount.TabIndex = 4;
            this.lblUserCount.Text = "Total users : {0}";
            // 
            // lblServer
            // 
            this.lblServer.AutoEllipsis = true;
            this.lblServer.AutoSize = true;
            this.lblServer.BackColor = System.Drawing.Color.Transparent;
            this.lblServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServer.Location = new System.Drawing.Point(21, 82);
            this.lblServer.Margin = new System.Windows.Forms.Padding(0);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(180, 13);
            this.lblServer.TabIndex = 3;
            this.lblServer.Text = "SERVER01.corp.example";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(3, 62);
            this.label12.Margin = new System.Windows.Forms.Padding(0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(102, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Connected Server : ";
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.BackColor = System.Drawing.Color.Transparent;
            this.lblDomain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDomain.Location = new System.Drawing.Point(18, 26);
            this.lblDomain.Margin = new System.Windows.Forms.Padding(0);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(71, 13);
            this.lblDomain.TabIndex = 1;
            this.lblDomain.Text = "corp.example";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(3, 6);
            this.label11.Margin = new System.Windows.Forms.Padding(0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(107, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Connected Domain : ";
            // 
            // lblHeaderReports
            // 
            this.lblHeaderReports.AutoSize = true;
            this.lblHeaderReports.BackColor = System.Drawing.Color.Silver;
            this.lblHeaderReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeaderReports.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderReports.Location = new System.Drawing.Point(0, 0);
            this.lblHeaderReports.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeaderReports.Name = "lblHeaderReports";
            this.lblHeaderReports.Size = new System.Drawing.Size(840, 30);
            this.lblHeaderReports.TabIndex = 9;
            this.lblHeaderReports.Text = " Computer Management";
            this.lblHeaderReports.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHeaderReports.Paint += new System.Windows.Forms.PaintEventHandler(this.lblHeaderConfig_Paint);
            // 
            // bnMgmt
            // 
            this.bnMgmt.AddNewItem = null;
            this.bnMgmt.CountItem = null;
            this.bnMgmt.DeleteItem = null;
            this.bnMgmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bnMgmt.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bnMgmt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adCreation,
            this.adUpdation,
            this.adMgmt});
            this.bnMgmt.Location = new System.Drawing.Point(0, 0);
            this.bnMgmt.MoveFirstItem = null;
            this.bnMgmt.MoveLastItem = null;
            this.bnMgmt.MoveNextItem = null;
            this.bnMgmt.MovePreviousItem = null;
            this.bnMgmt.Name = "bnMgmt";
            this.bnMgmt.Padding = new System.Windows.Forms.Padding(50, 20, 50, 20);
            this.bnMgmt.PositionItem = null;
            this.bnMgmt.Size = new System.Drawing.Size(840, 144);
            this.bnMgmt.TabIndex = 0;
            this.bnMgmt.Text = "bindingNavigator1";
            this.bnMgmt.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.bnMgmt_ItemClicked);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Location = new System.Drawing.Point(33, 391);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(130, 13);
            this.linkLabel1.TabIndex = 15;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "http://www.vendor.example";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(18, 378);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Visit website";
            // 
            // lnkSupportMail
            // 
            this.lnkSupportMail.AutoSize = true;
            this.lnkSupportMail.BackColor = System.Drawing.Color.Transparent;
            this.lnkSupportMail.Location = new System.Drawing.Point(33, 348);
            this.lnkSupportMail.Name = "lnkSupportMail";
            this.lnkSupportMail.Size = new System.Drawing.Size(118, 13);
            this.lnkSupportMail.TabIndex = 13;
            this.lnkSupportMail.TabStop = true;
            this.lnkSupportMail.Text = "support@vendor.example";
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(18, 335);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(172, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "For support or new feature request,";
            // 
            // lnkSalesMail
            // 
            this.lnkSalesMail.AutoSize = true;
            this.lnkSalesMail.BackColor = System.Drawing.Color.Transparent;
            this.lnkSalesMail.Location = new System.Drawing.Point(33, 308);
            this.lnkSalesMail.Name = "lnkSalesMail";
            this.lnkSalesMail.Size = new System.Drawing.Size(107, 13);
            this.lnkSalesMail.TabIndex = 11;
            this.lnkSalesMail.TabStop = true;
            this.lnkSalesMail.Text = "sales@vendor.example";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(18, 295);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "For sales related queries,";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(9, 278);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(192, 1);
            this.label1.TabIndex = 9;
            this.label1.Text = "label1";
            // 
            // bnReports
            // 
            this.bnReports.AddNewItem = null;
            this.bnReports.CountItem = null;
            this.bnReports.DeleteItem = null;
            this.bnReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bnReports.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bnReports.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton4,
            this.UserReports,
            this.ComputerReports,
            this.GroupReports,
            this.ContactReports,
            this.toolStripDropDownButton9,
            this.toolStripDropDownButton6,
            this.toolStripDropDownButton8,
            this.toolStripDropDownButton7,
            this.toolStripDropDownButton5,
            this.toolStripDropDownButton3});
            this.bnReports.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.bnReports.Location = new System.Drawing.Point(0, 0);
            this.bnReports.MoveFirstItem = null;
            this.bnReports.MoveLastItem = null;
            this.bnReports.MoveNextItem = null;
            this.bnReports.MovePreviousItem = null;
            this.bnReports.Name = "bnReports";
            this.bnReports.Padding = new System.Windows.Forms.Padding(50, 20, 50, 20);
            this.bnReports.PositionItem = null;
            this.bnReports.Size = new System.Drawing.Size(840, 215);
            this.bnReports.TabIndex = 0;
            this.bnReports.Text = "bindingNavigator1";
            this.bnReports.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.bnReports_ItemClicked);
            // 
            // UserReports
            // 
            this.UserReports.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.UserReports.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UserReports.Name = "UserReports";
            this.UserReports.Padding = new System.Windows.Forms.Padding(30, 15, 30, 15);
            this.UserReports.ShowDropDownArrow = false;
            this.UserReports.Size = new System.Drawing.Size(111, 47);
            this.UserReports.Tag = "Services";
            this.UserReports.Text = "Services";
            this.UserReports.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // GroupReports
            // 
            this.GroupReports.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.GroupReports.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.GroupReports.Name = "GroupReports";
            this.GroupReports.Padding = new System.Windows.Forms.Padding(30, 15, 30, 15);
            this.GroupReports.RightToLeftAutoMirrorImage = true;
            this.GroupReports.ShowDropDownArrow = false;
            this.GroupReports.Size = new System.Drawing.Size(119, 47);
            this.GroupReports.Tag = "Processes";
            this.GroupReports.Text = "Processes";
            this.GroupReports.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ComputerReports
            // 
            this.ComputerReports.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ComputerReports.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ComputerReports.Name = "ComputerReports";
            this.ComputerReports.Padding = new System.Windows.Forms.Padding(30, 15, 30, 15);
            this.ComputerReports.ShowDropDownArrow = false;
            this.ComputerReports.Size = new System.Drawing.Size(160, 47);
            this.ComputerReports.Tag = "Programs";
            this.ComputerReports.Text = "Installed programs";
            this.ComputerReports.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ContactReports
            // 
            this.ContactReports.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ContactReports.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ContactReports.Name = "ContactReports";
            this.ContactReports.Padding = new System.Windows.Forms.Padding(30, 15, 30, 15);
            this.ContactReports.ShowDropDownArrow = false;
            this.ContactReports.Size = new System.Drawing.Size(108, 47);
            this.ContactReports.Tag = "Devices";
            this.ContactReports.Text = "Devices";
            this.ContactReports.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripDropDownButton9
            // 
            this.toolStripDropDownButton9.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton9.Name = "toolStripDropDownButton9";
            this.toolStripDropDownButton9.Padding = new System.Windows.Forms.Padding(30, 15, 30, 15);
            this.toolStripDropDownButton9.ShowDropDownArrow = false;
            this.toolStripDropDownButton9.Size = new System.Drawing.Size(126, 47);
            this.toolStripDropDownButton9.Tag = "UserRights";
            this.toolStripDropDownButton9.Text = "User Rights";
            this.toolStripDropDownButton9.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripDropDownButton8
            // 
            this.toolStripDropDownButton8.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton8.Name = "toolStripDropDownButton8";
            this.toolStripDropDownButton8.Padding = new System.Windows.Forms.Padding(30, 15, 30, 15);
            this.toolStripDropDownButton8.ShowDropDownArrow = false;
            this.toolStripDropDownButton8.Size = new System.Drawing.Size(104, 47);
            this.toolStripDropDownButton8.Tag = "Share";
            this.toolStripDropDownButton8.Text = "Shares";
            this.toolStripDropDownButton8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripDropDownButton7
            // 
            this.toolStripDropDownButton7.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton7.Name = "toolStripDropDownButton7";
            this.toolStripDropDownButton7.Padding = new System.Windows.Forms.Padding(30, 15, 30, 15);
            this.toolStripDropDownButton7.ShowDropDownArrow = false;
            this.toolStripDropDownButton7.Size = new System.Drawing.Size(112, 47);
            this.toolStripDropDownButton7.Tag = "Sessions";
            this.toolStripDropDownButton7.Text = "Sessions";
            this.toolStripDropDownButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripDropDownButton6
            // 
            this.toolStripDropDownButton6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton6.Name = "toolStripDropDownButton6";
            this.toolStripDropDownButton6.Padding = new System.Windows.Forms.Padding(30, 15, 30, 15);
            this.toolStripDropDownButton6.ShowDropDownArrow = false;
            this.toolStripDropDownButton6.Size = new System.Drawing.Size(101, 47);
            this.toolStripDropDownButton6.Tag = "DiskSpace";
            this.toolStripDropDownButton6.Text = "Drives";
            this.toolStripDropDownButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripDropDownButton5
            // 
            this.toolStripDropDownButton5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton5.Name = "toolStripDropDownButton5";
            this.toolStripDropDownButton5.Padding = new System.Windows.Forms.Padding(30, 15, 30, 15);
            this.toolStripDropDownButton5.ShowDropDownArrow = false;
            this.toolStripDropDownButton5.Size = new System.Drawing.Size(177, 47);
            this.toolStripDropDownButton5.Tag = "Environment";
            this.toolStripDropDownButton5.Text = "Environment Variables";
            this.toolStripDropDownButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.Padding = new System.Windows.Forms.Padding(30, 15, 30, 15);
            this.toolStripDropDownButton3.ShowDropDownArrow = false;
            this.toolStripDropDownButton3.Size = new System.Drawing.Size(165, 47);
            this.toolStripDropDownButton3.Tag = "SystemInfo";
            this.toolStripDropDownButton3.Text = "System Information";
            this.toolStripDropDownButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripDropDownButton4
            // 
            this.toolStripDropDownButton4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton4.Name = "toolStripDropDownButton4";
            this.toolStripDropDownButton4.Padding = new System.Windows.Forms.Padding(30, 15, 30, 15);
            this.toolStripDropDownButton4.ShowDropDownArrow = false;
            this.toolStripDropDownButton4.Size = new System.Drawing.Size(137, 47);
            this.toolStripDropDownButton4.Tag = "Properties";
            this.toolStripDropDownButton4.Text = "AD Properties";
            this.toolStripDropDownButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // adCreation
            // 
            this.adCreation.Image = global::DesktopClient.Properties.Resources.admgmtsettings;
            this.adCreation.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.adCreation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.adCreation.Name = "adCreation";
            this.adCreation.Padding = new System.Windows.Forms.Padding(30, 0, 30, 0);
            this.adCreation.Size = new System.Drawing.Size(152, 101);
            this.adCreation.Tag = "admgmtsettings";
            this.adCreation.Text = "Manage Domains";
            this.adCreation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // adUpdation
            // 
            this.adUpdation.Image = global::DesktopClient.Properties.Resources.adsearchsettings;
            this.adUpdation.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.adUpdation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.adUpdation.Name = "adUpdation";
            this.adUpdation.Padding = new System.Windows.Forms.Padding(30, 0, 30, 0);
            this.adUpdation.Size = new System.Drawing.Size(144, 101);
            this.adUpdation.Tag = "adsearchsettings";
            this.adUpdation.Text = "Search Setting ";
            this.adUpdation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // adMgmt
            // 
            this.adMgmt.Image = global::DesktopClient.Properties.Resources.smtpsettings;
            this.adMgmt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.adMgmt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.adMgmt.Name = "adMgmt";
            this.adMgmt.Padding = new System.Windows.Forms.Padding(30, 0, 30, 0);
            this.adMgmt.Size = new System.Drawing.Size(164, 101);
            this.adMgmt.Tag = "smtpsettings";
            this.adMgmt.Text = "Mail Server Setting ";
            this.adMgmt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // UcMainHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UcMainHome";
            this.Size = new System.Drawing.Size(1050, 419);
            this.Load += new System.EventHandler(this.UcMainHome_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlContentReports.ResumeLayout(false);
            this.pnlContentReports.PerformLayout();
            this.pnlReports.ResumeLayout(false);
            this.pnlReports.PerformLayout();
            this.pnlStatistics.ResumeLayout(false);
            this.pnlStatistics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnMgmt)).EndInit();
            this.bnMgmt.ResumeLayout(false);
            this.bnMgmt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnReports)).EndInit();
            this.bnReports.ResumeLayout(false);
            this.bnReports.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlContentReports;
        private System.Windows.Forms.Label lblHeaderMgmt;
        private System.Windows.Forms.Panel pnlReports;
        private System.Windows.Forms.Panel pnlStatistics;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblHeaderReports;
        private System.Windows.Forms.BindingNavigator bnMgmt;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel lnkSupportMail;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel lnkSalesMail;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblContactCount;
        private System.Windows.Forms.Label lblGroupCount;
        private System.Windows.Forms.Label lblComputerCount;
        private System.Windows.Forms.Label lblUserCount;
        private System.Windows.Forms.BindingNavigator bnReports;
        private System.Windows.Forms.ToolStripDropDownButton UserReports;
        private System.Windows.Forms.ToolStripDropDownButton GroupReports;
        private System.Windows.Forms.ToolStripDropDownButton ComputerReports;
        private System.Windows.Forms.ToolStripDropDownButton ContactReports;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton9;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton8;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton7;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton6;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton5;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton3;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton4;
        private System.Windows.Forms.ToolStripButton adCreation;
        private System.Windows.Forms.ToolStripButton adUpdation;
        private System.Windows.Forms.ToolStripButton adMgmt;
    }
}
