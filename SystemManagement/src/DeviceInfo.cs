using System.Collections.Generic;
using System.Data;
using System.Management;
using CommonLib;
using System.Runtime.CompilerServices;
namespace SystemManagement
{
    /// <summary>
    /// Lists devices on the machine reached through connection as a table.
    /// </summary>
    public class DeviceInfo
    {
        MachineConnection connection;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceInfo(MachineConnection conn)
        {
            connection = conn;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetDeviceProfiles(Dictionary<string, string> propList, ProgressDelegate progress, AddRecordDelegate update, ref bool stopped, out string message)
        {
            return Win32_General.GetAllObjTable(ConstString.deviceQuery, connection.connectionScope, propList, progress, update, ref stopped, out message);
        }
    }
}
