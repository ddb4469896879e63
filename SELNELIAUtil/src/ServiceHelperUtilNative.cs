/*
 * Static helpers that read and write Active Directory objects through LDAP, load and save XML
 * settings files, and gather per-machine data over WMI. Most directory methods first call
 * ServiceHelpUtil.GetOptimizedDC to get stored credentials and a domain controller for the managed
 * scope. They then bind a DirectoryEntry by GUID or by DN, with or without a server prefix.
 * GetNetworkMgtData picks a branch by feature, opens a MachineConnection through GetConnection,
 * and passes the column map, callbacks and stop flag to a feature-specific info class.
 * GetConnectedDC keeps the first domain controller that binds for each scope in
 * ObjectPickerUtil.ScopesWithConnectedDC, and CheckScopeStatus judges success only by the message
 * GetConnectedDC leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.ActiveDirectory;
using SELNELIAService;
using CommonLib;
using GeneralLib;
using SystemManagement;

namespace SELNELIAUtil
{
    /// <summary>
    /// Has no fields of its own; the only state shared between calls is the ScopesWithConnectedDC
    /// cache, which GetConnectedDC reads and fills.
    /// </summary>
    public class ServiceHelperUtilNative
    {
        /// <summary>
        /// Gets the names from GUIDs.
        /// </summary>
        /// <param name="guids">The GUIDs.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> GetNamesFromGuids(List<string> guids, string attribute, string managedScope)
        {
            // A name is added only for a GUID that binds and reads; a GUID that throws adds
            // nothing, so the result can be shorter than guids and its positions need not match.
            List<string> names = new List<string>();
            // A null or empty attribute falls back to samaccountname.
            attribute = string.IsNullOrEmpty(attribute) ? "samaccountname" : attribute;
            string dc = string.Empty;
            // Resolved once before the loop, so every GUID is read with the same credentials and
            // domain controller.
            ScopeManagement scopeMgmt = SELNELIAService.ServiceHelpUtil.GetOptimizedDC(managedScope, out dc);

            foreach (string guid in guids)
            {
                string resolvedName = string.Empty;

                try
                {
                    // Binding by GUID needs no DN, so an object that was moved or
                    // renamed still resolves.
                    string strDe = string.Format("LDAP://<GUID={0}>", guid);

                    System.DirectoryServices.DirectoryEntry de;
                    if (scopeMgmt != null)
                    {
                        if (!string.IsNullOrEmpty(dc))
                        {
                            strDe = string.Format("LDAP://{0}/<GUID={1}>", dc, guid);
                        }
                        de = new System.DirectoryServices.DirectoryEntry(strDe, scopeMgmt.Username, scopeMgmt.Password);
                    }
                    else
                    {
                        // With no scope, the entry binds serverless in the calling process's own
                        // security context.
                        de = new System.DirectoryServices.DirectoryEntry(strDe);
                    }

                    // Objects that have no value for the requested attribute fall back to their
                    // name attribute.
                    if (de.Properties.Contains(attribute))
                    {
                        // Only the first value of a multi-valued attribute is kept.
                        resolvedName = de.Properties[attribute][0].ToString();
                    }
                    else
                    {
                        resolvedName = de.Properties["name"][0].ToString();
                    }
                    names.Add(resolvedName);
                }
                catch
                {
                }
            }
            return names;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DateTime GetInstalledDate(out string regLic)
        {
            // Passes straight through to LicenseUtil, which also fills regLic.
            return LicenseUtil.GetInstalledDate(out regLic);
        }

        /// <summary>
        /// Gets the GUID from DN.
        /// </summary>
        /// <param name="dn">The dn.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetGuidFromDN(string dn, string managedScope, bool isCurrentDomain)
        {
            string dc = string.Empty;
            // The scope lookup runs every time, but its controller name is used only when
            // isCurrentDomain is false.
            ScopeManagement scopeMgmt = SELNELIAService.ServiceHelpUtil.GetOptimizedDC(managedScope, out dc);
            string strGuid = string.Empty;

            try
            {
                string strDe = string.Format("LDAP://{0}", dn);
                System.DirectoryServices.DirectoryEntry de;

                if (!isCurrentDomain)
                {
                    strDe = string.Format("LDAP://{0}/{1}", dc, dn);
                }
                if (scopeMgmt != null)
                {
                    de = new System.DirectoryServices.DirectoryEntry(strDe, scopeMgmt.Username, scopeMgmt.Password);
                }
                else
                {
                    de = new System.DirectoryServices.DirectoryEntry(strDe);
                }

                // objectguid is stored as a 16-byte array in the Windows GUID layout, which the
                // Guid(byte[]) constructor reads directly; ToString then gives the hyphenated form
                // that the LDAP <GUID=...> paths in this class take.
                Guid guid = new Guid(de.Properties["objectguid"][0] as byte[]);
                strGuid = guid.ToString();
            }
            catch
            {
            }
            // Any failure, such as a DN that does not exist or an object with no objectguid,
            // leaves the empty string, so callers detect failure by testing for empty.
            return strGuid;
        }

        /// <summary>
        /// Gets the name from IP address.
        /// </summary>
        /// <param name="ipAddress">The ip address.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetNameFromIPAddress(string ipAddress)
        {
            System.Net.IPHostEntry host = new System.Net.IPHostEntry();
            // With an IP address string, GetHostEntry does a reverse lookup and HostName is the
            // name it finds; a failed lookup throws to the caller, since nothing here catches it.
            host = System.Net.Dns.GetHostEntry(ipAddress);
            return host.HostName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ApplyComputerChanges(Dictionary<string, string> changedAttributes, string compName, string managedScope)
        {
            // The computer name is escaped before it goes into the cn clause, so a name holding
            // parentheses or an asterisk matches literally; for example a(b becomes a\28b.
            string filter = string.Format("(&(objectclass=computer)(cn={0}))", EscapeLdapFilterValue(compName));
            // managedScope is the search base DN, bound in the caller's own security context,
            // unlike the lookups above that use the scope's stored credentials.
            string rootPath = string.Format("LDAP://{0}", managedScope);
            System.DirectoryServices.DirectoryEntry rootDE = new System.DirectoryServices.DirectoryEntry(rootPath);
            using (System.DirectoryServices.DirectorySearcher searcher = new System.DirectoryServices.DirectorySearcher(rootDE, filter, null))
            {
                searcher.CacheResults = false;
                // FindOne takes only the first match; with no match the method returns without
                // changing anything.
                System.DirectoryServices.SearchResult result = searcher.FindOne();
                if (result != null)
                {
                    try
                    {
                        // The computer is rebound by its objectguid because a SearchResult is
                        // read-only, so writes must go through a DirectoryEntry for the object
                        // itself.
                        string guid = new Guid(result.Properties["objectguid"][0] as byte[]).ToString();
                        string ldap = string.Format("LDAP://<GUID={0}>", guid);
                        System.DirectoryServices.DirectoryEntry de = new System.DirectoryServices.DirectoryEntry(ldap);

                        foreach (KeyValuePair<string, string> changedAttribute in changedAttributes)
                        {
                            // memberof on the computer is built from the groups' member attributes
                            // and cannot be written directly, so each group named in the value
                            // instead gets this computer's DN added to its member attribute.
                            if (changedAttribute.Key == "memberof")
                            {
                                foreach (string value in changedAttribute.Value.Split(';'))
                                {

                                    string memberOfLdap = string.Format("LDAP://{0}", value);
                                    System.DirectoryServices.DirectoryEntry memberOf = new System.DirectoryServices.DirectoryEntry(memberOfLdap);
                                    // A group with no members has no member entry in its property
                                    // collection, so the value is set outright; otherwise it is
                                    // appended, which keeps the existing members.
                                    if (!memberOf.Properties.Contains("member"))
                                    {
                                        memberOf.Properties["member"].Value = de.Properties["distinguishedname"][0];
                                    }
                                    else
                                    {
                                        memberOf.Properties["member"].Add(de.Properties["distinguishedname"][0]);
                                    }
                            
                                    // Each group is committed and closed on its own, so groups
                                    // earlier in the list stay changed if a later one throws.
                                    memberOf.CommitChanges();
                                    memberOf.Close();
                                }
                                // continue skips the generic write below, which would otherwise
                                // stage memberof on the computer itself.
                                continue;
                            }
                            // An attribute that already has values is replaced by the single new
                            // string, and an absent one is added, so either way the attribute ends
                            // up holding exactly the value given.
                            if (de.Properties.Contains(changedAttribute.Key))
                            {
                                de.Properties[changedAttribute.Key].Value = changedAttribute.Value;
                            }
                            else
                            {
                                de.Properties[changedAttribute.Key].Add(changedAttribute.Value);
                            }
                        }
                        // Plain attribute changes are only staged in the entry's cache until this
                        // single commit, so they are written only if every group update before
                        // them succeeded.
                        de.CommitChanges();
                    }
                    catch (Exception ex)
                    {
                        string strMessage = ex.Message;
                        // The exception is rethrown unchanged, so callers get the directory error
                        // with its original stack trace.
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Escapes the special characters of a value used inside an LDAP filter.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static string EscapeLdapFilterValue(string value)
        {
            // Null and empty values are returned as they are.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Each special character becomes a backslash and its two-digit hex code, the escape
            // form LDAP filters use; for example a*b becomes a\2ab.
            System.Text.StringBuilder escaped = new System.Text.StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    // Each input character is mapped straight into the builder, so the backslashes
                    // these escapes write are never escaped a second time.
                    case '\\':
                        escaped.Append(@"\5c");
                        break;
                    case '*':
                        escaped.Append(@"\2a");
                        break;
                    case '(':
                        escaped.Append(@"\28");
                        break;
                    case ')':
                        escaped.Append(@"\29");
                        break;
                    case '\0':
                        escaped.Append(@"\00");
                        break;
                    // Every other character, including non-ASCII, is copied unchanged.
                    default:
                        escaped.Append(c);
                        break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Loads the schema attributes.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> LoadSchemaAttributes(ObjectType type)
        {
            List<string> attributes = new List<string>();

            // GetCurrentSchema reads the schema of the forest the current process belongs to, so
            // no managed scope or stored credentials take part here.
            ActiveDirectorySchema schema = ActiveDirectorySchema.GetCurrentSchema();
            // The class name is the enum value's name in lower case, so it must match an AD class
            // name; FindClass throws when no class matches.
            ActiveDirectorySchemaClass schemaClass = schema.FindClass(type.ToString().ToLower());

            // Mandatory attributes come first, then optional ones; names are lowercased before
            // comparing, so an optional name already in the list is skipped.
            foreach (object attribute in schemaClass.MandatoryProperties)
            {
                attributes.Add(attribute.ToString().ToLower());
            }

            foreach (object attribute in schemaClass.OptionalProperties)
            {
                if (!attributes.Contains(attribute.ToString().ToLower()))
                {
                    attributes.Add(attribute.ToString().ToLower());
                }
            }
            return attributes;
        }

        /// <summary>
        /// Checks the scope status.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CheckScopeStatus(string scope, out string message)
        {
            // Forwards to the string-based check in ServiceHelpUtil; the overload at the end of
            // this class instead tests a ScopeManagement through GetConnectedDC.
            return ServiceHelpUtil.CheckScopeStatus(scope, out message);
        }

        /// <summary>
        /// Gets the list of columns for feature.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Dictionary<string, string> GetListOfColumnsForFeature(AvailableFeatures type)
        {
            return ServiceHelpUtil.GetListOfColumnsForFeature(type);
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string LoadSettings(string fileName)
        {
            string settingStr = string.Empty;
            string configFileName = string.Empty;
            // fileName is joined to the config directory; if fileName is a rooted path,
            // Path.Combine returns it alone.
            configFileName = System.IO.Path.Combine(CommonLib.CommonVariables.GetConfigDirectory, fileName);
            // A missing file gives the empty string rather than an error; a file that exists but
            // is not well-formed XML makes XElement.Load throw to the caller.
            if (System.IO.File.Exists(configFileName))
            {
                // ToString reformats the element with indentation, so the returned text can differ
                // in whitespace from the file on disk.
                settingStr = System.Xml.Linq.XElement.Load(configFileName).ToString();
            }
            else
            {
                settingStr = string.Empty;
            }
            return settingStr;
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        /// <param name="settingStr">The setting string.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SaveSettings(string settingStr, string fileName)
        {
            bool isSuccess = false;
            // Empty input returns false before any file is touched, so an existing settings file
            // is never blanked by it.
            if (string.IsNullOrEmpty(settingStr))
            {
                return isSuccess;
            }
            try
            {
                string configFileName = System.IO.Path.Combine(CommonLib.CommonVariables.GetConfigDirectory, fileName);
                // Parsing first means text that is not one well-formed root element is rejected
                // before anything is written.
                System.Xml.Linq.XElement node = System.Xml.Linq.XElement.Parse(settingStr);
                node.Save(configFileName);
                isSuccess = true;
            }
            catch (Exception)
            {
            }
            // true only when both the parse and the save finished; any exception, such as a
            // missing directory, gives false.
            return isSuccess;
        }

        /// <summary>
        /// Gets the connection.
        /// </summary>
        /// <param name="machineName">Name of the machine.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="managedScope"></param>
        /// <param name="password">The password.</param>
        /// <param name="wmiNamespace">The WMI namespace.</param>
        /// <param name="isCurrentDomain"></param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CommonLib.MachineConnection GetConnection(string machineName, string userName, string managedScope, string password, string wmiNamespace, bool isCurrentDomain, out string message)
        {
            CommonLib.MachineConnection machineConn;
            // Outside the current domain there are three cases: the local machine connects with no
            // credentials at all, a named caller uses their own password, and otherwise the
            // scope's stored account is used; both remote cases pass the scope's domain name.
            if (!isCurrentDomain)
            {
                // A new ScopeManagement is the default, so an empty managedScope still leaves an
                // object whose fields can be read below.
                CommonLib.ScopeManagement scopeMgmnt = new CommonLib.ScopeManagement();
                if (!string.IsNullOrEmpty(managedScope))
                {
                    scopeMgmnt = SELNELIAService.ServiceHelpUtil.GetScopeMgmt(managedScope);
                }
                // The match against Environment.MachineName ignores case, so machineName srv01 on
                // a host named SRV01 takes this branch; WMI does not accept explicit credentials
                // for local connections.
                if (System.Environment.MachineName.Equals(machineName, StringComparison.InvariantCultureIgnoreCase))
                {
                    machineConn = new CommonLib.MachineConnection(wmiNamespace, null, null, null, machineName, out message);
                }
                else if (!string.IsNullOrEmpty(userName))
                {
                    machineConn = new CommonLib.MachineConnection(wmiNamespace, userName, password, scopeMgmnt.DomainName, machineName, out message);
                }
                else
                {
                    machineConn = new CommonLib.MachineConnection(wmiNamespace, scopeMgmnt.Username, scopeMgmnt.Password, scopeMgmnt.DomainName, machineName, out message);
                }
            }
            else
            {
                // In the current domain only the namespace and machine name are used; userName,
                // password and managedScope play no part.
                machineConn = new CommonLib.MachineConnection(wmiNamespace, machineName, out message);
            }
            return machineConn;
        }

        /// <summary>Gets the network MGT data.</summary>
        /// <param name="feature">The feature.</param>
        /// <param name="machineName">Name of the machine.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="isCurrentDomain">The is current domain.</param>
        /// <param name="managedScope"></param>
        /// <param name="progress">The progress.</param>
        /// <param name="update">The update.</param>
        /// <param name="stopped">The stopped.</param>
        /// <param name="message">The message.</param>
        /// <returns> The <see cref="DataTable" />. </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable GetNetworkMgtData(AvailableFeatures feature, string machineName, string userName, string managedScope, string password, bool isCurrentDomain, CommonLib.ProgressDelegate progress, CommonLib.AddRecordDelegate update, ref bool stopped, out string message)
        {
            // message may be overwritten several times: GetConnection sets it, the feature call
            // then sets it again, and a caught exception replaces it with the exception's text.
            message = string.Empty;
            DataTable dataTable;
            // The empty table is returned as it is for a feature with no case below, or when a
            // call throws before dataTable is assigned.
            dataTable = new DataTable();
            try
            {
                CommonLib.MachineConnection machineConn;
                switch (feature)
                {
                    case AvailableFeatures.Services:
                        // Most branches connect to the CIMV2 namespace and hand the feature's
                        // column map, callbacks and stop flag to one info class.
                        machineConn = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", isCurrentDomain, out message);
                        ServiceInfo info = new ServiceInfo(machineConn);
                        dataTable = info.GetAllServicesDetails(SELNELIAService.ServiceHelpUtil.GetListOfColumnsForFeature(feature), progress, update, ref stopped, out message);
                        break;

                    case AvailableFeatures.Processes:
                        machineConn = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", isCurrentDomain, out message);
                        ProcessInfo proc = new ProcessInfo(machineConn);
                        // Processes is the one branch that reports progress itself, once the
                        // connection is made.
                        if (progress != null)
                        {
                            progress(string.Format("{0} connected. Loading the reports. Please wait...", machineName));
                        }
                        dataTable = proc.RunningProcesses(SELNELIAService.ServiceHelpUtil.GetListOfColumnsForFeature(feature), progress, update, ref stopped, out message);
                        break;

                    case AvailableFeatures.Devices:
                        machineConn = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", isCurrentDomain, out message);
                        DeviceInfo deviceInfo = new DeviceInfo(machineConn);
                        dataTable = deviceInfo.GetDeviceProfiles(SELNELIAService.ServiceHelpUtil.GetListOfColumnsForFeature(AvailableFeatures.Devices), progress, update, ref stopped, out message);
                        break;

                    case AvailableFeatures.SystemInfo:
                        machineConn = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", isCurrentDomain, out message);
                        SystemInfo systemInfo = new SystemInfo(machineConn);
                        // GetSystemDetails takes no column map, callbacks or stop flag, so
                        // progress, update and stopped have no effect for this feature.
                        dataTable = systemInfo.GetSystemDetails();
                        break;

                    case AvailableFeatures.Programs:
                        {
                            // The program list needs a domain name: in the current domain it comes
                            // from Domain.GetCurrentDomain, otherwise from the managed scope's
                            // ScopeManagement.
                            if (isCurrentDomain)
                            {
                                machineConn = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", isCurrentDomain, out message);
                                ProgramsInfo currentDomainProgramsInfo = new ProgramsInfo(machineConn);
                                dataTable = currentDomainProgramsInfo.GetInstalledProgramsList(SELNELIAService.ServiceHelpUtil.GetListOfColumnsForFeature(AvailableFeatures.Programs), machineName, userName, password, Domain.GetCurrentDomain().Name, progress, update, ref stopped, out message);
                                // This break leaves the switch, so the scope lookup below runs
                                // only outside the current domain.
                                break;
                            }
                            CommonLib.ScopeManagement scopeMgmnt = SELNELIAService.ServiceHelpUtil.GetScopeMgmt(managedScope);
                            machineConn = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", isCurrentDomain, out message);
                            ProgramsInfo programsInfo = new ProgramsInfo(machineConn);
                            dataTable = programsInfo.GetInstalledProgramsList(SELNELIAService.ServiceHelpUtil.GetListOfColumnsForFeature(AvailableFeatures.Programs), machineName, userName, password, scopeMgmnt.DomainName, progress, update, ref stopped, out message);
                            break;
                        }
                    case AvailableFeatures.DiskSpace:
                        {
                            machineConn = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", isCurrentDomain, out message);
                            SystemManagement.DiskspaceInfo diskInfo = new SystemManagement.DiskspaceInfo(machineConn);
                            dataTable = diskInfo.GetDiskspaceDetails(SELNELIAService.ServiceHelpUtil.GetListOfColumnsForFeature(AvailableFeatures.DiskSpace), progress, update, ref stopped, out message);
                            break;
                        }
                    case AvailableFeatures.Share:
                        {
                            machineConn = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", isCurrentDomain, out message);
                            SystemManagement.ShareInfo shareInfo = new SystemManagement.ShareInfo(machineConn);
                            dataTable = shareInfo.GetShareProfiles(SELNELIAService.ServiceHelpUtil.GetListOfColumnsForFeature(AvailableFeatures.Share), progress, update, ref stopped, out message);
                            break;
                        }
                    case AvailableFeatures.Sessions:
                        {
                            CommonLib.ScopeManagement scopeMgmnt = SELNELIAService.ServiceHelpUtil.GetScopeMgmt(managedScope);
                            machineConn = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", isCurrentDomain, out message);
                            SystemManagement.SessionsInfo sessionInfo = new SystemManagement.SessionsInfo(machineConn);
                            dataTable = sessionInfo.GetSessionDetails(SELNELIAService.ServiceHelpUtil.GetListOfColumnsForFeature(AvailableFeatures.Sessions), machineName, progress, update, ref stopped, out message);
                            break;
                        }
                    case AvailableFeatures.Environment:
                        {
                            machineConn = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", isCurrentDomain, out message);
                            SystemManagement.EnvironmentInfo envInfo = new SystemManagement.EnvironmentInfo(machineConn);
                            dataTable = envInfo.GetAllEnvironmentVariableDetails(SELNELIAService.ServiceHelpUtil.GetListOfColumnsForFeature(AvailableFeatures.Environment), progress, update, ref stopped, out message);
                            break;
                        }
                    case AvailableFeatures.UserRights:
                        // Outside the current domain, both the connection and the query run inside
                        // the using block built from the caller's user name, the scope's domain
                        // and the password; the block is disposed once the table is built.
                        if (!isCurrentDomain)
                        {
                            CommonLib.ScopeManagement scopeMgmnt = SELNELIAService.ServiceHelpUtil.GetScopeMgmt(managedScope);
                            using (GeneralLib.ImpersonateUtil.ImpersonateUserRights impersonate = new GeneralLib.ImpersonateUtil.ImpersonateUserRights(userName, scopeMgmnt.DomainName, password))
                            {
                                // User rights are read from the root\RSOP\Computer namespace
                                // instead of CIMV2.
                                machineConn = GetConnection(machineName, userName, managedScope, password, @"\root\RSOP\Computer", isCurrentDomain, out message);

                                dataTable = new UserrightsInfo(machineConn).GetUserRightsDetails(SELNELIAService.ServiceHelpUtil.GetListOfColumnsForFeature(feature), progress, update, ref stopped, out message);
                            }
                        }
                        else
                        {
                            machineConn = GetConnection(machineName, userName, managedScope, password, @"\root\RSOP\Computer", isCurrentDomain, out message);

                            dataTable = new UserrightsInfo(machineConn).GetUserRightsDetails(SELNELIAService.ServiceHelpUtil.GetListOfColumnsForFeature(feature), progress, update, ref stopped, out message);
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                message = exception.Message;
            }
            return dataTable;
        }

        /// <summary>Gets the scope information.</summary>
        /// <param name="scope">The scope.</param>
        /// <param name="dc">The dc.</param>
        /// <returns> The <see cref="CommonLib.ScopeManagement" />. </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CommonLib.ScopeManagement GetScopeInfo(string scope, out string dc)
        {
            // Returns the scope's ScopeManagement, and through dc the domain controller that
            // GetOptimizedDC chose.
            return SELNELIAService.ServiceHelpUtil.GetOptimizedDC(scope, out dc);
        }

        /// <summary>
        /// Gets the connected DC.
        /// method checks each DC for the user and password and see if it is connected
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="progress">The progress.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetConnectedDC(CommonLib.ScopeManagement scope, CommonLib.ProgressDelegate progress, out string message)
        {
            // Returns the empty string when no controller binds; message then holds the last bind
            // error, or stays empty if the list was empty or held only blank names.
            string dc = string.Empty;
            message = string.Empty;
            // The cache is keyed by the lowercased scope, so scopes that differ only in case share
            // one entry; a hit skips all binding.
            if (!SELNELIAService.ObjectPickerUtil.ScopesWithConnectedDC.ContainsKey(scope.Scope.ToLower()))
            {
                if (progress != null)
                {
                    progress("Finding connected domain controller...");
                }
                if (scope.DomainControllers.Count > 0)
                {
                    foreach (string dcName in scope.DomainControllers)
                    {
                        try
                        {
                            if (progress != null)
                            {
                                progress(string.Format("{0} Domain controller is testing with scope {1}...", dcName, scope.Scope));
                            }
                            // Blank names in the list are skipped without touching message.
                            if (!string.IsNullOrEmpty(dcName))
                            {
                                // Each attempt binds the scope DN on one named controller with the
                                // scope's stored credentials.
                                string strScope = string.Format("LDAP://{0}/{1}", dcName, scope.Scope);
                                System.DirectoryServices.DirectoryEntry de = new System.DirectoryServices.DirectoryEntry(strScope, scope.Username, scope.Password);
                                using (de)
                                {
                                    // DirectoryEntry defers binding until first use; reading
                                    // NativeObject forces the bind, so a controller that refuses
                                    // throws here and the loop moves on to the next one.
                                    object obj = de.NativeObject;
                                    dc = dcName;
                                    // Cleared because an earlier controller in the list may have
                                    // failed and left its error here.
                                    message = string.Empty;
                                    // Only a successful bind is cached, so scopes with no working
                                    // controller are tried again on every call.
                                    SELNELIAService.ObjectPickerUtil.ScopesWithConnectedDC[scope.Scope.ToLower()] = dcName;
                                    // The loop stops at the first controller that binds; the using
                                    // block still disposes the entry on the way out.
                                    break;
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            message = exception.Message;
                        }
                    }
                }
            }
            else
            {
                // A cached controller is returned as stored, with no new bind and with message
                // left empty.
                dc = SELNELIAService.ObjectPickerUtil.ScopesWithConnectedDC[scope.Scope.ToLower()];
            }
            if (progress != null)
            {
                // Progress is reported on both paths, with an empty name when no controller was
                // found.
                progress(string.Format("Connected domain controller is {0}", dc));
            }
            return dc;
        }

        /// <summary>
        /// Checks the scope status.
        /// Method checks with the connected DC for the credentials
        /// </summary>
        /// <param name="scopeMgmnt">The scope mgmnt.</param>
        /// <param name="progress">The progress.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CheckScopeStatus(CommonLib.ScopeManagement scopeMgmnt, CommonLib.ProgressDelegate progress, out string message)
        {
            message = string.Empty;
            // Success means only that GetConnectedDC left message empty; the controller name is
            // not checked, so a scope already in the cache always reports true.
            string dc = GetConnectedDC(scopeMgmnt, progress, out message);
            return string.IsNullOrEmpty(message);
        }
    }
}
