/*
 * Fetches the results of the task scheduler query into a table through the general WMI table
 * builder, using the scope held by the connection given at construction. The property dictionary,
 * callbacks, stop flag and message pass straight through.
 */
using System.Management;
using System.Data;
using System.Collections.Generic;
using CommonLib;

namespace SystemManagement
{
    class TaskSchedulerInfo
    {
        private MachineConnection connection;
        public TaskSchedulerInfo(MachineConnection conn)
        {
            this.connection = conn;
        }

        public DataTable GetTaskSchedulers(Dictionary<string, string> propList, ProgressDelegate progress, AddRecordDelegate update, ref bool stopped, out string message)
        {
            return Win32_General.GetAllObjTable(ConstString.taskschedulerQuery, connection.connectionScope, propList, progress, update, ref stopped, out message);
        }
    }
}
