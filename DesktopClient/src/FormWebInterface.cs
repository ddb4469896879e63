/*
 * Shows a dialog that installs the web client into the local web server, opens it in a browser,
 * and reports the state of the monitoring service. The Install button fills the static install
 * parameters from the input boxes and starts a background worker that runs the install. A modal
 * progress form stays open until the worker's completion handler stops it, then locks the inputs.
 * The launch button builds logon URLs from whichever static settings objects exist. A separate
 * static method writes a client settings file and zips it with the client files for use on another
 * machine.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Diagnostics;
using System.IO;

using CommonLib;
using SELNELIAUtil;
using GeneralLib.WebServerUtil;
using GeneralLib.FileUtil;
using GeneralLib.Install;


namespace DesktopClient
{
	/// <summary>
	/// Installs the web client into the local web server in the background and opens it. It can
	/// also package the client files and connection settings into a zip for another machine.
	/// </summary>
	public class FormWebInterface : FormBase
	{
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel pnlClient;
		private System.Windows.Forms.Label lblWebTitle;
		private System.Windows.Forms.WebBrowser webBrowser1;
		private System.ComponentModel.BackgroundWorker bgwWebClient;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblServiceTitle;
		private System.Windows.Forms.Button btnContinue;
		private System.Windows.Forms.Button btnLaunch;
		private System.Windows.Forms.Label lbApppool;
		private System.Windows.Forms.ComboBox cmbAppPools;
		private System.Windows.Forms.Panel pnlSitePort;
		private System.Windows.Forms.TextBox tbSitePort;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel pnlSiteName;
		private System.Windows.Forms.TextBox tbSiteName;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label lblServiceName;
		private System.Windows.Forms.Label lblServiceStatus;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tbServicePort;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnStartService;
		private System.Windows.Forms.Button btnDownloadWebClient;

		/// <summary>
		/// Replaced in the constructor by the detected version and copied into pars.IISVersion on
		/// each install; the message from the version lookup is discarded.
		/// </summary>
		private int iisversion = 6;
		/// <summary>
		/// Static, so the values persist across instances of this dialog and remain available to
		/// btnLaunch when the dialog is reopened.
		/// </summary>
		private static InstallerPars pars;
		/// <summary>
		/// When set, LaunchClient opens a logon URL built from its port, site flag and application
		/// name, in addition to the one from pars.
		/// </summary>
		private static ClientSettings clientsettings;
		/// <summary>
		/// A new progress form is created on each Install click, before the worker starts, so the
		/// completion handler always has one to stop.
		/// </summary>
		private FormProgress formProgress;
		
		
		public FormWebInterface()
		{
			string message;
			InitializeComponent();
			// IIS 7 and later are managed through ServerManager, older ones through the metabase.
			iisversion = IISUtil.GetVersionOfIIS(out message);
			lblServiceName.Text = "GardaLinADNetworkMonitor";
			try
			{
				// Any exception from the status lookup is shown in place of the status text, so
				// the dialog still opens.
				lblServiceStatus.Text = WinServiceInstallUtil.GetServiceStatus(lblServiceName.Text).ToString();
			}
			catch (Exception ex)
			{
				lblServiceStatus.Text = ex.Message;
			}
			// A null result from Load falls back to default settings; the read-only box only
			// displays the service's TCP port.
			tbServicePort.Text = (ServiceSettings.Load(Path.Combine(CommonVariables.GetConfigDirectory, "ServiceSettings.xml")) ?? new ServiceSettings()).TcpPort.ToString();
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
		/// Lays out an 822-pixel-wide form as a fixed 680-pixel left column holding pnlClient and a
		/// browser filling the remaining 142 pixels. It also wires the worker's DoWork and
		/// RunWorkerCompleted handlers. The start-service button is created hidden.
		/// </summary>
		private void InitializeComponent()
		{

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWebInterface));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlClient = new System.Windows.Forms.Panel();
			bgwWebClient = new System.ComponentModel.BackgroundWorker();
			bgwWebClient.WorkerReportsProgress = true;
			bgwWebClient.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwWebClient_DoWork);
			bgwWebClient.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgwWebClient_RunWorkerCompleted);
			webBrowser1 = new System.Windows.Forms.WebBrowser();
			label12 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			tbSiteName = new System.Windows.Forms.TextBox();
			lblWebTitle = new System.Windows.Forms.Label();
			lblServiceTitle = new System.Windows.Forms.Label();
			btnContinue = new System.Windows.Forms.Button();
			btnLaunch = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			lbApppool = new System.Windows.Forms.Label();
			cmbAppPools = new System.Windows.Forms.ComboBox();
			pnlSitePort = new System.Windows.Forms.Panel();
			tbSitePort = new System.Windows.Forms.TextBox();
			pnlSiteName = new System.Windows.Forms.Panel();
			lblServiceName = new System.Windows.Forms.Label();
			lblServiceStatus = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			tbServicePort = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			btnStartService = new System.Windows.Forms.Button();
			btnDownloadWebClient = new System.Windows.Forms.Button();
			this.tableLayoutPanel1.SuspendLayout();
			this.pnlClient.SuspendLayout();
			this.pnlSitePort.SuspendLayout();
			this.pnlSiteName.SuspendLayout();
			this.SuspendLayout();
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 680F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.webBrowser1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlClient, 0, 0);

			this.tableLayoutPanel1.Size = new System.Drawing.Size(822, 398);
			this.tableLayoutPanel1.TabIndex = 0;
			this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
 
			this.pnlClient.Controls.Add(btnDownloadWebClient);
			this.pnlClient.Controls.Add(btnStartService);
			this.pnlClient.Controls.Add(this.lblServiceStatus);
			this.pnlClient.Controls.Add(label4);
			this.pnlClient.Controls.Add(tbServicePort);
			this.pnlClient.Controls.Add(this.label2);
			this.pnlClient.Controls.Add(lblServiceName);
			this.pnlClient.Controls.Add(this.label1);
			this.pnlClient.Controls.Add(lblServiceTitle);
			this.pnlClient.Controls.Add(btnContinue);
			this.pnlClient.Controls.Add(btnLaunch);
			this.pnlClient.Controls.Add(lbApppool);
			this.pnlClient.Controls.Add(this.lblWebTitle);
			this.pnlClient.Controls.Add(cmbAppPools);
			this.pnlClient.Controls.Add(pnlSitePort);
			this.pnlClient.Controls.Add(pnlSiteName);
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Location = new System.Drawing.Point(3, 3);
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Size = new System.Drawing.Size(674, 392);
			this.pnlClient.TabIndex = 29;
			this.pnlClient.BackgroundImageLayout = ImageLayout.Center;
			this.pnlClient.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlClient_Paint);

            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser1.Location = new System.Drawing.Point(680, 0);
			this.webBrowser1.Margin = new System.Windows.Forms.Padding(0);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(142, 398);
			this.webBrowser1.TabIndex = 1;
			 
			this.lblWebTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWebTitle.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.lblWebTitle.Location = new System.Drawing.Point(0, 0);
			this.lblWebTitle.Margin = new System.Windows.Forms.Padding(0);
			this.lblWebTitle.Name = "lblWebTitle";
			this.lblWebTitle.Size = new System.Drawing.Size(674, 30);
			this.lblWebTitle.TabIndex = 32;
			this.lblWebTitle.Text = "Web Client";
			this.lblWebTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.lblServiceTitle_Paint);
     

			this.btnDownloadWebClient.Location = new System.Drawing.Point(383, 148);
			this.btnDownloadWebClient.Name = "btnDownloadWebClient";
			this.btnDownloadWebClient.Size = new System.Drawing.Size(156, 23);
			this.btnDownloadWebClient.TabIndex = 62;
			this.btnDownloadWebClient.Text = "Download web component...";
			this.btnDownloadWebClient.UseVisualStyleBackColor = true;
			this.btnDownloadWebClient.Click += new System.EventHandler(this.btnDownloadWebClient_Click);
 
			this.lbApppool.AutoSize = true;
			this.lbApppool.Location = new System.Drawing.Point(57, 124);
			this.lbApppool.Name = "lbApppool";
			this.lbApppool.Size = new System.Drawing.Size(111, 13);
			this.lbApppool.TabIndex = 37;
			this.lbApppool.Text = "Application pool name";

			this.btnLaunch.Location = new System.Drawing.Point(278, 148);
			this.btnLaunch.Name = "btnLaunch";
			this.btnLaunch.Size = new System.Drawing.Size(99, 23);
			this.btnLaunch.TabIndex = 33;
			this.btnLaunch.Text = "Open WebClient";
			this.btnLaunch.UseVisualStyleBackColor = true;
			this.btnLaunch.Click += new System.EventHandler(this.btnLaunch_Click);
		 
			this.cmbAppPools.FormattingEnabled = true;
			this.cmbAppPools.Location = new System.Drawing.Point(168, 121);
			this.cmbAppPools.Name = "cmbAppPools";
			this.cmbAppPools.Size = new System.Drawing.Size(228, 21);
			this.cmbAppPools.TabIndex = 38;
			this.cmbAppPools.Text = "GardaLin4";
					 
			this.pnlSitePort.Controls.Add(tbSitePort);
			this.pnlSitePort.Controls.Add(label8);
			this.pnlSitePort.Location = new System.Drawing.Point(54, 45);
			this.pnlSitePort.Name = "pnlSitePort";
			this.pnlSitePort.Size = new System.Drawing.Size(281, 29);
			this.pnlSitePort.TabIndex = 48;
			
			this.tbSitePort.Location = new System.Drawing.Point(114, 3);
			this.tbSitePort.Name = "tbSitePort";
			this.tbSitePort.Size = new System.Drawing.Size(66, 20);
			this.tbSitePort.TabIndex = 1;
			this.tbSitePort.Text = "81";
			this.tbSitePort.TextChanged += new System.EventHandler(this.tbSitePort_TextChanged);
			 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(3, 6);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(26, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "Port";
			 
			this.pnlSiteName.Controls.Add(tbSiteName);
			this.pnlSiteName.Controls.Add(label12);
			this.pnlSiteName.Location = new System.Drawing.Point(54, 80);
			this.pnlSiteName.Name = "pnlSiteName";
			this.pnlSiteName.Size = new System.Drawing.Size(351, 25);
			this.pnlSiteName.TabIndex = 51;
			 
            this.tbSiteName.Location = new System.Drawing.Point(114, 3);
			this.tbSiteName.Name = "tbSiteName";
			this.tbSiteName.Size = new System.Drawing.Size(227, 20);
			this.tbSiteName.TabIndex = 1;
			this.tbSiteName.Text = "GardaLin AD Manager";
			 			 
			this.lblServiceTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblServiceTitle.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.lblServiceTitle.Location = new System.Drawing.Point(0, 203);
			this.lblServiceTitle.Margin = new System.Windows.Forms.Padding(0);
			this.lblServiceTitle.Name = "lblServiceTitle";
			this.lblServiceTitle.Size = new System.Drawing.Size(674, 30);
			this.lblServiceTitle.TabIndex = 53;
			this.lblServiceTitle.Text = "Service Component";
			this.lblServiceTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.lblServiceTitle_Paint);
            
			this.tbServicePort.Location = new System.Drawing.Point(168, 285);
			this.tbServicePort.Name = "tbServicePort";
			this.tbServicePort.ReadOnly = true;
			this.tbServicePort.Size = new System.Drawing.Size(100, 20);
			this.tbServicePort.TabIndex = 57;
			this.tbServicePort.TextChanged += new System.EventHandler(this.tbServicePort_TextChanged);
			 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(57, 288);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26, 13);
			this.label2.TabIndex = 56;
			this.label2.Text = "Port";
            			 
			this.btnContinue.Location = new System.Drawing.Point(164, 148);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(104, 23);
			this.btnContinue.TabIndex = 34;
			this.btnContinue.Text = "Install";
			this.btnContinue.UseVisualStyleBackColor = true;
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(57, 255);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 13);
			this.label1.TabIndex = 54;
			this.label1.Text = "Service name ";
			 
			this.lblServiceName.AutoSize = true;
			this.lblServiceName.Location = new System.Drawing.Point(165, 255);
			this.lblServiceName.Name = "lblServiceName";
			this.lblServiceName.Size = new System.Drawing.Size(35, 13);
			this.lblServiceName.TabIndex = 55;
			this.lblServiceName.Text = "label2";
			 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(57, 323);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(74, 13);
			this.label4.TabIndex = 58;
			this.label4.Text = "Service status";
            
			this.lblServiceStatus.AutoSize = true;
			this.lblServiceStatus.Location = new System.Drawing.Point(165, 323);
			this.lblServiceStatus.Name = "lblServiceStatus";
			this.lblServiceStatus.Size = new System.Drawing.Size(35, 13);
			this.lblServiceStatus.TabIndex = 59;
			this.lblServiceStatus.Text = "label2";
		 
			
			this.btnStartService.Location = new System.Drawing.Point(168, 349);
			this.btnStartService.Name = "btnStartService";
			this.btnStartService.Size = new System.Drawing.Size(167, 23);
			this.btnStartService.TabIndex = 60;
			this.btnStartService.Text = "Install and start service";
			this.btnStartService.UseVisualStyleBackColor = true;
			this.btnStartService.Visible = false;
			 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(3, 6);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(78, 13);
			this.label12.TabIndex = 0;
			this.label12.Text = "Website name ";
			 
			this.ClientSize = new System.Drawing.Size(822, 398);
			this.Controls.Add(this.tableLayoutPanel1);
			 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.Name = "FormWebInterface";
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "ASN Active Directory Network Manager | Web Client";

			this.tableLayoutPanel1.ResumeLayout(false);
			this.pnlClient.ResumeLayout(false);
			this.pnlClient.PerformLayout();
			this.pnlSitePort.ResumeLayout(false);
			this.pnlSitePort.PerformLayout();
			this.pnlSiteName.ResumeLayout(false);
			this.pnlSiteName.PerformLayout();
			this.ResumeLayout(false);
		
		}

		private void btnContinue_Click(object sender, EventArgs e)
		{

			// Each click replaces the shared parameters, so a later launch uses the most recent
			// install's values.
			pars = new InstallerPars();
			pars.ClientInstallPath = CommonVariables.GetExeDirectory;

			// The service port is read fresh from the config file here rather than from the
			// read-only port box.
			ServiceSettings settings = ServiceSettings.Load(Path.Combine(CommonVariables.GetConfigDirectory, "ServiceSettings.xml")) ?? new ServiceSettings();
			 
			pars.ServiceTcpPort = settings.TcpPort;
			pars.ServerName = "localhost";
			pars.IsSite = true;
			pars.SiteName = this.tbSiteName.Text;
			 			 
			// IsSite is always true here, so the port text box is always read.
			if (pars.IsSite)
			{
				// tbSitePort_TextChanged clears any non-numeric text, so the text here is either
				// digits or empty, and an empty box is asked for again.
				if (!int.TryParse(this.tbSitePort.Text, out pars.SitePort))
				{
					MessageBox.Show("Please enter the site port.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}

			// Whatever text is in the combo box is used as the pool name, "GardaLin4" unless the
			// user changed it.
			pars.AppPoolName = cmbAppPools.Text;

			pars.IISVersion = iisversion;

			this.formProgress = new FormProgress("This may take few minutes. Please wait...", false);
			// Start the worker before ShowDialog. ShowDialog blocks this handler until the
			// progress form is closed, so starting the worker afterwards would never run the
			// install.
			this.bgwWebClient.RunWorkerAsync();
			this.formProgress.ShowDialog();
 
		}
	 
		private void btnLaunch_Click(object sender, EventArgs e)
		{
			try
			{
				LaunchClient();
			}
			catch (Exception ex)
			{
				// No browser is registered for http links.
				MessageBox.Show(ex.Message, CommonVariables.ApplicationName);
			}
		}

		/// <summary>
		/// Opens the web client's logon page in the default browser.
		/// </summary>
		private void LaunchClient()
		{
			if (null != clientsettings)
			{
				string URL2 = string.Format("http://localhost:{0}{1}/logon.aspx", clientsettings.SitePort, !clientsettings.IsSite ? "/" + clientsettings.AppName : string.Empty);
				Process.Start(URL2);
			}

			// This is not an else branch. When both settings objects exist, two browser windows
			// open.
			if (null != pars)
			{ 
				string URL1 = string.Format("http://localhost:{0}{1}/logon.aspx", pars.SitePort, !pars.IsSite ? "/" + pars.AppName : string.Empty);
				Process.Start(URL1);
			}
		}

		private void bgwWebClient_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs off the UI thread and reads the static pars, which btnContinue_Click fills
			// completely before starting the worker; nothing here touches controls.
			WebInstallUtil.InstallClient(pars);
		}

		private void bgwWebClient_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Stopping the modal progress form ends ShowDialog in btnContinue_Click (Mono keeps a
			// hidden modal form's loop running). This handler runs on the UI thread because the
			// worker was started from it.
			formProgress.Stop();
			// An install step that failed ends the worker with its exception; the inputs stay
			// open for another try.
			if (e.Error != null)
			{
				MessageBox.Show("The web client was not installed: " + e.Error.Message, "ASN Active Directory Network Monitor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// Lock the inputs after installing, since btnLaunch builds its URL from the static
			// pars filled in from them.
			pnlSitePort.Enabled = pnlSiteName.Enabled = cmbAppPools.Enabled = false;
            // Hiding Install stops a second install from this dialog instance once pars is in use
            // for launching.
            btnContinue.Visible = false;
            btnLaunch.Enabled = true;
			MessageBox.Show("Web Client Installed Successfully...", "ASN Active Directory Network Monitor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
     
		private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
		{

		}

		private void lblServiceTitle_Paint(object sender, PaintEventArgs e)
		{
			// Both section header labels are routed here, so they share the base form's header
			// painting.
			FormBase.PaintHeaderLabel(sender, e);
		}

		private void pnlClient_Paint(object sender, PaintEventArgs e)
		{

		}

		private void btnDownloadWebClient_Click(object sender, EventArgs e)
		{
			SaveFileDialog fd = new SaveFileDialog();
			fd.Filter = "Zip files|*.zip";
			 
			 
			// Cancelling the dialog writes nothing and shows no message.
			if (DialogResult.OK == fd.ShowDialog())
			{
				string err;
				CreateDownloadZip(fd.FileName, out err);
				// An empty error string from CreateDownloadZip counts as success; otherwise the
				// error text itself is shown.
				MessageBox.Show(string.IsNullOrEmpty(err) ? "The web component was saved to " + fd.FileName : err, CommonVariables.ApplicationName);
			}
		}

		/// <summary>
		/// The web client's installer package: ADNMWebClientInstaller.exe with the site
		/// (ClientFiles.zip), the libraries it needs, the uninstaller and ClientSettings.xml,
		/// which names this machine and the service's port.
		/// </summary>
		public static void CreateDownloadZip(string zipFileName, out string err)
		{
			List<string> files = new List<string>();

			// Without a settings file the service listens on its default port.
			ServiceSettings settings = ServiceSettings.Load(Path.Combine(CommonVariables.GetConfigDirectory, "ServiceSettings.xml")) ?? new ServiceSettings();

			// A fresh settings object is used, so only the server name and TCP port set below
			// differ from its defaults.
			ClientSettings packageSettings = new ClientSettings();

			// The machine's own name is used so that a client installed elsewhere can reach this
			// service across the network.
			packageSettings.ServerName = System.Environment.MachineName;
			packageSettings.TcpPort = settings.TcpPort;

			// Saved before the file list is zipped, so the archive carries this machine's name and
			// the service TCP port.
			packageSettings.Save(Path.Combine(CommonVariables.GetConfigDirectory, "ClientSettings.xml"));

			files.Add(Path.Combine(CommonVariables.GetExeDirectory, "ClientFiles.zip"));
			files.Add(Path.Combine(CommonVariables.GetExeDirectory, "ADNMWebClientInstaller.exe"));
			files.Add(Path.Combine(CommonVariables.GetExeDirectory, "CommonLib.dll"));
			files.Add(Path.Combine(CommonVariables.GetExeDirectory, "GeneralLib.dll"));
			files.Add(Path.Combine(CommonVariables.GetExeDirectory, "ICSharpCode.SharpZipLib.dll"));
			files.Add(Path.Combine(CommonVariables.GetExeDirectory, "Microsoft.Web.Administration.dll"));
			files.Add(Path.Combine(CommonVariables.GetExeDirectory, "Interop.IWshRuntimeLibrary.dll"));
			// This is the only entry taken from the config directory. The rest come from the
			// executable directory.
			files.Add(Path.Combine(CommonVariables.GetConfigDirectory, "ClientSettings.xml"));
			files.Add(Path.Combine(CommonVariables.GetExeDirectory, "SELNELIAUtil.dll"));
			files.Add(Path.Combine(CommonVariables.GetExeDirectory, "DrabeRel.exe"));
			files.Add(Path.Combine(CommonVariables.GetExeDirectory, "Help.html"));

			// The full paths are handed to the zip utility, which reports any failure through err
			// rather than by throwing to the caller here.
			CompressUtil.CreateZip(zipFileName, files.ToArray(), out err);
		}
 
        private void tbSitePort_TextChanged(object sender, EventArgs e)
        {
            int port;
            // Setting Text to empty raises TextChanged again. That pass fails to parse too, but
            // assigning the same empty value raises no further event, so there is no loop.
            if (!int.TryParse(this.tbSitePort.Text, out port))
            {
                // For example, typing "8a" after "8" clears the whole box, not just the letter.
                this.tbSitePort.Text = "";
            }
        }

        private void tbServicePort_TextChanged(object sender, EventArgs e)
        {
            int port;
            if (!int.TryParse(this.tbServicePort.Text, out port))
            {
                // The box is read-only, so only code assigns its text; the constructor writes an
                // integer port, which parses and is kept.
                this.tbServicePort.Text = "";
            }
        }
        
    }
}
