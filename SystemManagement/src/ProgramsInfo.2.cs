/*
 * Reads the uninstall entries under the local-machine registry hive of a named computer and turns
 * them into a DataTable, with one row per entry that has a display name. The caller's dictionary
 * sets both the shape and the content of the table: its values become the column captions, and its
 * keys are the registry value names read for each row, in the same pairing order. Progress text, a
 * per-row update callback and a by-reference stop flag let a caller follow and interrupt the scan.
 * Any failure outside a single entry ends up in the out message, and the rows gathered so far are
 * still returned.
 */
namespace SystemManagement
{
    using CommonLib;
    using GeneralLib.ImpersonateUtil;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class ProgramsInfo
    {
        private MachineConnection connection;

        public ProgramsInfo(MachineConnection conn)
        {
            this.connection = conn;
        }

        /// <summary>
        /// stopped is passed by reference, so each pass reads the caller's own variable. A change
        /// made during the run, even from inside a callback, therefore stops the scan at the next
        /// subkey. If the hive cannot be opened, the table still has its columns but no rows.
        /// </summary>
        public DataTable GetInstalledProgramsList(Dictionary<string, string> defPropList, string machineName, string username, string password, string domain, ProgressDelegate progress, AddRecordDelegate update, ref bool stopped, out string message)
        {
            List<object> rowItems;
            message = string.Empty;
            string name = @"SOFTWARE\Microsoft\Windows\CurrentVersion\UnInstall";
            DataTable table = new DataTable("Data_Req_Query");
            foreach (string column in defPropList.Values)
            {
                table.Columns.Add(column);
            }
            try
            {
                RegistryKey baseKey;
                try
                {
                    // An access refusal under the current identity triggers one retry as the
                    // supplied user, inside an impersonation scope that covers only this open; any
                    // other failure goes straight to the outer catch.
                    baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName);
                }
                catch (UnauthorizedAccessException)
                {
                    using (new Impersonate(username, domain, password))
                    {
                        baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName);
                    }
                }
                RegistryKey uninstallKey = baseKey.OpenSubKey(name);
                if (progress != null)
                {
                    progress(string.Format("{0} records available", uninstallKey.GetSubKeyNames().Length));
                }
                int count = 0;
                string[] subKeyNames = uninstallKey.GetSubKeyNames();
                foreach (string subKeyName in subKeyNames)
                {
                    if (progress != null)
                    {
                        // count rises only for entries that produce a row, because skipped entries
                        // continue past the increment: with 40 subkeys of which 5 lack a display
                        // name, it ends at 35 while the total shown stays 40.
                        progress(string.Format("Loading {0} of {1} records.", count, subKeyNames.Length));
                    }
                    if (stopped)
                    {
                        if (progress != null)
                        {
                            progress(string.Format("Loaded {0} of {1} records. Interrupted", count, subKeyNames.Length));
                        }
                        message = string.Format("Loaded {0} of {1} records. Interrupted", count, subKeyNames.Length);
                        break;
                    }
                    RegistryKey programKey = uninstallKey.OpenSubKey(subKeyName);
                    try
                    {
                        if (string.IsNullOrEmpty(Convert.ToString(programKey.GetValue("DisplayName"))))
                        {
                            programKey.Dispose();
                            continue;
                        }
                        rowItems = new List<object>();
                        foreach (string prop in defPropList.Keys)
                        {
                            if (prop.Equals("InstallDate"))
                            {
                                // A non-string value such as a number is converted to its
                                // text form rather than cast.
                                string installDate = Convert.ToString(programKey.GetValue(prop)) ?? string.Empty;
                                DateTime parsedDate;
                                if (string.IsNullOrEmpty(installDate))
                                {
                                    rowItems.Add(string.Empty);
                                }
                                else if (DateTime.TryParseExact(installDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsedDate))
                                {
                                    // Exact yyyyMMdd text is shown as the current culture's short
                                    // date; any other text is shown as it is.
                                    rowItems.Add(parsedDate.ToShortDateString());
                                }
                                else
                                {
                                    rowItems.Add(installDate);
                                }
                            }
                            else
                            {
                                // A missing value reads as null and becomes an empty cell; values
                                // of other types are stored as their ToString text.
                                rowItems.Add((programKey.GetValue(prop) ?? string.Empty).ToString());
                            }
                        }
                        // Cells follow key order and the columns were made in value order; a
                        // dictionary enumerates both in the same pair order, so each cell sits
                        // under its own caption.
                        table.Rows.Add(rowItems.ToArray());
                        if (update != null)
                        {
                            update(rowItems, subKeyNames.Length);
                        }
                    }
                    finally
                    {
                        if (programKey != null)
                        {
                            programKey.Dispose();
                        }
                    }
                    count++;
                }
                // This line is also reached after a break, so on interruption the final message
                // gives the row count in place of the interruption text.
                message = string.Format("{0} Records avaialble.", table.Rows.Count);
                baseKey.Dispose();
                uninstallKey.Dispose();
            }
            catch (Exception exception)
            {
                message = exception.Message;
            }
            return table;
        }
    }
}
