/*
 * Installs the two parts of a monitoring product: a Windows service, and a web client hosted in
 * IIS. InstallService returns early if the service is already running; otherwise it saves
 * ServiceSettings.xml with a TCP port, installs and starts the executable, and records the install
 * in the registry once the service reports Running or StartPending. InstallClient extracts the
 * client zip and copies shared libraries and the uninstaller beside it. It then prepares the app
 * pool, folder permissions and an IIS site or virtual application, writes ClientSettings.xml,
 * creates Programs-menu shortcuts through CreateShortCut and WriteShortcut, and registers the
 * install. Settings, copy and registry failures are swallowed so the remaining steps still run.
 */
using CommonLib;
using GeneralLib.FileUtil;
using GeneralLib.Install;
using GeneralLib.RegUtil;
using GeneralLib.WebServerUtil;
using IWshRuntimeLibrary;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

namespace SELNELIAUtil {
    public class WebInstallUtil {
        /// <summary>
        /// This is to install and start service
        /// </summary>
        /// <param name="path">parent folder of SELNELIAService.exe</param>
        /// <param name="message">return message</param>
        /// <returns>False if fail while installation</returns>
        public static bool InstallService(string path, out string message) {
            bool retVal = false;
            message = string.Empty;
            string serviceSettingsFile = Path.Combine(CommonVariables.GetConfigDirectory, "ServiceSettings.xml");
            ServiceSettings serviceSettings = ServiceSettings.Load(serviceSettingsFile);

            // A previously saved port is reused; when no settings were loaded, IISUtil is asked
            // for an unused port, with 8884 as the argument.
            int tcpPort = serviceSettings == null ? IISUtil.GetUnusedSitePort(8884) : serviceSettings.TcpPort;
            try {
                ServiceState serviceState = WinServiceInstallUtil.GetServiceStatus("GardaLinADNetworkMonitor");
                // An already running or starting service is left alone, so its settings file is
                // not rewritten and nothing is reinstalled.
                if (ServiceState.Running == serviceState || ServiceState.StartPending == serviceState) {
                    // service is running
                    message = "Started";
                    retVal = true;
                }
                else {
                    try {
                        // A default settings object is built when none was loaded. ShortCutForAll
                        // is forced to false and the install time is stamped. Any save error is
                        // ignored, so the service install still goes ahead.
                        if (serviceSettings == null)
                            serviceSettings = new ServiceSettings();
                        serviceSettings.ShortCutForAll = false;
                        serviceSettings.InstalledDate = DateTime.Now;

                        serviceSettings.TcpPort = tcpPort;
                        serviceSettings.Save(Path.Combine(CommonVariables.GetConfigDirectory, "ServiceSettings.xml"));
                    }
                    catch (Exception) { }

                    // start service
                    Thread.Sleep(2000);
                    // The executable is expected directly inside path. With the sleeps around it,
                    // the whole sequence waits about six seconds before returning.
                    WinServiceInstallUtil.InstallAndStart("GardaLinADNetworkMonitor", "GardaLin Active Directory Network Monitor", Path.Combine(path, "SELNELIAService.exe"), null, null);
                    Thread.Sleep(2000);
                    // The state is polled once after the start. StartPending also counts as
                    // success, so a service that is slow to start still returns true.
                    serviceState = WinServiceInstallUtil.GetServiceStatus("GardaLinADNetworkMonitor");
                    Thread.Sleep(2000);
                    if (ServiceState.Running == serviceState || ServiceState.StartPending == serviceState) {
                        retVal = true;
                    }
                    try {
                        // update reg
                        if (retVal) {
                            // The registry is written only after a successful start. The date uses
                            // the invariant culture so its text does not depend on the machine's
                            // locale, and the version is taken from this library's assembly.
                            Dictionary<string, string> dicRegValue = new Dictionary<string, string>();
                            dicRegValue["date"] = DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            dicRegValue["version"] = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                            dicRegValue["path"] = path;
                            RegUtils.RegisterApplication("ASN Active Directory Network Monitor", InstallMode.Service.ToString(), dicRegValue);
                        }
                    }
                    catch (Exception) { }
                }

                // This runs on both branches, so the caller receives the name of the last polled
                // state, such as Running, in place of the earlier "Started" text.
                message = serviceState.ToString();
            }
            catch (Exception ex) {
                // message about exception only
                message = ex.Message;
            }
            return retVal;
        }

