/*
 * Manages Windows services on one machine through WMI. It reads one service's properties together
 * with the services it depends on and the services that depend on it, fills a DataTable with every
 * service, and runs start, stop, pause, resume, start-mode and credential changes. It can also
 * check whether a service is installed and read its state. Only the first two jobs use the stored
 * connection; every other method takes its scope and a query template from the caller. The action
 * methods fill {0} of that template with the service name, call the WMI method on each match, and
 * return the last result as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Data;
using CommonLib;
using GeneralLib.Install;
using System.Runtime.CompilerServices;

namespace SystemManagement
{
    public class ServiceInfo
    {
        /// <summary>
        /// Set only in the constructor and never checked for null. A null connection passes
        /// construction and fails with a NullReferenceException on the first call to
        /// ServiceProperties or GetAllServicesDetails.
        /// </summary>
        private MachineConnection connection;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceInfo(MachineConnection conn)
        {
            connection = conn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, string> ServiceProperties(string serviceName,Dictionary<string,string> propList)
        {
            // "*" fills {0} of the template and the service name fills {1}, so the template must
            // place the name at index 1.
            string queryStr = string.Format(ConstString.svcPropQuery, "*", serviceName);
            Dictionary<string, string> properties =  Win32_General.GetAllProperties(queryStr, connection.connectionScope,propList);
            // Both lists are joined with commas and overwrite any "dependent" or "antecedent" key
            // that the property read returned. Two dependents "A" and "B" give "A,B", and none
            // gives an empty string.
            properties["dependent"] = string.Join(",", GetServiceDependents(serviceName, connection.connectionScope).ToArray());
            properties["antecedent"] = string.Join(",", GetServiceAntecedent(serviceName, connection.connectionScope).ToArray());
            return properties;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetAllServicesDetails(Dictionary<string,string> defPropList,ProgressDelegate progress,AddRecordDelegate update, ref bool stopped, out string message)
        {
            // stopped is passed by reference, so the callee reads and writes the caller's own
            // variable rather than a copy. message is out, so the callee must assign it on every
            // normal return.
            return Win32_General.GetAllObjTable(ConstString.svcQuery, connection.connectionScope,defPropList,progress,update, ref stopped, out message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetServiceDependents(string serviceName,ManagementScope connectionScope)
        {
            // The braces are passed as format arguments {1} and {2}. This lets the template place
            // literal braces around the service name without escaping them as {{ and }}.
            return Win32_General.GetPropertyValuesList(string.Format(ConstString.svcDependent, serviceName,"{","}"), connectionScope, "Name");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetServiceAntecedent(string serviceName, ManagementScope connectionScope)
        {
            return Win32_General.GetPropertyValuesList(string.Format(ConstString.svcAntecedent, serviceName, "{", "}"), connectionScope, "Name");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string StartService(String svcName, ManagementScope connectionScope, string query)
        {
            String status = string.Empty;
            // svcName is inserted as is, so a quote inside the name becomes part of the query
            // text.
            string queryString = string.Format(query, svcName);
            SelectQuery objQuery = new SelectQuery(queryString);
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(connectionScope, objQuery);
            try
            {
                // With no match the loop never runs and an empty string is returned. With several
                // matches each one is started and only the last return code is kept.
                foreach (ManagementObject service in objSearcher.Get())
                {
                    //Invoke the service

                    try
                    {
                        ManagementBaseObject resultValue = service.InvokeMethod("StartService", null, null);
                        // ReturnValue is the numeric code from the WMI method, where 0 means
                        // success. It is returned as text, not mapped to a message.
                        status = resultValue["ReturnValue"].ToString();
                    }
                    catch (Exception e)
                    {
                        // A failure whose message is "not found", ignoring case and surrounding
                        // spaces, or that passes the hash check, is reported as text. Any other
                        // failure propagates, and the finally block still disposes the searcher.
                        if (e.Message.ToLower().Trim() == "not found" || e.GetHashCode() == 41149443)
                            status = "Service Not Found";
                        else
                            throw e;
                    }
                }
            }
            finally { objSearcher.Dispose(); }
            return status;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string StopService(String svcName, ManagementScope connectionScope, string query)
        {
            String status = string.Empty;
            string queryString = string.Format(query, svcName);
            SelectQuery objQuery = new SelectQuery(queryString);
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(connectionScope, objQuery);
            try
            {
                // Works the same way as StartService: every match is stopped, and only the last
                // return code or the not-found text is returned.
                foreach (ManagementObject service in objSearcher.Get())
                {
                    //Invoke the service
                    try
                    {
                        ManagementBaseObject resultValue = service.InvokeMethod("StopService", null, null);
                        status = resultValue["ReturnValue"].ToString();
                    }
                    catch (Exception e)
                    {
                        if (e.Message.ToLower().Trim() == "not found" || e.GetHashCode() == 41149443)
                            status = "Service Not Found";
                        else
                            throw e;
                    }
                }
            }
            finally { objSearcher.Dispose(); }
            return status;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ResumeService(String svcName, ManagementScope connectionScope, string query)
        {
            String status = string.Empty;
            string queryString = string.Format(query, svcName);
            SelectQuery objQuery = new SelectQuery(queryString);
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(connectionScope, objQuery);
            try
            {
                foreach (ManagementObject service in objSearcher.Get())
                {
                    //Invoke the service
                    try
                    {
                        // Same pattern as StartService, using the ResumeService method.
                        ManagementBaseObject resultValue = service.InvokeMethod("ResumeService", null, null);
                        status = resultValue["ReturnValue"].ToString();
                    }
                    catch (Exception e)
                    {
                        if (e.Message.ToLower().Trim() == "not found" || e.GetHashCode() == 41149443)
                            status = "Service Not Found";
                        else
                            throw e;
                    }
                }
            }
            finally { objSearcher.Dispose(); }
            return status;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string PauseService(String svcName, ManagementScope connectionScope, string query)
        {
            String status = string.Empty;
            string queryString = string.Format(query, svcName);
            SelectQuery objQuery = new SelectQuery(queryString);
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(connectionScope, objQuery);
            try
            {
                foreach (ManagementObject service in objSearcher.Get())
                {
                    //Invoke the service
                    try
                    {
                        // Same pattern as StartService, using the PauseService method.
                        ManagementBaseObject resultValue = service.InvokeMethod("PauseService", null, null);
                        status = resultValue["ReturnValue"].ToString();
                    }
                    catch (Exception e)
                    {
                        if (e.Message.ToLower().Trim() == "not found" || e.GetHashCode() == 41149443)
                            status = "Service Not Found";
                        else
                            throw e;
                    }
                }
            }
            finally { objSearcher.Dispose(); }
            return status;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ChangeStartMode(String svcName, ManagementScope connectionScope, StartMode startMode, string query)
        {
            string status = string.Empty;
            string queryString = string.Format(query, svcName);
            SelectQuery objQuery = new SelectQuery(queryString);
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(connectionScope, objQuery);
            try
            {
                foreach (ManagementObject service in objSearcher.Get())
                {
                    //Invoke the service
                    ManagementBaseObject inParams = service.GetMethodParameters("ChangeStartMode");
                    // The enum member's name is sent as text, so the names in StartMode must be
                    // values that ChangeStartMode accepts.
                    inParams["StartMode"] = startMode.ToString();
                    // Unlike the other actions, this method has no not-found case, so any failure,
                    // including a missing service, propagates to the caller.
                    try
                    {
                        ManagementBaseObject resultValue = service.InvokeMethod("ChangeStartMode", inParams, null);
                        status = resultValue["ReturnValue"].ToString();
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
            }
            finally { objSearcher.Dispose(); }
            return status;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ChangeServiceCredentials(String svcName, string userName, string password, ManagementScope connectionScope, string query)
        {
            String status = string.Empty;
            string queryString = string.Format(query, svcName);
            SelectQuery objQuery = new SelectQuery(queryString);
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(connectionScope, objQuery);
            try
            {
                foreach (ManagementObject service in objSearcher.Get())
                {
                    //Invoke the service
                    try
                    {
                        // Change takes eleven positional arguments. The user name and password
                        // fill the seventh and eighth, the account name and its password. The null
                        // entries leave the other service settings unchanged.
                        status = Convert.ToString(service.InvokeMethod("Change", new object[] { null, null, null, null, null, null, userName, password, null, null, null }));
                    }
                    catch (Exception e)
                    {
                        if (e.Message.ToLower().Trim() == "not found" || e.GetHashCode() == 41149443)
                            status = "Service Not Found";
                        else
                            throw e;
                    }
                }
            }
            finally { objSearcher.Dispose(); }
            // Change's own return code is returned as text, as in the other actions; an empty
            // string means no service matched. "Service Not Found" is returned only when the
            // not-found failure is caught.
            return status;
        }

        /// <summary>
        /// The method is static, so it needs no connection and uses only the scope passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsServiceInstalled(String svcName, ManagementScope connectionScope, string query)
        {
            bool installed = false;
            string queryString = string.Format(query, svcName);
            SelectQuery objQuery = new SelectQuery(queryString);
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(connectionScope, objQuery);
            try
            {
                // With no match the loop never runs and the result stays false, so "no match" and
                // "not installed" cannot be told apart.
                foreach (ManagementObject service in objSearcher.Get())
                {
                    try
                    {
                        // A match counts as installed if InterrogateService does not throw; its
                        // return code is ignored. With several matches, a later not-found failure
                        // resets the result to false.
                        service.InvokeMethod("InterrogateService", null, null);
                        installed = true;
                    }
                    catch (Exception e)
                    {
                        if (e.Message.ToLower().Trim() == "not found" || e.GetHashCode() == 41149443)
                        {
                            installed = false;
                        }
                        else
                            throw e;
                    }
                }
            }
            finally { objSearcher.Dispose(); }
            return installed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ServiceState GetServiceState(String svcName, ManagementScope connectionScope, string query)
        {
            // With no match, or with state text that none of the cases handles, the result stays
            // Stopped, so those cases look the same as a stopped service.
            ServiceState state = ServiceState.Stopped;
            string stateText = string.Empty;
            string queryString = string.Format(query, svcName);
            SelectQuery objQuery = new SelectQuery(queryString);
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(connectionScope, objQuery);
            try
            {
                foreach (ManagementObject service in objSearcher.Get())
                {
                    try
                    {
                        // A null State value makes ToString throw a NullReferenceException, which
                        // is passed on. Surrounding spaces are removed before matching, and
                        // matching is case-sensitive.
                        stateText = service.Properties["State"].Value.ToString().Trim();
                        switch (stateText)
                        {
                            case "Running": state = ServiceState.Running; break;
                            case "Stopped": state = ServiceState.Stopped; break;
                            case "Paused": state = ServiceState.Paused; break;
                            // For example, "Start Pending" maps to StartPending. If the query
                            // matches several services, the last one read sets the result.
                            case "Start Pending": state = ServiceState.StartPending; break;
                            case "Stop Pending": state = ServiceState.StopPending; break;
                            case "Continue Pending": state = ServiceState.ContinuePending; break;
                            case "Pause Pending": state = ServiceState.PausePending; break;
                        }
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
            }
            finally { objSearcher.Dispose(); }
            return state;
        }
    }
}
