/*
 * Runs queries against a stored machine connection's scope through Win32_General: one returns a
 * named service's properties, and the other builds a table of environment variables.
 */
using System.Collections.Generic;
using System.Data;
using System.Management;
using CommonLib;

namespace SystemManagement
{
    public class EnvironmentInfo
    {
        private MachineConnection connection;

        public EnvironmentInfo(MachineConnection conn)
        {
            connection = conn;
        }

        public Dictionary<string, string> ServiceProperties(string serviceName, Dictionary<string, string> propList)
        {
            // The query template gets "*" as its first argument and the service name as its
            // second.
            string query = string.Format(ConstString.svcPropQuery, "*", serviceName);
            return Win32_General.GetAllProperties(query, connection.connectionScope, propList);
        }

        public DataTable GetAllEnvironmentVariableDetails(Dictionary<string, string> defPropList,
            ProgressDelegate progress, AddRecordDelegate update,
            ref bool stopped, out string message)
        {

            // stopped is passed by ref, so the callee works on the caller's own flag variable
            // rather than on a copy.
            return Win32_General.GetAllObjTable(ConstString.envQuery, connection.connectionScope, defPropList,
                                                progress, update, ref stopped, out message);
        }
    }
}
