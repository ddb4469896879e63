/*
 * Reads the operating system's caption through a WMI query and maps substrings of it to an OSName
 * value, falling back to Unknown when nothing matches.
 */
using System.Management;
using System.Runtime.CompilerServices;

namespace GeneralLib.OSUtil
{
    internal class OSUtil
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static OSName GetOSType()
        {
            // Starts as Unknown, which is returned whenever no checked substring appears in the
            // caption.
            OSName osName = OSName.Unknown;
            string caption = string.Empty;
            foreach (ManagementObject os in new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem").Get())
            {
                // Only the first result is read; with no results caption stays empty and Unknown is
                // returned.
                caption = os["Caption"].ToString();
                break;
            }
            // Contains is an ordinal, case-sensitive match, so a caption with "windows 7" in lower
            // case would not match.
            if (caption.Contains("Windows 7"))
            {
                osName = OSName.Windows7;
            }
            else if (caption.Contains("Windows 8"))
            {
                osName = OSName.Windows8;
            }
            else if (caption.Contains("Windows XP"))
            {
                osName = OSName.WindowsXp;
            }
            // These checks are separate ifs rather than else-if branches, so a later match
            // overwrites an earlier one; a caption containing both "Windows 7" and "Vista" ends as
            // Vista.
            if (caption.Contains("Windows Server 2008"))
            {
                osName = OSName.Server2008;
            }
            if (caption.Contains("Windows Server 2003"))
            {
                osName = OSName.Server2003;
            }
            if (caption.Contains("Vista"))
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
