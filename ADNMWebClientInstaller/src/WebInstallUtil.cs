/*
 * Installs the monitoring Windows service and the web client. InstallService saves service
 * settings and then installs and starts the service. It reads the service state, and on success it
 * records the date, version and path through RegUtils. InstallClient builds the client folder and
 * fills it from ClientFiles.zip and the installer's own files. It then prepares the IIS app pool
 * and folder access, creates either a site or a virtual application, saves ClientSettings.xml and
 * adds Start menu shortcuts. Shortcuts go through CreateShortCut, which picks the folders, and
 * WriteShortcut, which writes each .lnk file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GeneralLib.Install;
using CommonLib;
using System.Threading;
using System.Globalization;
using IWshRuntimeLibrary;
using GeneralLib.RegUtil;
using GeneralLib.WebServerUtil;
using GeneralLib.FileUtil;

namespace ADNMWebClientInstaller
{
    public class WebInstallUtil
    {
        #region public methods

        /// <summary>
        /// Returns true only when the service reports Running or StartPending. At the end, message
        /// holds the state name, or the exception text if anything threw.
        /// </summary>
        public static bool InstallService(string path, int port, out string message)
        {
            bool ret = false;
            message = string.Empty;

            try
            {
                ServiceState state = WinServiceInstallUtil.GetServiceStatus("GardaLinADNetworkMonitor");

                // A service that is already running or starting is left alone, so no settings are
                // written and nothing is registered.
                if (ServiceState.Running == state || ServiceState.StartPending == state)
                {
                    message = "Started";
                    ret = true;
                }
                else
                {
                    try
                    {
                        // Any failure while saving the settings is swallowed, so the install still
                        // goes ahead without the file.
                        ServiceSettings settings = new ServiceSettings();
                        settings.ShortCutForAll = false; //no need user may overwite it during install
                        settings.TcpPort = port;
                        settings.InstalledDate = DateTime.Now;
                        settings.Save(Path.Combine(CommonVariables.GetConfigDirectory, "ServiceSettings.xml"));
                    }
                    catch
                    {
                    }

                    // Fixed two-second pauses surround the install, and the state is read only
                    // once. A service that is still starting must report StartPending at that
                    // moment to count as a success.
                    Thread.Sleep(2000);
                    WinServiceInstallUtil.InstallAndStart("GardaLinADNetworkMonitor", "GardaLin Active Directory Network Monitor", Path.Combine(path, "SELNELIAService.exe"), null, null);
                    Thread.Sleep(2000);

                    state = WinServiceInstallUtil.GetServiceStatus("GardaLinADNetworkMonitor");
                    Thread.Sleep(2000);

                    if (ServiceState.Running == state || ServiceState.StartPending == state)
                    {
                        ret = true;

                        try
                        {
                            if (ret)
                            {
                                // Registration stores the current time in invariant culture, this
                                // installer's assembly version and the service path. A failure
                                // here is swallowed and leaves the true result unchanged.
                                Dictionary<string, string> regValues = new Dictionary<string, string>();
                                regValues["date"] = DateTime.Now.ToString(CultureInfo.InvariantCulture);
                                regValues["version"] = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                                regValues["path"] = path;
                                RegUtils.RegisterApplication("ASN Active Directory Network Monitor", InstallMode.Service.ToString(), regValues);
                            }
                        }
                        catch
                        {
                        }
                    }

                }

                message = state.ToString();
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// Builds the folder chain ClientInstallPath, then CompanyName, then ApplicationName, then
        /// ClientFiles. A level is skipped when the path already ends with that name. The steps run
        /// in order: extract, copy, app pool, folder access, IIS entry, settings, shortcuts.
        /// </summary>
        public static void InstallClient(InstallerPars installPars)
        {
            var targetClientDir = installPars.ClientInstallPath.EndsWith(CommonVariables.CompanyName) ? installPars.ClientInstallPath : Path.Combine(installPars.ClientInstallPath, CommonVariables.CompanyName);

            if (!Directory.Exists(targetClientDir))
                Directory.CreateDirectory(targetClientDir);

            if (!targetClientDir.EndsWith(CommonVariables.ApplicationName))
                targetClientDir = Path.Combine(targetClientDir, CommonVariables.ApplicationName);

            if (!Directory.Exists(targetClientDir))
                Directory.CreateDirectory(targetClientDir);

            // The parameter object is overwritten here, so every later step and the caller see the
            // ClientFiles folder.
            installPars.ClientInstallPath = Path.Combine(targetClientDir, "ClientFiles");

            CompressUtil.ExtractZip("ClientFiles.zip", installPars.ClientInstallPath);

            // The support libraries and DrabeRel.exe are copied next to the extracted files, which
            // is the folder the uninstall shortcut points at.
            CopyRelatedFiles(installPars.ClientInstallPath);

            Thread.Sleep(1000);

            // The app pool is checked as V4 before the site or application that uses it is
            // created.
            IISUtil.CheckAppPool(installPars.AppPoolName, IISAppPoolVersion.V4, installPars.IISVersion);
            Thread.Sleep(1000);

            IISUtil.SetAccessRuleForNetworkService(installPars.ClientInstallPath);
            Thread.Sleep(1000);

            string error;
            // IsSite picks one of two paths. Either a new site on SitePort, which fills in SiteId,
            // or an application under the existing site named by SiteId and SiteName.
            if (installPars.IsSite)
            {
                IISUtil.CreateWebSite(installPars.SiteName, installPars.SitePort, installPars.ClientInstallPath, installPars.AppPoolName, installPars.IISVersion,
                    out installPars.SiteId, out error);
            }
            else
            {
                IISUtil.CreateVirtualApplication(installPars.AppName, installPars.ClientInstallPath, installPars.SiteId.ToString(), installPars.SiteName,
                    installPars.AppPoolName, installPars.IISVersion, out error);
            }

            // SiteId is copied only after site creation, so the id that IIS assigned to a new site
            // is the one saved.
            var cs = new ClientSettings();
            cs.ServerName = installPars.ServerName;
            cs.TcpPort = installPars.ServiceTcpPort;
            cs.AppName = installPars.AppName;
            cs.AppPoolName = installPars.AppPoolName;
            cs.IsSite = installPars.IsSite;
            cs.SiteId = installPars.SiteId;

            cs.SiteName = installPars.SiteName;
            cs.SitePort = installPars.SitePort;
            cs.Save(Path.Combine(installPars.ClientInstallPath, "ClientSettings.xml"));

            // SitePort is used in both modes. The path gets the application name before logon.aspx
            // only for a virtual application, while a site serves logon.aspx from its root.
            string url = string.Format("http://localhost:{0}{1}/logon.aspx", 
                cs.SitePort, cs.IsSite?string.Empty:$"/{cs.AppName}");

            // The uninstaller shortcut targets the copy of DrabeRel.exe placed beside ClientSettings.xml.
            CreateShortCut(InstallMode.Client, installPars.ClientInstallPath,
                installPars.ShortcutForAllUsers, url, Path.Combine(installPars.ClientInstallPath,"selnelia.ico"));
        }

        #endregion

        #region System Object Copy methods

        /// <summary>
        /// Copies each listed file from the installer's exe folder into targetDirPath and
        /// overwrites any existing copy. A copy that throws is skipped silently, so the install
        /// continues without that file.
        /// </summary>
        private static void CopyRelatedFiles(string targetDirPath)
        {
            List<string> allNeedCopyFiles = new List<string>();
            allNeedCopyFiles.Add(Path.Combine(CommonVariables.GetExeDirectory, "CommonLib.dll"));
            allNeedCopyFiles.Add(Path.Combine(CommonVariables.GetExeDirectory, "GeneralLib.dll"));
            allNeedCopyFiles.Add(Path.Combine(CommonVariables.GetExeDirectory, "ICSharpCode.SharpZipLib.dll"));
            allNeedCopyFiles.Add(Path.Combine(CommonVariables.GetExeDirectory, "Microsoft.Web.Administration.dll"));
            allNeedCopyFiles.Add(Path.Combine(CommonVariables.GetExeDirectory, "Interop.IWshRuntimeLibrary.dll"));
            allNeedCopyFiles.Add(Path.Combine(CommonVariables.GetExeDirectory, "SELNELIAUtil.dll"));
            allNeedCopyFiles.Add(Path.Combine(CommonVariables.GetExeDirectory, "DrabeRel.exe"));

            foreach (var filePath in allNeedCopyFiles)
            {
                try
                {
                    File.Copy(filePath, Path.Combine(targetDirPath, Path.GetFileName(filePath)), true);
                }
                catch
                {
 
                }
            }
        }
        #endregion

        #region ShortCut methods

        /// <summary>
        /// Builds a two-level Start menu folder under either the all-users or the current-user
        /// Programs folder, then writes shortcuts for the given mode. rootDir locates DrabeRel.exe,
        /// and iconPath's folder also supplies the client uninstall icon.
        /// </summary>
        private static void CreateShortCut(InstallMode installMode, string rootDir, bool forAllUser, string url, string iconPath)
        {
            string startProgramDir;
            string shortcutDir;

            startProgramDir = forAllUser ? Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms) : Environment.GetFolderPath(Environment.SpecialFolder.Programs);

            // If the chosen Programs folder does not exist, no folders or shortcuts are created at
            // all.
            if (!Directory.Exists(startProgramDir))
                return;

            shortcutDir = Path.Combine(startProgramDir, "GardaLin Solutions");

            if (!Directory.Exists(shortcutDir))
            {
                Directory.CreateDirectory(shortcutDir);
            }

            shortcutDir = Path.Combine(shortcutDir, "ASN Active Directory Network Monitor");

            if (!Directory.Exists(shortcutDir))
            {
                Directory.CreateDirectory(shortcutDir);
            }

            // The uninstaller receives the mode name, "Service" or "Client", as its only argument.
            // Any other mode writes no shortcuts.
            switch (installMode)
            {
                case InstallMode.Service:
                    {
                        WriteShortcut(shortcutDir, Path.Combine(rootDir, "DrabeRel.exe"), nameof(InstallMode.Service),
                            "Uninstall Service", iconPath);

                        break;
                    }
                case InstallMode.Client:
                    {
                        // The web shortcut targets the URL itself and also passes the URL as its
                        // arguments.
                        WriteShortcut(shortcutDir, url, url, "ADNM Web Interface", iconPath);
                        
                        WriteShortcut(shortcutDir, Path.Combine(rootDir, "DrabeRel.exe"), nameof(InstallMode.Client),
                            "Uninstall Client", Path.Combine(Path.GetDirectoryName(iconPath),"clientuninstall.ico"));

                        break;
                    }
            }

        }

        /// <summary>
        /// Creates or replaces the file name.lnk in shortcutDir through the Windows Script Host COM
        /// shell. Nothing is written until Save is called.
        /// </summary>
        private static void WriteShortcut(string shortcutDir, string targetPath,string args, string name, string iconPath)
        {
            WshShellClass shell = new WshShellClass();
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(shortcutDir, string.Format("{0}.lnk", name)));

            shortcut.TargetPath = targetPath; 
            shortcut.Arguments = args;
            shortcut.IconLocation = iconPath;
            shortcut.Save();
        }
        
        #endregion
    }
}
