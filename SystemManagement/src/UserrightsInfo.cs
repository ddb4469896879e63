using System.Data;
using System.Collections.Generic;
using System.Management;
using CommonLib;
using System.Runtime.CompilerServices;
namespace SystemManagement
{
    /// <summary>
    /// Lists user rights on the machine behind the given connection as a table.
    /// </summary>
    public class UserrightsInfo
    {
        MachineConnection connection;

        // instance initialization
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserrightsInfo(MachineConnection conn)
        {
            connection = conn;
        }
        // class method
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetUserRightsDetails(Dictionary<string, string> defPropList, ProgressDelegate progress, AddRecordDelegate update, ref bool stopped, out string message)
        {
            // Fills a table row by row; stopped can end the scan early and message carries the
            // outcome text.
            return Win32_General.GetAllObjTable(ConstString.userrightsQuery, connection.connectionScope, defPropList, progress, update, ref stopped, out message);
        }
    }
}
