using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// The computer, account and feature one computer management report connects with.
    /// </summary>
    public class ConnectionInfo
    {
        public string MachineName;
        public string UserName;
        public string Scope;
        public string Password;
        public bool IsCurrentDomain;
        public AvailableFeatures Feature;
    }
}
