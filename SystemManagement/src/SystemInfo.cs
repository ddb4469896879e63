using System.Collections.Generic;
using System.Data;
using CommonLib;

namespace SystemManagement
{
    /// <summary>
    /// One row of operating system, computer and processor details of the machine behind the connection.
    /// </summary>
    public class SystemInfo
    {
        private MachineConnection connection;

        public SystemInfo(MachineConnection conn)
        {
            connection = conn;
        }

        public DataTable GetSystemDetails()
        {
            Dictionary<string, List<string>> queries = new Dictionary<string, List<string>>();
            queries[ConstString.osQuery] = ConstString.osPropList;
            queries[ConstString.comsysQuery] = ConstString.comSysPropList;
            queries[ConstString.processorQuery] = ConstString.processorPropList;
            return Win32_General.GetAllObjTable(queries, connection.connectionScope);
        }
    }
}