        /// <summary>
        /// Each file is taken from the running program's folder and copied into targetDirPath,
        /// overwriting any existing copy. A missing or locked file is skipped silently, so the copy
        /// never fails as a whole.
        /// </summary>
        private static void CopyRelatedFiles(string targetDirPath) {
            List<string> lstFileNamesUsed = new List<string>();

            // common lib
            lstFileNamesUsed.Add(Path.Combine(CommonVariables.GetExeDirectory, "CommonLib.dll"));
            lstFileNamesUsed.Add(Path.Combine(CommonVariables.GetExeDirectory, "ICSharpCode.SharpZipLib.dll"));
            lstFileNamesUsed.Add(Path.Combine(CommonVariables.GetExeDirectory, "GeneralLib.dll"));
            lstFileNamesUsed.Add(Path.Combine(CommonVariables.GetExeDirectory, "Interop.IWshRuntimeLibrary.dll"));
            // setup lib
            lstFileNamesUsed.Add(Path.Combine(CommonVariables.GetExeDirectory, "SELNELIAUtil.dll"));
            lstFileNamesUsed.Add(Path.Combine(CommonVariables.GetExeDirectory, "Microsoft.Web.Administration.dll"));
            // uninstaller
            lstFileNamesUsed.Add(Path.Combine(CommonVariables.GetExeDirectory, "DrabeRel.exe"));

            // copy files
            foreach (string fileName in lstFileNamesUsed) {
                try {
                    File.Copy(fileName, Path.Combine(targetDirPath, Path.GetFileName(fileName)), true);
                }
                catch {
                }
            }
        }

        /// <summary>
        /// To install client.
        /// </summary>
        /// <param name="installPars">InstallerPars</param>
        public static void InstallClient(InstallerPars installPars) {
            // unzip file
            string targetPath = Path.Combine(installPars.ClientInstallPath, "ClientFiles");
            // ClientFiles.zip lies beside the program, whatever folder it was started from.
            CompressUtil.ExtractZip(Path.Combine(CommonVariables.GetExeDirectory, "ClientFiles.zip"), targetPath);
            
            // copy related files
            CopyRelatedFiles(targetPath);
            // Short pauses separate the IIS configuration steps that follow.
            Thread.Sleep(1000);

            // check app pool
            IISUtil.CheckAppPool(installPars.AppPoolName, 
                IISAppPoolVersion.V4, installPars.IISVersion);
            Thread.Sleep(1000);

            // set access rule for network service
            IISUtil.SetAccessRuleForNetworkService(targetPath);
            Thread.Sleep(1000);

            // create site or app
            string virtualPath;
            // A new site writes its id back into installPars.SiteId through the out parameter. An
            // application instead uses the existing SiteId to place itself under that site. This
            // must happen before clientSettings copies SiteId below.
            if (installPars.IsSite) {
                IISUtil.CreateWebSite(installPars.SiteName, installPars.SitePort, targetPath, installPars.AppPoolName, installPars.IISVersion, out installPars.SiteId, out virtualPath);
            }
            else {
                IISUtil.CreateVirtualApplication(installPars.AppName, 
                    targetPath, installPars.SiteId.ToString(), installPars.SiteName, 
                    installPars.AppPoolName, installPars.IISVersion, out virtualPath);
            }

            ClientSettings clientSettings = new ClientSettings();
            clientSettings.IsSite = installPars.IsSite;
            clientSettings.SiteId = installPars.SiteId;
            clientSettings.AppName = installPars.AppName;
            clientSettings.AppPoolName = installPars.AppPoolName;
            clientSettings.TcpPort = installPars.ServiceTcpPort;
            clientSettings.ServerName = installPars.ServerName;
            clientSettings.SiteName = installPars.SiteName;
            clientSettings.SitePort = installPars.SitePort;
            // The settings file sits inside the web folder itself, next to the extracted client
            // files.
            clientSettings.Save(Path.Combine(targetPath, "ClientSettings.xml"));

            string hyperLink = string.Format("http://localhost:{0}{1}/logon.aspx", 
                clientSettings.SitePort, clientSettings.IsSite ? string.Empty : ("/" + clientSettings.AppName));

            // program shortcut
            // The uninstaller shortcut points to targetPath, where the uninstaller was copied.
            string programDirPath = targetPath;

            // The link text becomes both the shortcut target and its arguments. The icon is
            // expected among the extracted client files.
            CreateShortCut(InstallMode.Client, programDirPath, 
                installPars.ShortcutForAllUsers,  hyperLink, Path.Combine(targetPath, "selnelia.ico"));

            // A registry failure is ignored; the client is already fully set up by this point.
            try {
                // regist app
                Dictionary<string, string> dicRegValue = new Dictionary<string, string>();
                dicRegValue["date"] = DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture);
                dicRegValue["version"] = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                dicRegValue["path"] = targetPath;
                RegUtils.RegisterApplication("ASN Active Directory Network Monitor", InstallMode.Client.ToString(), dicRegValue);
            }
            catch {
            }
        }

