/*
 * Holds the choices for one installer run as public fields. The client install reads them and
 * writes two back: the final client folder, and the site id that IIS assigns to a new site.
 */
using System.Windows.Forms;
using GeneralLib;
using CommonLib;
using GeneralLib.WebServerUtil;

namespace ADNMWebClientInstaller
{
    public class InstallerPars
    {
        public InstallerPars()
        {
            // By default a new IIS site is created with port and id both set to 81, and every name
            // starts empty.
            IsSite = true;
            SitePort = 81;
            SiteId = 81;
            SiteName = string.Empty;
            AppName = string.Empty;
            AppPoolName = string.Empty;
        }

        public string ServiceInstallPath; 
        public string ClientInstallPath;

        public int ServiceTcpPort;
        public int ClientTcpPort;
        public int IISVersion;

        public string ServerName;
        public string SqlInstance;

        public CommonLib.InstallMode SetupMode;
        public bool ShortcutForAllUsers;

        public bool IsSite;
        public int SitePort;
        public int SiteId;
        public string SiteName;
        public string AppName;
        public string AppPoolName;
    }
}
