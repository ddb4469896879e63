/*
 * Starts the Windows Forms desktop client after two first-run setup steps. RegisterApplication
 * writes a marker key under HKEY_CLASSES_ROOT. RegisterApp installs a service on a separate thread
 * while the main form runs. The registry work goes through small helpers that take and return
 * object and cast back to the registry types. RegisterApplication swallows every exception, so a
 * failure there never stops the form from opening.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Globalization;
using Microsoft.Win32;

using GeneralLib.PasswordUtil;

namespace DesktopClient
{
  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void Main()
    {
       Application.EnableVisualStyles();
       Application.SetCompatibleTextRenderingDefault(false);

       // Runs synchronously before the form is shown, and its bool result is ignored here.
       RegisterApplication();

       // The install thread is a foreground thread by default, so it keeps the process alive after
       // the form closes until InstallService returns.
       ThreadStart threadStartRef = new ThreadStart(RegisterApp);
       Thread thread = new Thread(threadStartRef);
       thread.Start();

       Application.Run(new FormMain());
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void RegisterApp()
    {
      string errstr = string.Empty;

      // The error text from InstallService is discarded, so nothing is reported if the install
      // fails.
      SELNELIAUtil.WebInstallUtil.InstallService(CommonLib.CommonVariables.GetExeDirectory, out errstr);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static bool RegisterApplication()
    {
      bool result = false;
      
      try
      {
        Microsoft.Win32.RegistryKey BaseKey;

        // Picks the registry view that matches the OS bitness, so a 32-bit process on 64-bit
        // Windows still reaches the 64-bit view rather than the redirected one.
        if (Is64BitOperatingSystem())
        {
          BaseKey = (Microsoft.Win32.RegistryKey)OpenBaseKey(Microsoft.Win32.RegistryHive.ClassesRoot, Microsoft.Win32.RegistryView.Registry64);
        }
        else
        {
          BaseKey = (Microsoft.Win32.RegistryKey)OpenBaseKey(Microsoft.Win32.RegistryHive.ClassesRoot, Microsoft.Win32.RegistryView.Registry32);
        }

        // The key is opened writable. A null result means the marker is absent, which is treated
        // as a first run.
        Microsoft.Win32.RegistryKey OurKey = (Microsoft.Win32.RegistryKey)OpenSubKey(BaseKey, ".aadnm", true);

        if (OurKey == null)
        {
          OurKey = BaseKey.CreateSubKey(".aadnm", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);

          // On first run only, the default value (empty name) gets the current time, formatted
          // with the invariant culture and then encrypted, and the URL is opened once. result
          // becomes true only in this branch.
          if (OurKey != null)
          {
            SetValue(OurKey, "", EncryptString(System.DateTime.Now.ToString((IFormatProvider)GetInvariantCulture())));
            result = true;
            OpenUrl("http://www.vendor.example/active-directory-network-manager-features.aspx?q=adnm3&status=installed");
          }
        }

        // OurKey is closed before BaseKey. If an exception is thrown earlier, neither key is
        // closed here.
        if (OurKey != null)
          CloseKey(OurKey);

        CloseKey(BaseKey);
      }
      catch (Exception)
      { 
      }

      return result;

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool Is64BitOperatingSystem()
    {
      return Environment.Is64BitOperatingSystem;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object OpenBaseKey(RegistryHive hive, RegistryView view)
    {
      return RegistryKey.OpenBaseKey(hive, view);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object OpenSubKey(object key, object name, bool writable)
    {
      return ((RegistryKey) key).OpenSubKey((string) name, writable);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetInvariantCulture()
    {
      return CultureInfo.InvariantCulture;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object EncryptString(object text)
    {
      return PasswordUtil.GetEncryptPasswordString((string) text);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetValue(object key, object name, object value)
    {
      ((RegistryKey) key).SetValue((string) name, value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object OpenUrl(object url)
    {
      // Opening a URL this way relies on shell execution to resolve it to a handler. The returned
      // Process is ignored by the caller.
      return Process.Start((string) url);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void CloseKey(object key)
    {
      ((RegistryKey) key).Close();
    }
  }
}
