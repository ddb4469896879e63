using System;
using System.IO;
using CommonLib;
using GeneralLib.WebServerUtil;

namespace ADNMWebClientInstaller
{
    /// <summary>
    /// Installs the service and the web client from the unpacked download, with the
    /// ClientSettings.xml that the download carries beside this program.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            ClientSettings cs = ClientSettings.Load(Path.Combine(CommonVariables.GetExeDirectory, "ClientSettings.xml"));

            string message;
            WebInstallUtil.InstallService(CommonVariables.GetExeDirectory, cs.TcpPort, out message);
            Console.WriteLine("Service: {0}", message);

            InstallerPars pars = new InstallerPars();
            pars.ClientInstallPath = CommonVariables.GetExeDirectory;
            pars.ServerName = cs.ServerName;
            pars.ServiceTcpPort = cs.TcpPort;
            pars.IsSite = cs.IsSite;
            pars.SitePort = cs.SitePort;
            pars.SiteName = cs.SiteName;
            pars.AppName = cs.AppName;
            pars.AppPoolName = cs.AppPoolName;
            pars.IISVersion = IISUtil.GetVersionOfIIS(out message);

            try
            {
                WebInstallUtil.InstallClient(pars);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Client: {0}", ex.Message);
                return 1;
            }
            Console.WriteLine("Client: installed in {0}, site {1} on port {2}", pars.ClientInstallPath, pars.SiteId, pars.SitePort);
            return 0;
        }
    }
}
