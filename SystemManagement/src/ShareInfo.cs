using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using CommonLib;
using System.Runtime.CompilerServices;
namespace SystemManagement
{
    /// <summary>
    /// Lists shared folders and creates new shares through the management interface.
    /// </summary>
    public class ShareInfo
    {
        MachineConnection connection;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShareInfo(MachineConnection conn)
        {
            connection = conn;
        }
        // class methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetShareProfiles(Dictionary<string, string> propList, ProgressDelegate progress, AddRecordDelegate update, ref bool stopped, out string message)
        {
            // Fills a table row by row; stopped can end the scan early and message carries the
            // outcome text.
            return Win32_General.GetAllObjTable(ConstString.shareQuery, connection.connectionScope, propList, progress, update, ref stopped, out message);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CreateShare(string access, string description, int maxAllowed, string name, string password, string path, int type)
        {
            ManagementBaseObject inParams = null;
            ManagementBaseObject outParams = null;
            string status = string.Empty;
            // wmi remarks: Scope is set to "\root\cimv2" 
            // but for convinience creating management object using the scope method with out path
            try
            {                
                // This class is bound to connection.connectionScope, so the share is created on
                // the machine the connection points to.
                ManagementClass classInstance = new ManagementClass(connection.connectionScope, new ManagementPath("Win32_Share"), null);
                inParams = classInstance.GetMethodParameters("Create");
                // Argument names must match the Create method's parameter names exactly or setting
                // them throws.
                inParams["Access"] = access;
                inParams["Description"] = description;
                inParams["MaximumAllowed"] = maxAllowed;
                inParams["Name"] = name;
                inParams["Password"] = password;
                inParams["Path"] = path;
                inParams["Type"] = type;

                // invoke the method on the ManagementClass object
                outParams = classInstance.InvokeMethod("Create", inParams, null);

                // checking for success
                status = outParams["ReturnValue"].ToString();
            }
            catch (Exception e)
            {
                // status holds either the numeric return code as text or an exception message, so
                // callers must tell the two apart.
                status = e.Message;
            }
            return status;
        }
    }
}
