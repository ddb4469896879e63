/*
 * Stores, reads and removes string name/value pairs under a per-product, per-type key in the local
 * machine registry. Each method opens the LocalMachine hive itself, in the 64-bit view on a 64-bit
 * OS and the 32-bit view otherwise, and builds the path from the fixed vendor segment. Every
 * method catches all exceptions, writes the message to the console and returns whatever result it
 * had reached. Deletion removes the type key first, then tries to remove the product key through a
 * parent key found by GetParent.
 */
using System;
using Microsoft.Win32;
using System.Collections.Generic;
namespace GeneralLib.RegUtil
{
    public class RegUtils
    {
        private static readonly string gardalin = "GardaLin";
        /// <summary>
        /// Writes values only when the key does not exist yet: if it is already there, nothing is
        /// written and false is returned. An exception from SetValue can leave some values written
        /// while the result stays false.
        /// </summary>
        public static bool RegisterApplication(string productName, string type, Dictionary<string, string> regData)
        {
            bool rwv = false;
            try
            {
                RegistryKey rk;
                if (Environment.Is64BitOperatingSystem)
                {
                    rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                }
                else
                {
                    rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                }
                RegistryKey soft;
                // Path is software\GardaLin\productName\type under the local machine hive.
                string regKey = string.Format(@"software\{0}\{1}\{2}", gardalin, productName, type);
                if (rk.OpenSubKey(regKey) == null)
                {
                    soft = rk.CreateSubKey(regKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (soft != null)
                    {
                        foreach (KeyValuePair<string, string> item in regData)
                        {
                            soft.SetValue(item.Key, item.Value);
                        }
                        rwv = true;
                    }
                }
            }
            catch (Exception ex) { Console.Write(ex.Message); }
            return rwv;
        }
        /// <summary>
        /// Returns an empty dictionary when the key is missing. Each value is turned into text with
        /// ToString, and if an exception occurs partway, the entries read so far are still
        /// returned.
        /// </summary>
        public static Dictionary<string, string> GetRegisteredDetails(string productName, string type)
        {
            Dictionary<string, string> details = new Dictionary<string, string>();
            try
            {
                RegistryKey rk;
                if (Environment.Is64BitOperatingSystem)
                {
                    rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                }
                else
                {
                    rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                }
                string regKey = string.Format(@"software\{0}\{1}\{2}", gardalin, productName, type);
                if (rk.OpenSubKey(regKey) != null)
                {
                    RegistryKey rk1 = rk.OpenSubKey(regKey);
                    foreach (string key in rk1.GetValueNames())
                    {
                        details.Add(key, rk1.GetValue(key).ToString());
                    }
                }
            }
            catch (Exception ex) { Console.Write(ex.Message); }
            return details;
        }
        /// <summary>
        /// Removes the type key under the product key, then tries to remove the product key itself.
        /// </summary>
        public static bool DeleteRegisteredDetails(string productName, string type)
        {
            bool retValue = false;
            try
            {
                RegistryKey reg;
                if (Environment.Is64BitOperatingSystem)
                {
                    reg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                }
                else
                {
                    reg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                }
                string regKey = string.Format(@"software\{0}\{1}", gardalin, productName);
                RegistryKey soft;
                if (reg.OpenSubKey(regKey) != null)
                {
                    soft = reg.OpenSubKey(regKey, true);
                    if (soft != null)
                    {
                        // DeleteSubKey throws if the type key is missing, so the result stays
                        // false in that case.
                        soft.DeleteSubKey(type);
                        // The flag is set before the product key is removed, so the method returns
                        // true even if that later step throws. For example, DeleteSubKey throws
                        // when other type keys still sit under the product.
                        retValue = true;
                        RegistryKey pagent = GetParent(soft);
                        pagent.DeleteSubKey(productName);
                    }
                }

            }
            catch (Exception ex) { Console.Write(ex.Message); }
            return retValue;
        }
        private static RegistryKey GetParent(RegistryKey value)
        {
            // Drops the hive name before the first backslash and the last segment, keeping the
            // trailing backslash: "HKEY_LOCAL_MACHINE\software\GardaLin\P" gives
            // "software\GardaLin\".
            int chars = value.Name.IndexOf(@"\");
            int num = value.Name.LastIndexOf(@"\");
            String str = value.Name.Substring(chars + 1, num - chars);
            // The parent is opened writable from Registry.LocalMachine, not from the view chosen
            // by the caller, so that its child can be deleted.
            RegistryKey res = Registry.LocalMachine.OpenSubKey(str, true);
            if (res != null) return res;            
            return null;
        }
    }
}