        /// <summary>
        /// Create shortcuts in the programs menu
        /// </summary>
        private static void CreateShortCut(InstallMode installMode, string rootDir, bool forAllUser, string arg, string iconPath) {
            // get programs directory
            string programDir = forAllUser == false ? Environment.GetFolderPath(Environment.SpecialFolder.Programs) 
				: Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms);
            // If the Programs folder cannot be found, no shortcuts are created and no error is
            // raised.
            if (!Directory.Exists(programDir))
                return;
            // A vendor folder and a product subfolder are created one level at a time when they
            // are missing.
            string shortcutDir = Path.Combine(programDir, "GardaLin Solutions");
            if (!Directory.Exists(shortcutDir))
                Directory.CreateDirectory(shortcutDir);
            shortcutDir = Path.Combine(shortcutDir, "ASN Active Directory Network Monitor");
            if (!Directory.Exists(shortcutDir))
                Directory.CreateDirectory(shortcutDir);

            // The mode name, Service or Client, is passed as the uninstaller's argument, so one
            // executable can remove either install. Any other mode creates no shortcuts.
            switch (installMode)
            {
                case InstallMode.Service:
                    {
                        // Uninstall service
                        WriteShortcut(shortcutDir, Path.Combine(rootDir, "DrabeRel.exe"), installMode.ToString(), "Uninstall Service", iconPath);
                    }
                    break;
                case InstallMode.Client:
                    {
                        // Web interface
                        WriteShortcut(shortcutDir, arg, arg, "ADNM Web Interface", iconPath);
						// The uninstall icon is looked up in the same folder as the given icon,
						// under the name clientuninstall.ico.
						WriteShortcut(shortcutDir, Path.Combine(rootDir, "DrabeRel.exe"), installMode.ToString(), "Uninstall Client", Path.Combine(Path.GetDirectoryName(iconPath), "clientuninstall.ico"));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A Windows Script Host COM shell builds the link. For example, the name "Uninstall
        /// Client" gives "Uninstall Client.lnk" in shortcutDir, and the link is written to disk
        /// only when Save is called.
        /// </summary>
        private static void WriteShortcut(string shortcutDir, string targetPath, string args, string name, string iconPath) {
            WshShellClass shell;
            IWshShortcut link;
            shell = new WshShellClass();
            link = (IWshShortcut)shell.CreateShortcut(Path.Combine(shortcutDir, string.Format("{0}.lnk", name)));

            link.TargetPath = targetPath;
            link.Arguments = args;
            link.IconLocation = iconPath;
            link.Save();
        }
    }
}
