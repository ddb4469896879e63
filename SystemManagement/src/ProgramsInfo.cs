/*
 * Builds a table of the programs registered for uninstall on a given machine by walking the
 * subkeys of the uninstall path in its local-machine registry hive. Each subkey with a display
 * name becomes one row, whose cells are the values named by the keys of the supplied dictionary,
 * under columns captioned by its values. The caller sees progress through text messages and each
 * new row through a callback, and can halt the walk through a flag passed by reference. Errors are
 * reported only through the out message.
 */
using System;
using System.Collections.Generic;
using CommonLib;
using System.Data;
using Microsoft.Win32;
using GeneralLib.ImpersonateUtil;
using GeneralLib.ImpersonateUtil;

namespace SystemManagement
{
    public class ProgramsInfo
    {

        private MachineConnection connection;
        public ProgramsInfo(MachineConnection conn)
        {
            this.connection = conn;
        }

        /// <summary>
        /// stopped is read from the caller's variable on every pass, so a change made while the
        /// method runs, even inside a callback, halts it before the next subkey.
        /// </summary>
        public DataTable GetInstalledProgramsList(Dictionary<string, string> defPropList, string machineName, string username, string password, string domain, CommonLib.ProgressDelegate progress, AddRecordDelegate update, ref bool stopped, out string message)
        {
            message = string.Empty;
            string strRegPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\UnInstall";
            DataTable table = new DataTable("Data_Req_Query");

            foreach (string prop in defPropList.Values)
            {
                table.Columns.Add(prop);
            }

            try
            {
                RegistryKey baseKey;
                try
                {
                    // An access refusal under the current identity leads to one retry as the
                    // supplied user. Any other exception skips to the outer catch, which leaves a
                    // table with columns but no rows.
                    baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName);
                }
                catch (UnauthorizedAccessException)
                {
                    using (ImpersonateUserRights impersonate = new ImpersonateUserRights(username, domain, password))
                    {
                        baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName);
                    }
                }
                RegistryKey uninstallKey = baseKey.OpenSubKey(strRegPath);
                if (progress != null)
                    progress("" + uninstallKey.GetSubKeyNames().Length + " records available");

                int count = 0;
                string[] subKeys = uninstallKey.GetSubKeyNames();

                foreach (string subKey in subKeys)
                {
                    if (progress != null)
                        progress("Loading " + count + " of " + subKeys.Length + " records.");
                    if (stopped)
                    {
                        if (progress != null)
                            progress("Loaded " + count + " of " + subKeys.Length + " records. Interrupted");
                        message = "Loaded " + count + " of " + subKeys.Length + " records. Interrupted";
                        break;
                    }

                    RegistryKey programKey = uninstallKey.OpenSubKey(subKey);
                    try
                    {
                        if (string.IsNullOrEmpty(Convert.ToString(programKey.GetValue("DisplayName"))))
                        {
                            //Means its a Null entry
                            programKey.Dispose();
                            continue;
                        }

                        List<object> rowItems = new List<object>();

                        foreach (string prop in defPropList.Keys)
                        {
                            // Exact yyyyMMdd text becomes a short date in the current culture;
                            // empty text stays empty, and any other text is kept as read.
                            if (prop.Equals("InstallDate"))
                            {
                                // A non-string value such as a number is converted to its text form
                                // rather than cast.
                                string instDate = Convert.ToString(programKey.GetValue(prop)) ?? string.Empty;
                                DateTime parsedDate;
                                if (string.IsNullOrEmpty(instDate))
                                    rowItems.Add(string.Empty);
                                else if (DateTime.TryParseExact(instDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsedDate))
                                    rowItems.Add(parsedDate.ToShortDateString());
                                else
                                    rowItems.Add(instDate);
                            }
                            else
                                rowItems.Add((programKey.GetValue(prop) ?? string.Empty).ToString());
                        }

                        // Cells follow key order and the columns follow value order; a dictionary
                        // enumerates both in the same pair order, so each value lands under its
                        // own caption.
                        table.Rows.Add(rowItems.ToArray());

                        if (update != null)
                            update(rowItems, subKeys.Length);
                    }
                    finally
                    {
                        if (programKey != null)
                            programKey.Dispose();
                    }
                    count++;
                }

                // This line is also reached after an interruption, where it replaces the
                // interruption message with the row count.
                message = "" + table.Rows.Count + " Records avaialble.";

                baseKey.Dispose();
                uninstallKey.Dispose();
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return table;
        }
    }
}
