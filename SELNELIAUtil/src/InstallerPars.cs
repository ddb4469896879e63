/*
 * Carries installer settings as public fields that callers set directly. The constructor sets site
 * defaults, while the paths, TCP ports, IIS version, server, SQL instance and setup mode keep
 * their type defaults (null, zero or the enum's zero value).
 */
namespace SELNELIAUtil
{
    public class InstallerPars
    {
        public string ServiceInstallPath;    //폴더경로
        public string ClientInstallPath;     //파일경로
        public int ServiceTcpPort;
        public int ClientTcpPort;
        public int IISVersion;               //iis버전 iis7 IIS8.0
        public string ServerName;
        public string SqlInstance;
        public CommonLib.InstallMode SetupMode;       //설치모드 install update uninstall 
        public bool ShortcutForAllUsers;     //모든사용자
        public bool IsSite;                  //기본웹사이트 true false
        public int SitePort;                 //기본웹사이트 포트
        public int SiteId;                   //기본사이트아이디
        public string SiteName;              //DefaultWebSite
        public string AppName;               //AppName
        public string AppPoolName;           //AppPoolName
        public InstallerPars()
        {
            this.IsSite = true;
            // SitePort and SiteId both start at 81 but are separate fields, so changing one leaves
            // the other at 81.
            this.SitePort = 81;
            this.SiteId = 81;
            this.SiteName = "";
            this.AppName = "";
            this.AppPoolName = "";
        }
    }
}
