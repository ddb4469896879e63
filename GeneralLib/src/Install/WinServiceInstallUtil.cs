using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace GeneralLib.Install
{
    /// <summary>
    /// The state of a Windows service as the service control manager reports it; Unknown when
    /// the service is not installed.
    /// </summary>
    public enum ServiceState
    {
        Unknown = 0,
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    /// <summary>
    /// Installs, starts, stops and removes a Windows service through the service control manager.
    /// </summary>
    public static class WinServiceInstallUtil
    {
        private const uint SC_MANAGER_ALL_ACCESS = 0xF003F;
        private const uint SERVICE_ALL_ACCESS = 0xF01FF;
        private const uint SERVICE_WIN32_OWN_PROCESS = 0x10;
        private const uint SERVICE_AUTO_START = 2;
        private const uint SERVICE_ERROR_NORMAL = 1;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenSCManager(string machineName, string databaseName, uint access);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateService(IntPtr scManager, string serviceName, string displayName, uint access,
            uint serviceType, uint startType, uint errorControl, string binaryPath, string loadOrderGroup, IntPtr tagId,
            string dependencies, string account, string password);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenService(IntPtr scManager, string serviceName, uint access);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool DeleteService(IntPtr service);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CloseServiceHandle(IntPtr handle);

        private static IntPtr OpenManager()
        {
            IntPtr scm = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
            if (scm == IntPtr.Zero)
                throw new Win32Exception(Marshal.GetLastWin32Error());
            return scm;
        }

        public static ServiceState GetServiceStatus(string serviceName)
        {
            using (ServiceController sc = new ServiceController(serviceName))
            {
                try
                {
                    return (ServiceState)sc.Status;
                }
                catch (InvalidOperationException)
                {
                    return ServiceState.Unknown;
                }
            }
        }

        /// <summary>
        /// Installs the service to start automatically, under the given account (LocalSystem when
        /// null), and starts it.
        /// </summary>
        public static void InstallAndStart(string serviceName, string displayName, string fileName, string account, string password)
        {
            IntPtr scm = OpenManager();
            try
            {
                IntPtr service = OpenService(scm, serviceName, SERVICE_ALL_ACCESS);
                if (service == IntPtr.Zero)
                    service = CreateService(scm, serviceName, displayName, SERVICE_ALL_ACCESS, SERVICE_WIN32_OWN_PROCESS,
                        SERVICE_AUTO_START, SERVICE_ERROR_NORMAL, "\"" + fileName + "\"", null, IntPtr.Zero, null, account, password);
                if (service == IntPtr.Zero)
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                CloseServiceHandle(service);
            }
            finally
            {
                CloseServiceHandle(scm);
            }
            using (ServiceController sc = new ServiceController(serviceName))
            {
                if (sc.Status != ServiceControllerStatus.Running)
                    sc.Start();
            }
        }

        public static void StopService(string serviceName)
        {
            using (ServiceController sc = new ServiceController(serviceName))
            {
                if (sc.Status != ServiceControllerStatus.Stopped)
                {
                    sc.Stop();
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                }
            }
        }

        public static void Uninstall(string serviceName)
        {
            IntPtr scm = OpenManager();
            try
            {
                IntPtr service = OpenService(scm, serviceName, SERVICE_ALL_ACCESS);
                if (service == IntPtr.Zero)
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                try
                {
                    if (!DeleteService(service))
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                finally
                {
                    CloseServiceHandle(service);
                }
            }
            finally
            {
                CloseServiceHandle(scm);
            }
        }
    }
}
