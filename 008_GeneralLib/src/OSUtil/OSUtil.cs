using System.Management;
using System.Runtime.CompilerServices;

namespace GeneralLib.OSUtil
{
    internal class OSUtil
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static OSName GetOSType()
        {
            OSName osName = OSName.Unknown;
            string str = string.Empty;
            foreach (ManagementObject obj2 in new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem").Get())
            {
                // Only the first result is read; with no results str stays empty and Unknown is
                // returned.
                str = obj2["Caption"].ToString();
                break;
            }
            if (str.Contains("Windows 7"))
            {
                osName = OSName.Windows7;
            }
            else if (str.Contains("Windows 8"))
            {
                // "Windows 8.1" also matches here.
                osName = OSName.Windows8;
            }
            else if (str.Contains("Windows XP"))
            {
                osName = OSName.WindowsXp;
            }
            // Not chained to the checks above, so a later match overrides an earlier one; any
            // caption containing "Vista" ends as Vista.
            if (str.Contains("Windows Server 2008"))
            {
                osName = OSName.Server2008;
            }
            if (str.Contains("Windows Server 2003"))
            {
                osName = OSName.Server2003;
            }
            if (str.Contains("Vista"))
            {
                osName = OSName.Vista;
            }
            return osName;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public OSUtil()
        {
        }
    }
}
