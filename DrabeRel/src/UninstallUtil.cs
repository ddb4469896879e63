/*
 * Removes an installed client or service. Uninstall picks a routine by mode. Each routine reads
 * its settings file from the install folder, then removes the web or Windows service registration,
 * the files, empty parent folders, Start menu shortcuts and registry details. Progress goes to the
 * caller's form through the shared static updateProgress delegate, with the counter i choosing
 * which clientSteps or serviceSteps text is shown next. The caller must set updateProgress before
 * calling Uninstall.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using CommonLib;
using GeneralLib.Install;
using GeneralLib.RegUtil;
using GeneralLib.WebServerUtil;

namespace DrabeRel
{
    internal class UninstallUtil
    {
        /// <summary>
        /// Step texts are ordered to match the calls in each routine. The counter i walks them from
        /// 0, so the client routine uses indices 0 to 4 and the service routine uses 0 to 3; adding
        /// a step means adding its text here in the right place.
        /// </summary>
        static UninstallUtil()
        {
            clientSteps = new string[]
                {
                    "Unregistering the web service...",
                    "Removing the application pool...",
                    "Removing the client files...",
                    "Removing client shortcuts...",
                    "Desktop client uninstalled successfully"
                };
          
            serviceSteps = new string[]
                {
                    "Unregistering the service...",
                    "Removing service files...",
                    "Removing service shortcuts...",
                    "Service uninstalled successfully"
                };
          
            updateProgress = null;
        }

        #region Public Members

        public static string[] clientSteps;
        public static string[] serviceSteps;

        /// <summary>
        /// Receives the step index and the text to display.
        /// </summary>
        public delegate void UpdateProgress(int step, string text);

        /// <summary>
        /// Starts null, so the caller assigns it before Uninstall. Each progress report runs it
        /// through Control.Invoke on the form's thread, which blocks until it returns.
        /// </summary>
        public static UpdateProgress updateProgress;

        #endregion

        public static void Uninstall(UninstallerPars pars)
        {         
            pars.ProgressForm.Invoke(updateProgress, 0, "Initializing installation...");
            // Sleep pauses the calling thread, so Uninstall should run on a worker thread to keep
            // the form responsive.
            Thread.Sleep(2000);

            switch (pars.SetupMode)
            {
                case InstallMode.Client:
                    Uninstallclient(pars);
                    break;

                case InstallMode.Service:
                    UninstallService(pars);
                    break;

                // Any other mode shows only the initial message.
                default:
                    break;
            }
        }

        static void Uninstallclient(UninstallerPars pars)
        {
            int i = 0;
            pars.ProgressForm.Invoke(updateProgress, i, clientSteps[i]);
            i++;
            Thread.Sleep(3000);

            // Settings must be read before the install folder is deleted below, since the file
            // lives inside that folder.
            CommonLib.ClientSettings settings = ClientSettings.Load(Path.Combine(pars.InstallPath, "ClientSettings.xml"));

            string error;
            // IsSite chooses between removing the whole website by SiteId and removing only the
            // AppName application under that site.
            if (settings.IsSite)
                IISUtil.RemoveWebsite(settings.SiteId, out error);
            else
                IISUtil.RemoveVirtualApplication(settings.SiteId, settings.AppName, out error);

            pars.ProgressForm.Invoke(updateProgress, i, clientSteps[i]);
            i++;
            Thread.Sleep(2000);

            IISUtil.RemoveApplicationPool(settings.AppPoolName, out error);

            pars.ProgressForm.Invoke(updateProgress, i, clientSteps[i]);
            i++;
            Thread.Sleep(2000);

            string parentFolder = Directory.GetParent(pars.InstallPath).FullName;
            // The parent's subfolder count is taken before the install folder is deleted.
            int count = Directory.GetParent(pars.InstallPath).GetDirectories().Length;

            if (Directory.Exists(pars.InstallPath))
            {
                try
                {
                    // Recursive delete; failures are swallowed so the uninstall continues.
                    Directory.Delete(pars.InstallPath, true);
                }
                catch
                { }
            }

            // Directory.Delete without recursion throws IOException if the folder still has
            // contents, and nothing in this routine catches it.
            if (count == 0)
            {
                if (parentFolder.EndsWith("ASN Active Directory Network Monitor"))
                {
                    parentFolder = Directory.GetParent(parentFolder).FullName;
                    count = Directory.GetParent(parentFolder).GetDirectories().Length;
                    Directory.Delete(parentFolder);
                }

                if (count == 0 && parentFolder.EndsWith("GardaLin Solutions"))
                {
                    Directory.Delete(parentFolder);
                }
            }

            pars.ProgressForm.Invoke(updateProgress, i, clientSteps[i]);
            i++;
            Thread.Sleep(2000);

            DeleteShortCut(InstallMode.Client, settings.ShortCutForAll);

            pars.ProgressForm.Invoke(updateProgress, i, clientSteps[i]);

            try
            {
                // Registry cleanup failures are ignored; the final step text has already been
                // shown.
                RegUtils.DeleteRegisteredDetails("ASN Active Directory Network Monitor", InstallMode.Client.ToString());
            }
            catch
            { }
        }

        static void UninstallService(UninstallerPars pars)
        {
            int i = 0;
            pars.ProgressForm.Invoke(updateProgress, i, serviceSteps[i]);
            i++;

            Thread.Sleep(3000);
            // The service is stopped before it is unregistered.
            WinServiceInstallUtil.StopService("GardaLinADNetworkMonitor");

            WinServiceInstallUtil.Uninstall("GardaLinADNetworkMonitor");

            pars.ProgressForm.Invoke(updateProgress, i, serviceSteps[i]);
            i++;
            Thread.Sleep(2000);

            // Settings are loaded after unregistering but before the folder is deleted; only
            // ShortCutForAll is used.
            ServiceSettings settings = ServiceSettings.Load(Path.Combine(pars.InstallPath, "ServiceSettings.xml"));

            // Unlike the client routine, every folder deletion here sits in one try, so the first
            // failure skips the rest.
            try
            {
                string parentFolder = Directory.GetParent(pars.InstallPath).FullName;
                int count = Directory.GetParent(pars.InstallPath).GetDirectories().Length;

                if (Directory.Exists(pars.InstallPath))
                    Directory.Delete(pars.InstallPath, true);

                if (count == 0)
                {
                    if (parentFolder.EndsWith("ASN Active Directory Network Monitor"))
                    {
                        // Here the product folder is deleted before moving up to its parent.
                        Directory.Delete(parentFolder);
                        parentFolder = Directory.GetParent(parentFolder).FullName;
                        count = Directory.GetParent(parentFolder).GetDirectories().Length;
                    }

                    if (count == 0 && parentFolder.EndsWith("GardaLin Solutions"))
                    {
                        Directory.Delete(parentFolder);
                    }
                }
            }
            catch
            { }

            pars.ProgressForm.Invoke(updateProgress, i, serviceSteps[i]);
            i++;
            Thread.Sleep(2000);

            DeleteShortCut(InstallMode.Service, settings.ShortCutForAll);

            pars.ProgressForm.Invoke(updateProgress, i, serviceSteps[i]);

            try
            {
                RegUtils.DeleteRegisteredDetails("ASN Active Directory Network Monitor", InstallMode.Service.ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// Deletes only the .lnk files and leaves the menu folders in place. For example, a service
        /// uninstall with forAllUser true removes Uninstall Service.lnk from the product folder
        /// under the all-users Programs menu.
        /// </summary>
        static void DeleteShortCut(InstallMode installMode, bool forAllUser)
        {
            string path = null;
            // forAllUser chooses the Programs menu of all users, otherwise the Programs menu of the current user.
            string appPath = (forAllUser == true) ?
                             Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms) :
                             Environment.GetFolderPath(Environment.SpecialFolder.Programs) ;

            // A missing menu folder or product folder means there is nothing to remove.
            if (!Directory.Exists(appPath))
                return;

            string GardaLinPath = Path.Combine(appPath, "GardaLin Solutions");
            string folderPath = Path.Combine(GardaLinPath, "ASN Active Directory Network Monitor");

            if (!Directory.Exists(folderPath))
                return;

            string shortcutName;

            switch (installMode)
            {
                // The client removes both the web interface shortcut and its uninstall shortcut.
                case InstallMode.Client :

                    shortcutName = "ADNM Web Interface";
                    path = Path.Combine(folderPath, string.Format("{0}.lnk", shortcutName));

                    if (File.Exists(path))
                        File.Delete(path);

                    shortcutName = "Uninstall Client";                 
                    path = Path.Combine(folderPath, string.Format("{0}.lnk", shortcutName));
                    if (File.Exists(path))
                       File.Delete(path);
                  
                    break;

                case InstallMode.Service :
                    shortcutName = "Uninstall Service";
                    path = Path.Combine(folderPath, string.Format("{0}.lnk", shortcutName));
                    if (File.Exists(path))
                        File.Delete(path);
                    break;
            }
        }
    }
}
