using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using CommonLib;

namespace SystemManagement
{
    /// <summary>
    /// Lists the interactive and remote logon sessions of a machine, one row per session and logged-on account.
    /// </summary>
    public class SessionsInfo
    {
        private MachineConnection connection;

        public SessionsInfo(MachineConnection conn)
        {
            connection = conn;
        }

        /// <summary>
        /// Each key of defPropList is read from the account (Name, Domain, ...) or else from the session
        /// (LogonId, LogonType, StartTime, ...); its value is the column caption.
        /// </summary>
        public DataTable GetSessionDetails(Dictionary<string, string> defPropList, string machineName, ProgressDelegate progress, AddRecordDelegate update, ref bool stopped, out string message)
        {
            message = string.Empty;
            DataTable table = new DataTable("Data_Req_Query");
            foreach (string column in defPropList.Values)
            {
                table.Columns.Add(column);
            }
            try
            {
                ManagementObjectCollection sessions = new ManagementObjectSearcher(connection.connectionScope, new SelectQuery(ConstString.sessionQuery)).Get();
                if (progress != null)
                    progress(string.Format("{0} sessions on {1}", sessions.Count, machineName));
                foreach (ManagementObject session in sessions)
                {
                    if (stopped)
                    {
                        message = string.Format("Loaded {0} records of {1} sessions. Interrupted", table.Rows.Count, sessions.Count);
                        break;
                    }
                    // sessionDependent holds the braces of an object path, so its {0} is replaced rather than formatted.
                    string usersQuery = ConstString.sessionDependent.Replace("{0}", session["LogonId"].ToString());
                    foreach (ManagementObject user in new ManagementObjectSearcher(connection.connectionScope, new ObjectQuery(usersQuery)).Get())
                    {
                        List<object> data = new List<object>();
                        foreach (string prop in defPropList.Keys)
                        {
                            try
                            {
                                object value;
                                try { value = user[prop]; }
                                catch (ManagementException) { value = session[prop]; }
                                data.Add(prop.Equals("StartTime") ? (object)Win32_General.ParseWMIToDateTime(value.ToString()) : value.ToString());
                            }
                            catch (Exception) { data.Add(string.Empty); }
                        }
                        if (update != null)
                            update(data, sessions.Count);
                        table.Rows.Add(data.ToArray());
                    }
                }
                message = stopped ? message : string.Format("{0} Records avaialble.", table.Rows.Count);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                if (progress != null)
                    progress("Error : " + ex.Message + ".");
            }
            return table;
        }
    }
}
