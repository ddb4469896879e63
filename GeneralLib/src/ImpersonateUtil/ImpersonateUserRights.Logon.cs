using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace GeneralLib.ImpersonateUtil
{
    /// <summary>
    /// Runs the calling thread as another account (its network credentials) until disposed.
    /// </summary>
    public partial class ImpersonateUserRights
    {
        private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        private const int LOGON32_PROVIDER_WINNT50 = 3;

        private SafeTokenHandle token;
        private WindowsImpersonationContext context;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string userName, string domain, string password,
            int logonType, int logonProvider, out SafeTokenHandle token);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CloseHandle(IntPtr handle);

        public ImpersonateUserRights(string userName, string domain, string password)
        {
            if (!LogonUser(userName, domain, password, LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_WINNT50, out token))
                throw new Win32Exception(Marshal.GetLastWin32Error());
            context = WindowsIdentity.Impersonate(token.DangerousGetHandle());
        }

        public void Dispose()
        {
            if (context != null)
                context.Undo();
            if (token != null)
                token.Dispose();
        }
    }
}
