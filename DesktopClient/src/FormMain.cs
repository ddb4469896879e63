/*
 * Hosts the main window of a directory client and swaps the panel shown under the header. Each
 * header radio button puts one of the Click methods into clickOption and starts bgwMain. The
 * worker marshals back to the UI thread to show the progress form and run that method, and
 * RunWorkerCompleted restores the window. Every panel is built from the shared _currentScope and
 * _isCurrentDomain. On load the per-domain licence map is read before LoadScopes picks a starting
 * scope, and a 14-day trial check runs when no domain is Valid. The scope picker changes both
 * shared fields and then rebuilds the Home panel.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Security.Principal;
using System.Collections.Generic;
using SELNELIAUtil;
using CommonLib;

namespace DesktopClient
{    
    /// <summary>
    /// Main window. The header radio buttons pick the panel shown in pnlContent. The header toolbar
    /// shows the connected scope, the scope picker, the theme picker and About. On load it checks
    /// licences per domain and may warn about or end a trial.
    /// </summary>
    public class FormMain : FormBase
    {
        #region Declarations

        /// <summary>
        /// Passed to UCMainManagement only on the reportSelected path in ClickReports.
        /// </summary>
        private CommonLib.AvailableFilters filter;
        public int _configIndex;
        /// <summary>
        /// Distinguished name of the selected scope, passed into every panel constructor. It is set
        /// by LoadScopes, the scope picker and CheckIsCurrentDomain.
        /// </summary>
        public string _currentScope;
        /// <summary>
        /// True when the selected scope is the machine's own domain; the scope picker sets it by
        /// comparing with GetCurrentScope.
        /// </summary>
        private bool _isCurrentDomain = false;
        /// <summary>
        /// ShowMgmtPanel stores this field and the next two together; of the three, only objType is
        /// read later, by ClickReports.
        /// </summary>
        private int mgmtIndex;
        private CommonLib.ObjectType objType;
        private CommonLib.ADAction adAction;
        /// <summary>
        /// When true, ClickReports builds the management view from objType and filter instead of
        /// the default view.
        /// </summary>
        private bool reportSelected;
        private int configIndex;
        /// <summary>
        /// The signature has no parameters and no result, so each Click method fits it and can be
        /// run through Control.Invoke.
        /// </summary>
        private delegate void DelClickedOption();
        /// <summary>
        /// Holds the panel builder for the latest click; bgwMain_DoWork runs it.
        /// </summary>
        DelClickedOption clickOption;

        FormProgress formProgress;

        /// <summary>
        /// Maps a domain name to its licence status. LoadScopes and the scope picker index it by
        /// ScopeManagement.DomainName, so every stored scope's domain is expected to be a key.
        /// </summary>
        public static Dictionary<string, LicStatus> DicLicenseStatus = null;
        /// <summary>
        /// Set by the scope picker: true after a licensed scope is chosen, false after a refused
        /// one.
        /// </summary>
        public static bool IsLicenseValid = false;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.RadioButton rbReports;
        private System.Windows.Forms.RadioButton rbMgmt;
        private System.Windows.Forms.RadioButton rbHome;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Label lblInfo;
        private System.ComponentModel.BackgroundWorker bgwMain;
        private System.Windows.Forms.ImageList ilMainMenu;
        private System.Windows.Forms.BindingNavigator bnTopRight;
        private System.Windows.Forms.ToolStripLabel tslLicStatus;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripDropDownButton tsddbTheme;
        private System.Windows.Forms.ToolStripMenuItem redToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem grayToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem blueToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem greenToolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton tsbAbout;
        private System.Windows.Forms.RadioButton rbSchedule;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton ddnScopeList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.RadioButton rbWebClient;
        private System.Windows.Forms.RadioButton rbRegistration;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripLabel lblConnectedScope;
        private System.Windows.Forms.ToolStripDropDownButton tsddbHelp;
        private System.Windows.Forms.ToolStripMenuItem viewHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem liveChatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem purchaseToolStripMenuItem;
        #endregion

        public FormMain()
        {
            InitializeComponent();
            // The progress form covers the window while bgwMain rebuilds the content panel.
            formProgress = new FormProgress(this, "Loading, please wait...", false);
        }

        #region Events
        /// <summary>
        /// CheckedChanged also fires on the button that loses its check, so the Checked test lets
        /// only the newly selected button start the worker.
        /// </summary>
        private void rbHome_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                clickOption = ClickHome;
                InvokeBgWorker();
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Runs inside the Invoke from DoWork, before each panel builder adds its new control.
        /// </summary>
        private void ClearPanel()
        {
            #region UI Code
            pnlContent.SuspendLayout();
            // This runs on the UI thread through Invoke, so each panel switch holds the window for
            // 700 ms.
            System.Threading.Thread.Sleep(700);
            // The control list is copied first, because disposing a child removes it from the
            // collection being looped over.
            foreach (Control control in pnlContent.Controls.Cast<Control>().ToList())
                control.Dispose();
            // Putting back the designer text drops any message the old panel wrote through
            // SetResultText.
            lblInfo.Text = "© GardaLin Solutions 2013";
            // Clear runs after the loop has disposed each child, so no control is left both
            // detached and still alive.
            pnlContent.Controls.Clear();
            pnlContent.ResumeLayout();
            #endregion
        }
        /// <summary>
        /// In the designer this button is labelled "Management" and builds UCMainManagement, while
        /// rbMgmt is labelled "Configurations" and builds UCMainConfig.
        /// </summary>
        private void rbReports_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                clickOption = ClickReports;
                InvokeBgWorker();
            }
        }
        public void ShowMgmtPanel(int mgmtIndex, CommonLib.ObjectType objType, CommonLib.ADAction adAction)
        {
            this.mgmtIndex = mgmtIndex;
            this.objType = objType;
            this.adAction = adAction;
            // Only the fields are stored here. The management panel is rebuilt through rbMgmt's
            // CheckedChanged, which fires only if rbMgmt was not already checked.
            rbMgmt.Checked = true;
        }


        public void ShowConfigPanel(int configIndex)
        {
            UCMainConfig config;
            this.configIndex = configIndex;
            // When rbMgmt was not already checked, checking it starts the worker, which builds
            // the panel from configIndex; a second panel built here would be disposed under it.
            if (!rbMgmt.Checked)
            {
                rbMgmt.Checked = true;
                return;
            }
            // On this path the panel is replaced at once, without the worker or the progress form,
            // and the old children are cleared but not disposed.
            config = new UCMainConfig(configIndex, _currentScope, _isCurrentDomain);
            config.Dock = DockStyle.Fill;
            pnlContent.Controls.Clear();
            pnlContent.Controls.Add(config);
        }

        /// <summary>
        /// Write-only. The text stays in the footer until the next ClearPanel resets it.
        /// </summary>
        public string SetResultText
        {
            set
            {
                lblInfo.Text = value;
            }
        }

        /// <summary>
        /// Built from configIndex as last set by ShowConfigPanel, together with the current scope
        /// fields.
        /// </summary>
        private void ClickConfig()
        {            
            ClearPanel();
            UCMainConfig config = new UCMainConfig(configIndex, _currentScope,_isCurrentDomain);
            config.Dock = DockStyle.Fill;
            pnlContent.Controls.Add(config);
        }
        /// <summary>
        /// Also called directly by the scope picker when Home is already selected, so it then runs
        /// without the progress form.
        /// </summary>
        private void ClickHome()
        {
            UcMainHome home;
            ClearPanel();
            home = new UcMainHome();
            home.Dock = DockStyle.Fill;
            // The scope fields are set after construction but before the control is added to the
            // panel.
            home._currentScope = _currentScope;
            home._isCurrentDomain = _isCurrentDomain;
            pnlContent.Controls.Add(home);
        }
        private void ClickComponent()
        {
            // The embedded form fills the panel with no border, so it looks like any other content
            // panel.
            FormWebInterface formWebInterface;
            ClearPanel();
            formWebInterface = new FormWebInterface();
            // A Form must have TopLevel set to false before it can be added as a child control of
            // a panel.
            formWebInterface.TopLevel = false;
            formWebInterface.FormBorderStyle = FormBorderStyle.None;
            formWebInterface.Dock = DockStyle.Fill;
            pnlContent.Controls.Add(formWebInterface);
            formWebInterface.Show();
        }
        private void ClickRegister()
        {
            FormRegisteredLics formRegisteredLics;
            ClearPanel();
            formRegisteredLics = new FormRegisteredLics();
            formRegisteredLics.TopLevel = false;
            formRegisteredLics.FormBorderStyle = FormBorderStyle.None;
            formRegisteredLics.Dock = DockStyle.Fill;
            pnlContent.Controls.Add(formRegisteredLics);
            formRegisteredLics.Show();
        }
        private void ClickSchedule()
        {
            UCScheduleList ucSchedule;
            // Unlike the other builders this one does not call ClearPanel, so it skips the 700 ms
            // pause and the footer reset.
            ucSchedule = new UCScheduleList(_currentScope, _isCurrentDomain);
            pnlContent.Controls.Clear();
            ucSchedule.Dock = DockStyle.Fill;
            // The schedule panel does not go through ClearPanel, so the old children are removed
            // but not disposed.
            ucSchedule.TopLevel = false;
            pnlContent.Controls.Add(ucSchedule);
            ucSchedule.Show();
        }
        private void InvokeBgWorker()
        {
            // The form stays disabled until RunWorkerCompleted enables it again. This blocks a
            // second click while the worker is busy, which would make RunWorkerAsync throw.
            this.Opacity = 0.93;
            this.Enabled = false;
            bgwMain.RunWorkerAsync();
        }
        private void rbMgmt_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                clickOption = ClickConfig;
                InvokeBgWorker();
            }
        }

        #endregion

        private void rbDialog_CheckedChanged(object sender, EventArgs e)
        {
            this.Close();
            // The window closes and the same executable starts again with "1".
            // rbNav_CheckedChanged passes "0" in the same way.
            System.Diagnostics.Process.Start(System.Reflection.Assembly.GetExecutingAssembly().Location, "1");
        }

        private void rbNav_CheckedChanged(object sender, EventArgs e)
        {
            this.Close();
            System.Diagnostics.Process.Start(System.Reflection.Assembly.GetExecutingAssembly().Location, "0");
        }

        /// <summary>
        /// Each Invoke blocks the pool thread until the UI thread has run the call, so
        /// RunWorkerCompleted fires only after the new panel is in place.
        /// </summary>
        private void bgwMain_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a pool thread, but both calls are marshalled back to the UI thread,
            // because the panels are controls and must be built there. The worker only defers the
            // rebuild until after the click handler has returned.
            Invoke(new EventHandler(ShowProgressForm));
            // clickOption is set by the radio handler just before RunWorkerAsync, so it always
            // names the panel for the latest click.
            Invoke(clickOption);
        }

        /// <summary>
        /// The progress form is resized to the window on each call, so it still covers the window
        /// after a resize.
        /// </summary>
        private void ShowProgressForm(object sender, EventArgs e)
        {
            pnlContent.SuspendLayout();
            formProgress.Size = this.Size;
            formProgress.BackColor = Color.White;
            formProgress.AllowTransparency = false;
            // The content row is collapsed to height 0 while the panel is rebuilt.
            // RunWorkerCompleted sets it back to 100 percent.
            formProgress.Show();
            tableLayoutPanel1.RowStyles[1].Height = 0;
        }

        /// <summary>
        /// This undoes everything done in InvokeBgWorker and ShowProgressForm, in reverse. The
        /// layout suspended in ShowProgressForm is resumed here.
        /// </summary>
        private void bgwMain_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Row 1 uses Percent sizing, as set up in InitializeComponent, so 100 gives the
            // content row all the space the fixed header and footer rows leave.
            tableLayoutPanel1.RowStyles[1].Height = 100;
            this.Opacity = 1;
            this.Enabled = true;
            pnlContent.ResumeLayout();
            formProgress.Hide();
            // Styles are applied after the new panel has been added, so its controls are styled as
            // well.
            SetControlStyles();
        }

        private void pnlHeader_Paint(object sender, PaintEventArgs e)
        {
            // The Red and White colours given here are replaced by InterpolationColors below.
            LinearGradientBrush lgBrush = new LinearGradientBrush(pnlHeader.ClientRectangle, Color.Red, Color.White, LinearGradientMode.Horizontal);
            ColorBlend cb = new ColorBlend();
            // The same colour string is used for both ends, so the gradient is symmetric in
            // colour; only the white stop is off centre.
            Color startColor = StringToColor("FFAD5C");
            Color middleColor = StringToColor("ffffff");
            Color endColor = StringToColor("FFAD5C");
            // The stops run from the accent colour at the left edge, to white at 75 percent of the
            // width, and back to the accent colour at the right edge.
            cb.Positions = new float[] { 0.0f, 0.75f, 1.0f };
            Color[] colors = { startColor, middleColor, endColor };
            cb.Colors = colors;
            lgBrush.InterpolationColors = cb;

            // The brush covers the whole client area, so nothing of the Silver back colour set in
            // the designer shows through.
            e.Graphics.FillRectangle(lgBrush, pnlHeader.ClientRectangle);

        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            string installedInfo = null;
            bool hasValidLicense;
            DateTime installedDate;
            FormLicense formLicense;
            int remainingDays;

            // Double buffering, with painting done only in WM_PAINT, limits flicker when the
            // gradient header repaints.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            ApplyFirstMenuDesign(pnlHeader);

            // The label shows the theme that themeManager holds when the window opens; the theme
            // menu updates it later.
            tsddbTheme.Text = String.Format("Theme : {0}", themeManager.theme);

            // The licence map must be filled before LoadScopes, which reads it for each domain.
            DicLicenseStatus = ADActionUtilNative.ValidateLicenses();

            LoadScopes();

            // IsTrialVersion starts as false and is set to true only once no domain turns out to
            // be Valid.
            tslLicStatus.ToolTipText = string.Empty;
            IsTrialVersion = false;
            hasValidLicense = false;
            // A single domain with a Valid licence skips the whole trial check, whatever state the
            // other domains are in.
            if (DicLicenseStatus.Count > 0)
            {
                foreach (KeyValuePair<string, LicStatus> licenseStatus in DicLicenseStatus)
                {
                    if (licenseStatus.Value == LicStatus.Valid)
                    {
                        hasValidLicense = true;
                        break;
                    }
                }
            }

            if (hasValidLicense)
                return;
            IsTrialVersion = true;

            // A worked case: installed 15 days ago, AddDays(14) lies one day in the past, so the
            // expiry dialog is shown. Installed 3 days ago, the trial message is shown instead.
            installedDate = ServiceHelperUtilNative.GetInstalledDate(out installedInfo);
            // The trial lasts 14 days from the installed date returned by the helper.
            if (installedDate.AddDays(14) < DateTime.Now)
            {
                formLicense = new FormLicense();
                formLicense.SetMessage = "The trial period has been expired. Please register the license file.";
                // Closing the licence dialog with anything but OK ends the application, once Load
                // has returned: under Mono, exiting inside Load leaves Application.Run showing a
                // disposed form.
                if (formLicense.ShowDialog() != DialogResult.OK)
                {
                    BeginInvoke(new MethodInvoker(Application.Exit));
                }
            }
            else
            {
                // TimeSpan.Days drops the fraction. For example, 13 days and 20 hours left shows
                // as 13, and under one day left shows as 0.
                remainingDays = (installedDate.AddDays(14) - DateTime.Now).Days;
                MessageBox.Show(String.Format("You are running the trial version of Active Directory Network Monitor. The trial version expires in {0} days. Please contact sales@vendor.example for the license file.", remainingDays), CommonLib.CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void cmsThemes_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void tsddbTheme_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu text must match an ASNThemes member name, ignoring case. For example,
            // "Gray" matches the Gray member. Text that matches no member throws.
            ASNThemes theme = (ASNThemes)Enum.Parse(typeof(ASNThemes), (e.ClickedItem.Text), true);

            // A new manager replaces the old one, and the calls below restyle the window from it.
            themeManager = new ASNThemeManager(theme);

                tsddbTheme.Text = String.Format("Theme : {0}", themeManager.theme);

                SetControlStyles();
                ApplyFirstMenuDesign(pnlHeader);
                // Every control of the window is invalidated, not only the direct children that
                // Invalidate(true) reaches under Mono, so the header and panels repaint with the new
                // theme.
                InvalidateAll(this);
        }

        /// <summary>
        /// Depth-first: each control is invalidated before its children, down the whole tree.
        /// </summary>
        private static void InvalidateAll(Control control)
        {
            control.Invalidate();
            foreach (Control child in control.Controls)
                InvalidateAll(child);
        }
        /// <summary>
        /// Lays the window out as a three-row table: a 33 px header, a content row of pnlContent
        /// that takes the rest, and a 20 px footer label. Row index 1 is the one that
        /// ShowProgressForm and RunWorkerCompleted resize. rbRegistration is wired to Click, while
        /// the other panel buttons use CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.bgwMain = new System.ComponentModel.BackgroundWorker();
            this.ilMainMenu = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.rbRegistration = new System.Windows.Forms.RadioButton();
            this.rbWebClient = new System.Windows.Forms.RadioButton();
            this.rbSchedule = new System.Windows.Forms.RadioButton();
            this.bnTopRight = new System.Windows.Forms.BindingNavigator(this.components);
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.lblConnectedScope = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ddnScopeList = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslLicStatus = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsddbTheme = new System.Windows.Forms.ToolStripDropDownButton();
            this.redToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.grayToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.blueToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.greenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAbout = new System.Windows.Forms.ToolStripButton();
            this.tsddbHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.viewHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveChatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.purchaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rbReports = new System.Windows.Forms.RadioButton();
            this.rbMgmt = new System.Windows.Forms.RadioButton();
            this.rbHome = new System.Windows.Forms.RadioButton();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnTopRight)).BeginInit();
            this.bnTopRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // bgwMain
            // 
            this.bgwMain.WorkerReportsProgress = true;
            this.bgwMain.WorkerSupportsCancellation = true;
            this.bgwMain.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwMain_DoWork);
            this.bgwMain.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwMain_RunWorkerCompleted);
            // 
            // ilMainMenu
            // 
            this.ilMainMenu.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ilMainMenu.ImageSize = new System.Drawing.Size(16, 16);
            this.ilMainMenu.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlContent, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblInfo, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1161, 385);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.Silver;
            this.pnlHeader.Controls.Add(this.rbRegistration);
            this.pnlHeader.Controls.Add(this.rbWebClient);
            this.pnlHeader.Controls.Add(this.rbSchedule);
            this.pnlHeader.Controls.Add(this.bnTopRight);
            this.pnlHeader.Controls.Add(this.rbReports);
            this.pnlHeader.Controls.Add(this.rbMgmt);
            this.pnlHeader.Controls.Add(this.rbHome);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1161, 33);
            this.pnlHeader.TabIndex = 0;
            // 
            // rbRegistration
            // 
            this.rbRegistration.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbRegistration.AutoSize = true;
            this.rbRegistration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbRegistration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRegistration.Image = global::DesktopClient.Properties.Resources.license;
            this.rbRegistration.Location = new System.Drawing.Point(554, 0);
            this.rbRegistration.Margin = new System.Windows.Forms.Padding(0);
            this.rbRegistration.Name = "rbRegistration";
            this.rbRegistration.Size = new System.Drawing.Size(107, 28);
            this.rbRegistration.TabIndex = 6;
            this.rbRegistration.TabStop = true;
            this.rbRegistration.Text = "Registration";
            this.rbRegistration.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbRegistration.UseVisualStyleBackColor = true;
            this.rbRegistration.Click += new System.EventHandler(this.rbRegister_CheckedChanged);
            // 
            // rbWebClient
            // 
            this.rbWebClient.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbWebClient.AutoSize = true;
            this.rbWebClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbWebClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbWebClient.Image = ((System.Drawing.Image)(resources.GetObject("rbWebClient.Image")));
            this.rbWebClient.Location = new System.Drawing.Point(437, 0);
            this.rbWebClient.Name = "rbWebClient";
            this.rbWebClient.Size = new System.Drawing.Size(108, 28);
            this.rbWebClient.TabIndex = 5;
            this.rbWebClient.TabStop = true;
            this.rbWebClient.Text = "Components";
            this.rbWebClient.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbWebClient.UseVisualStyleBackColor = true;
            this.rbWebClient.CheckedChanged += new System.EventHandler(this.rbWebClient_CheckedChanged);
            // 
            // rbSchedule
            // 
            this.rbSchedule.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbSchedule.AutoSize = true;
            this.rbSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSchedule.Image = ((System.Drawing.Image)(resources.GetObject("rbSchedule.Image")));
            this.rbSchedule.Location = new System.Drawing.Point(335, 0);
            this.rbSchedule.Margin = new System.Windows.Forms.Padding(0);
            this.rbSchedule.Name = "rbSchedule";
            this.rbSchedule.Size = new System.Drawing.Size(92, 28);
            this.rbSchedule.TabIndex = 3;
            this.rbSchedule.TabStop = true;
            this.rbSchedule.Text = "Schedule";
            this.rbSchedule.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbSchedule.UseVisualStyleBackColor = true;
            this.rbSchedule.CheckedChanged += new System.EventHandler(this.rbSchedule_CheckedChanged);
            // 
            // bnTopRight
            // 
            this.bnTopRight.AddNewItem = null;
            this.bnTopRight.CountItem = null;
            this.bnTopRight.DeleteItem = null;
            this.bnTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.bnTopRight.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bnTopRight.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel3,
            this.lblConnectedScope,
            this.toolStripSeparator1,
            this.ddnScopeList,
            this.toolStripSeparator2,
            this.tslLicStatus,
            this.toolStripLabel1,
            this.tsddbTheme,
            this.tsbAbout,
            this.tsddbHelp});
            this.bnTopRight.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.bnTopRight.Location = new System.Drawing.Point(708, 0);
            this.bnTopRight.MoveFirstItem = null;
            this.bnTopRight.MoveLastItem = null;
            this.bnTopRight.MoveNextItem = null;
            this.bnTopRight.MovePreviousItem = null;
            this.bnTopRight.Name = "bnTopRight";
            this.bnTopRight.PositionItem = null;
            this.bnTopRight.Size = new System.Drawing.Size(453, 33);
            this.bnTopRight.TabIndex = 0;
            this.bnTopRight.Text = "bindingNavigator1";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(91, 30);
            this.toolStripLabel3.Text = "Connected Scope";
            // 
            // lblConnectedScope
            // 
            this.lblConnectedScope.Name = "lblConnectedScope";
            this.lblConnectedScope.Size = new System.Drawing.Size(78, 30);
            this.lblConnectedScope.Text = "";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
            // 
            // ddnScopeList
            // 
            this.ddnScopeList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ddnScopeList.Image = ((System.Drawing.Image)(resources.GetObject("ddnScopeList.Image")));
            this.ddnScopeList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddnScopeList.Name = "ddnScopeList";
            this.ddnScopeList.Size = new System.Drawing.Size(89, 30);
            this.ddnScopeList.Text = "Change Scope";
            this.ddnScopeList.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ddnScopeList_DropDownItemClicked);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 33);
            // 
            // tslLicStatus
            // 
            this.tslLicStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tslLicStatus.ForeColor = System.Drawing.Color.Peru;
            this.tslLicStatus.Name = "tslLicStatus";
            this.tslLicStatus.Size = new System.Drawing.Size(77, 30);
            this.tslLicStatus.Text = "Trial version";
            this.tslLicStatus.Visible = false;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(9, 30);
            this.toolStripLabel1.Text = "l";
            // 
            // tsddbTheme
            // 
            this.tsddbTheme.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddbTheme.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.redToolStripMenuItem1,
            this.grayToolStripMenuItem1,
            this.blueToolStripMenuItem1,
            this.greenToolStripMenuItem1});
            this.tsddbTheme.Image = ((System.Drawing.Image)(resources.GetObject("tsddbTheme.Image")));
            this.tsddbTheme.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbTheme.Name = "tsddbTheme";
            this.tsddbTheme.Size = new System.Drawing.Size(148, 30);
            this.tsddbTheme.Text = "toolStripDropDownButton1";
            this.tsddbTheme.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsddbTheme_DropDownItemClicked);
            // 
            // redToolStripMenuItem1
            // 
            this.redToolStripMenuItem1.Name = "redToolStripMenuItem1";
            this.redToolStripMenuItem1.Size = new System.Drawing.Size(103, 22);
            this.redToolStripMenuItem1.Text = "Red";
            // 
            // grayToolStripMenuItem1
            // 
            this.grayToolStripMenuItem1.Name = "grayToolStripMenuItem1";
            this.grayToolStripMenuItem1.Size = new System.Drawing.Size(103, 22);
            this.grayToolStripMenuItem1.Text = "Gray";
            // 
            // blueToolStripMenuItem1
            // 
            this.blueToolStripMenuItem1.Name = "blueToolStripMenuItem1";
            this.blueToolStripMenuItem1.Size = new System.Drawing.Size(103, 22);
            this.blueToolStripMenuItem1.Text = "Blue";
            // 
            // greenToolStripMenuItem1
            // 
            this.greenToolStripMenuItem1.Name = "greenToolStripMenuItem1";
            this.greenToolStripMenuItem1.Size = new System.Drawing.Size(103, 22);
            this.greenToolStripMenuItem1.Text = "Green";
            // 
            // tsbAbout
            // 
            this.tsbAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAbout.Image = global::DesktopClient.Properties.Resources.infomation;
            this.tsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAbout.Name = "tsbAbout";
            this.tsbAbout.Size = new System.Drawing.Size(23, 30);
            this.tsbAbout.Text = "About Active Directory Manager";
            this.tsbAbout.Click += new System.EventHandler(this.tsbAbout_Click);
            // 
            // tsddbHelp
            // 
            this.tsddbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddbHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewHelpToolStripMenuItem,
            this.liveChatToolStripMenuItem,
            this.purchaseToolStripMenuItem});
            this.tsddbHelp.Image = global::DesktopClient.Properties.Resources.help;
            this.tsddbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbHelp.Name = "tsddbHelp";
            this.tsddbHelp.Size = new System.Drawing.Size(29, 30);
            this.tsddbHelp.Text = "toolStripDropDownButton1";
            this.tsddbHelp.Visible = false;
            // 
            // viewHelpToolStripMenuItem
            // 
            this.viewHelpToolStripMenuItem.Image = global::DesktopClient.Properties.Resources.help;
            this.viewHelpToolStripMenuItem.Name = "viewHelpToolStripMenuItem";
            this.viewHelpToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.viewHelpToolStripMenuItem.Text = "View help...";
            this.viewHelpToolStripMenuItem.Click += new System.EventHandler(this.viewHelpToolStripMenuItem_Click);
            // 
            // liveChatToolStripMenuItem
            // 
            this.liveChatToolStripMenuItem.Image = global::DesktopClient.Properties.Resources.support;
            this.liveChatToolStripMenuItem.Name = "liveChatToolStripMenuItem";
            this.liveChatToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.liveChatToolStripMenuItem.Text = "Live chat...";
            // 
            // purchaseToolStripMenuItem
            // 
            this.purchaseToolStripMenuItem.Image = global::DesktopClient.Properties.Resources.sales;
            this.purchaseToolStripMenuItem.Name = "purchaseToolStripMenuItem";
            this.purchaseToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.purchaseToolStripMenuItem.Text = "Purchase...";
            // 
            // rbReports
            // 
            this.rbReports.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbReports.AutoSize = true;
            this.rbReports.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbReports.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbReports.Image = global::DesktopClient.Properties.Resources.mgmt;
            this.rbReports.Location = new System.Drawing.Point(87, 0);
            this.rbReports.Margin = new System.Windows.Forms.Padding(0);
            this.rbReports.Name = "rbReports";
            this.rbReports.Size = new System.Drawing.Size(105, 28);
            this.rbReports.TabIndex = 1;
            this.rbReports.TabStop = true;
            this.rbReports.Text = "Management";
            this.rbReports.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbReports.UseVisualStyleBackColor = true;
            this.rbReports.CheckedChanged += new System.EventHandler(this.rbReports_CheckedChanged);
            // 
            // rbMgmt
            // 
            this.rbMgmt.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbMgmt.AutoSize = true;
            this.rbMgmt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbMgmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMgmt.Image = global::DesktopClient.Properties.Resources.config;
            this.rbMgmt.Location = new System.Drawing.Point(199, 0);
            this.rbMgmt.Margin = new System.Windows.Forms.Padding(0);
            this.rbMgmt.Name = "rbMgmt";
            this.rbMgmt.Size = new System.Drawing.Size(122, 28);
            this.rbMgmt.TabIndex = 2;
            this.rbMgmt.TabStop = true;
            this.rbMgmt.Text = "Configurations";
            this.rbMgmt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbMgmt.UseVisualStyleBackColor = true;
            this.rbMgmt.CheckedChanged += new System.EventHandler(this.rbMgmt_CheckedChanged);
            // 
            // rbHome
            // 
            this.rbHome.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbHome.AutoSize = true;
            this.rbHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbHome.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbHome.Image = global::DesktopClient.Properties.Resources.home;
            this.rbHome.Location = new System.Drawing.Point(6, 0);
            this.rbHome.Margin = new System.Windows.Forms.Padding(0);
            this.rbHome.Name = "rbHome";
            this.rbHome.Size = new System.Drawing.Size(71, 28);
            this.rbHome.TabIndex = 0;
            this.rbHome.TabStop = true;
            this.rbHome.Text = "Home";
            this.rbHome.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbHome.UseVisualStyleBackColor = true;
            this.rbHome.CheckedChanged += new System.EventHandler(this.rbHome_CheckedChanged);
            // 
            // pnlContent
            // 
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 33);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(1161, 332);
            this.pnlContent.TabIndex = 6;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.Linen;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lblInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInfo.Location = new System.Drawing.Point(3, 365);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(1155, 20);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = "© GardaLin Solutions 2013";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1161, 385);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(793, 412);
            this.Name = "FormMain";
            this.Text = "FormMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bnTopRight)).EndInit();
            this.bnTopRight.ResumeLayout(false);
            this.bnTopRight.PerformLayout();
            this.ResumeLayout(false);

        }

        #region Load Scopes
        /// <summary>
        /// Reads the settings file again on each call, so scopes saved since load are seen. When
        /// the domain lookup throws, the settings are returned as read.
        /// </summary>
        private CommonSettings GetAllScopes()
        {
            CommonSettings commonSettings = CommonSettings.ConvertXmlToClass(SELNELIAUtil.ServiceHelperUtilNative.LoadSettings("CommonSettings.xml"));
            try
            {
                // Domain.GetCurrentDomain throws when the machine is not in a domain or the domain
                // can't be reached; the empty catch then leaves only the stored scopes.
                string currentDomain = Domain.GetCurrentDomain().Name;                
                // The current domain is looked up by DomainName, ignoring case. When it is
                // missing, an entry keyed by the domain's distinguished name is added. The entry
                // is held in memory only and is not saved back.
                ScopeManagement currentScopeManagement = commonSettings.Scopes.Values.ToList().Find(x => x.DomainName.Equals(currentDomain, StringComparison.InvariantCultureIgnoreCase));
                if (currentScopeManagement == null)
                {
                    currentScopeManagement = new ScopeManagement();
                    currentScopeManagement.DomainName = currentDomain;
                    string scope = Domain.GetCurrentDomain().GetDirectoryEntry().Properties["distinguishedname"][0].ToString();
                    currentScopeManagement.Scope = scope;
                    commonSettings.Scopes[scope] = currentScopeManagement;
                }
            }
            catch
            {
            }

            return commonSettings;
        }
        public void LoadScopes()
        {
            CommonSettings commonSettings;
            ScopeManagement scopeManagement;
            #region UI Code
            commonSettings = CommonSettings.ConvertXmlToClass(SELNELIAUtil.ServiceHelperUtilNative.LoadSettings("CommonSettings.xml"));
            // The drop-down is emptied first, so calling this again does not add duplicate items.
            ddnScopeList.DropDownItems.Clear();
            try
            {
                string currentDomain = Domain.GetCurrentDomain().Name;

                // Same lookup as in GetAllScopes, but here the list drives the scope drop-down.
                scopeManagement = commonSettings.Scopes.Values.ToList().Find(x => x.DomainName.Equals(currentDomain, StringComparison.InvariantCultureIgnoreCase));
                if (scopeManagement == null)
                {
                    scopeManagement = new ScopeManagement();
                    scopeManagement.DomainName = currentDomain;
                    string scope = Domain.GetCurrentDomain().GetDirectoryEntry().Properties["distinguishedname"][0].ToString();
                    scopeManagement.Scope = scope;
                    commonSettings.Scopes[scope] = scopeManagement;

                    // This branch runs only when the current domain was missing from the settings.
                    // When it is already stored, _isCurrentDomain is left as it was and the loop
                    // below chooses the scope.
                    if ((DicLicenseStatus != null && DicLicenseStatus[currentDomain] == LicStatus.Trial) || DicLicenseStatus[currentDomain] == LicStatus.Valid)
                    {
                        lblConnectedScope.Text = scope;
                        _currentScope = scope;
                        _isCurrentDomain = true;
                    }
                }
            }
            catch
            {
            }
            // Every stored scope is listed. Only the first one that is licensed (Trial or Valid)
            // and has a connected DC becomes the current scope, and only while no scope label is
            // set yet.
            foreach (var scope in commonSettings.Scopes.Values.ToList())
            {
                // The item text is the scope's distinguished name, which the scope picker later
                // matches against Scope.
                ddnScopeList.DropDownItems.Add(scope.Scope);
                // Once a scope label is set, no further domain controller lookups are made for the
                // remaining scopes.
                if (String.IsNullOrEmpty(lblConnectedScope.Text))
                {
                    if ((DicLicenseStatus != null && DicLicenseStatus[scope.DomainName] == LicStatus.Trial) || DicLicenseStatus[scope.DomainName] == LicStatus.Valid)
                    {
                        string message = string.Empty;
                        // A non-empty result is taken to mean a domain controller answered for
                        // this scope.
                        string result = ServiceHelperUtilNative.GetConnectedDC(scope, null, out message);
                        if (!string.IsNullOrEmpty(result))
                        {
                            lblConnectedScope.Text = scope.Scope;
                            _currentScope = scope.Scope;
                        }
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Switches the connected scope after the user confirms, checks that scope's licence, and
        /// rebuilds the Home panel.
        /// </summary>
        private void ddnScopeList_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            DialogResult dialogResult;
            CommonSettings commonSettings;
            ScopeManagement scopeManagement;

            // Picking the scope that is already connected does nothing and asks no question.
            if (lblConnectedScope.Text == e.ClickedItem.Text)
            {
                return;
            }

            dialogResult = MessageBox.Show("Are you sure change the scope now?", "Message", MessageBoxButtons.YesNo);

            if (dialogResult != DialogResult.Yes)
                return;

            // The settings are reloaded here instead of reusing what LoadScopes read.
            commonSettings = GetAllScopes();
            // The match on the scope's distinguished name ignores case. GetAllScopes also adds the
            // current domain, so its scope can be found even when the saved settings don't list
            // it.
            scopeManagement = commonSettings.Scopes.Values.ToList().Find(x => x.Scope.Equals(e.ClickedItem.Text, StringComparison.InvariantCultureIgnoreCase));

            // The licence is looked up by the scope's domain name, not by its distinguished name.
            if (!((DicLicenseStatus != null && DicLicenseStatus[scopeManagement.DomainName] == LicStatus.Trial) || DicLicenseStatus[scopeManagement.DomainName] == LicStatus.Valid))
            {
                MessageBox.Show("License is not valid for the selected scope. Please contact sales@vendor.example for the license file.", CommonLib.CommonVariables.ApplicationName);
                // A refused scope leaves the connected scope and both shared fields unchanged.
                IsTrialVersion = true;
                IsLicenseValid = false;
                return;
            }

            IsLicenseValid = true;
            // GetCurrentScope returns an empty string when the current domain can't be reached. In
            // that case every picked scope counts as a foreign domain.
            if (GetCurrentScope() != e.ClickedItem.Text)
            {
                _isCurrentDomain = false;
            }
            else
            {
                _isCurrentDomain = true;
            }

            // The label and the field are set together, so the panel built next receives the new
            // scope.
            lblConnectedScope.Text = e.ClickedItem.Text;
            _currentScope = e.ClickedItem.Text;
            // Setting Checked to true on a button that is already checked raises no
            // CheckedChanged. So when Home is already selected, the panel is rebuilt directly,
            // without the worker or the progress form.
            if (rbHome.Checked)
            {
                ClickHome();
            }
            else
            {
                rbHome.Checked = true;
            }
        }

        /// <summary>
        /// Returns the distinguished name of the machine's current domain, or an empty string when
        /// it can't be read.
        /// </summary>
        private string GetCurrentScope()
        {
            try
            {
                return Domain.GetCurrentDomain().GetDirectoryEntry().Properties["distinguishedname"][0].ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion

        private void rbWebClient_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                clickOption = ClickComponent;
                InvokeBgWorker();
            }
        }

        private void viewHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "");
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
        /// Wired to Click rather than CheckedChanged, so each click on Registration, even when it
        /// is already selected, builds the panel again.
        /// </summary>
        private void rbRegister_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                clickOption = ClickRegister;
                InvokeBgWorker();
            }
        }

        private void tsbHelp_Click(object sender, EventArgs e)
        {

        }

        private void tsbAbout_Click(object sender, EventArgs e)
        {
            AboutBox1 about = new AboutBox1();
            // Shown through the base helper with this window as its owner.
            ShowChildDialog(this, about);
        }

        private void rbSchedule_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                clickOption = ClickSchedule;
                InvokeBgWorker();
            }
        }


        /// <summary>
        /// The control passed in replaces the panel contents. The old children are cleared but not
        /// disposed.
        /// </summary>
        public void ShowControls(Control control)
        { 
            pnlContent.Controls.Clear();
            control.Dock = DockStyle.Fill;
            pnlContent.Controls.Add(control);
            control.Show();
        }

        private void ClickReports()
        {
            UCMainManagement ucMgmt;
            ClearPanel();
            // reportSelected is consumed once and then reset, so later visits open the default
            // management view.
            if (reportSelected)
            {
                ucMgmt = new UCMainManagement(objType, filter, _isCurrentDomain, _currentScope);
            }
            else
            {
                ucMgmt = new UCMainManagement(_isCurrentDomain, _currentScope);
            }

            ucMgmt.Dock = DockStyle.Fill;
            pnlContent.Controls.Add(ucMgmt);
            ucMgmt.Show();
            // Reset only after the panel has been built from it.
            reportSelected = false;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only the label changes; _currentScope keeps its value, so panels built later still get
        /// the old scope.
        /// </summary>
        public void SetCurrentScope(string currentScope)
        {
            lblConnectedScope.Text = currentScope;
        }

        /// <summary>
        /// Sets the label and _currentScope to the machine's own domain and returns true. Returns
        /// false when the lookup throws, in which case the label may already have been changed if
        /// the second lookup was the one that failed.
        /// </summary>
        private bool CheckIsCurrentDomain()
        {
            try
            {
                lblConnectedScope.Text = Domain.GetCurrentDomain().GetDirectoryEntry().Properties["distinguishedname"][0].ToString();

                _currentScope = Domain.GetCurrentDomain().GetDirectoryEntry().Properties["distinguishedname"][0].ToString();

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
