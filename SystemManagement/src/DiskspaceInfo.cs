using System.Collections.Generic;
using System.Data;
using CommonLib;

namespace SystemManagement
{
    /// <summary>
    /// Lists the logical disks that have a file system, with their size and free space.
    /// </summary>
    public class DiskspaceInfo
    {
        private MachineConnection connection;

        public DiskspaceInfo(MachineConnection conn)
        {
            connection = conn;
        }

        public DataTable GetDiskspaceDetails(Dictionary<string, string> defPropList, ProgressDelegate progress, AddRecordDelegate update, ref bool stopped, out string message)
        {
            return Win32_General.GetAllObjTable(ConstString.diskspaceQuery, connection.connectionScope, defPropList, progress, update, ref stopped, out message);
        }
    }
}
