using System;
using System.Data;
using System.Collections.Generic;
using System.Management;
using CommonLib;
using System.Runtime.CompilerServices;
namespace SystemManagement
{
    /// <summary>
    /// Reads, lists, starts and stops processes on the machine behind the given connection.
    /// </summary>
    public class ProcessInfo
    {
        MachineConnection connection;
        // instance initialization
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProcessInfo(MachineConnection conn)
        {
            connection = conn;
        }
        // class methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, string> ProcessProperties(string processName, Dictionary<string, string> propList)
        {
            // processName goes into the query text unescaped, unlike in KillProcess.
            string queryStr = string.Format(ConstString.procPropQuery, "*", processName);
            // Returns the properties named in propList for the process matched by the query.
            return Win32_General.GetAllProperties(queryStr, connection.connectionScope, propList);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable RunningProcesses(Dictionary<string, string> defPropList, ProgressDelegate progress, AddRecordDelegate update, ref bool stopped, out string message)
        {
            // Fills a table row by row; stopped can end the scan early and message carries the
            // outcome text.
            return Win32_General.GetAllObjTable(ConstString.procQuery, connection.connectionScope, defPropList, progress, update, ref stopped, out message);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string StartProcess(string processPath)
        {
            // Declared outside the try so the catch path still returns status with these unset.
            ManagementClass classInstance = null;
            ManagementBaseObject outParams = null;
            string status = string.Empty;

            // using wmi class method to start a process
            try
            {
                ObjectGetOptions optns = new ObjectGetOptions();
                ManagementPath mngPath = new ManagementPath("Win32_Process");

                // create management class object on the processpath
                classInstance = new ManagementClass(connection.connectionScope, mngPath, optns);
                // Create is a static method of the class, so it is invoked on the class rather
                // than on an instance.
                ManagementBaseObject inParams = classInstance.GetMethodParameters("Create");

                // execute process thru mgmt obj instance method invocation
                inParams["CommandLine"] = processPath;
                outParams = classInstance.InvokeMethod("Create", inParams, null);

                // A non-zero return code of Create is reported as its text.
                string exitCode = outParams["ReturnValue"].ToString();
                status = exitCode == "0" ? string.Format("Process '{0}' started successfully",processPath) : TranslateProcessStartExitCode(exitCode);
            }
            catch (Exception e)
            {
                // Any failure, from connecting to invoking, comes back as text instead of being
                // thrown.
                status = e.Message;
            }
            return status;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string KillProcess(string processName)
        {
            string status;
            SelectQuery selQuery = null;
            ManagementObjectSearcher procSearcher = null;

            status = string.Empty;
            // The name is escaped so a quote or backslash in it cannot end the WQL string early.
            selQuery = new SelectQuery(string.Concat("SELECT * FROM Win32_Process Where ( Name='", EscapeWqlValue(processName), "')"));

            procSearcher = new ManagementObjectSearcher(connection.connectionScope, selQuery);

            using (ManagementObjectCollection.ManagementObjectEnumerator processEnum = procSearcher.Get().GetEnumerator())
            {
                // Every process with this name is terminated, not just the first.
                while (processEnum.MoveNext())
                {
                    ManagementObject process = (ManagementObject)processEnum.Current;
                    try
                    {
                        // invoke ProcessInstance Terminate method
                        process.InvokeMethod("Terminate", null);
                        // Overwritten per process, so only the last match's outcome is returned;
                        // with no match the result stays empty.
                        status = string.Format("Process '{0}' stopped successfully", processName);
                    }
                    catch (Exception e)
                    {
                        status = e.Message.ToString();
                    }
                }
            }
            return status;
        }

        #region Utility
        /// <summary>
        /// Maps a Create return code to text, for example "2" gives "Access(Denied)"; unlisted
        /// codes give an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string TranslateProcessStartExitCode(string exitCode)
        {
            string description;

            // Throws on text that is not a whole number.
            switch (Convert.ToInt32(exitCode))
            {
                case 0:
                    description = "Successful(Completion)";
                    break;
                case 2:
                    description = "Access(Denied)";
                    break;
                case 3:
                    description = "Insufficient(priviledge)";
                    break;
                case 8:
                    description = "Uknown(Failure)";
                    break;
                case 9:
                    description = "Path(Not Found)";
                    break;
                case 21:
                    description = "Invalid(Parameter)";
                    break;
                default:
                    description = string.Empty;
                    break;
            }
            return description;
        }

        /// <summary>
        /// Null and empty input are returned as they are.
        /// </summary>
        static string EscapeWqlValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            // Backslashes are doubled first so the backslashes added before quotes are not doubled
            // again.
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        #endregion
    }
}
