/*
 * Backs a Windows service that keeps its settings as XML files in the configuration directory,
 * checks users against Active Directory scopes, and runs scheduled network-management reports.
 * Most paths start from CommonSettings.xml. GetScopeMgmt finds a scope's ScopeManagement entry,
 * and GetConnectedDC probes that entry's domain controllers and caches the first one that answers
 * in ObjectPickerUtil.ScopesWithConnectedDC. LDAP paths are then built from that controller and
 * the scope. A login passes through IsValidUser and then the scope's managed-admin list, and
 * per-user logon time and theme are stored by objectGUID in AdminLoginSettings.xml. At startup
 * RunNetworkMgmtSchedule is registered as the scheduler callback; each run queries machines over
 * WMI through GetNetworkMgtData, writes one HTML report per computer and mails the files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Xml.Linq;
using CommonLib;
using GeneralLib.SchedulerUtil;
using GeneralLib.Export;
using GeneralLib.MailUtil;
using GeneralLib.ImpersonateUtil;
using System.Data;
using System.Globalization;
// Current User
using System.Security.Principal;
// Networker
using System.Net;
using System.Net.NetworkInformation;
using System.Management;
using SystemManagement;

namespace SELNELIAService
{
    public class ServiceHelpUtil
    {
        /// <summary>
        /// Process-wide map from a scope string to a count. Being static, it is one instance shared
        /// by every caller in the service.
        /// </summary>
        public static Dictionary<string, int> ScopesWithCount = new Dictionary<string, int>();

        #region Settings
        /// <summary>
        /// Loading settings from corresponding setting files.
        /// </summary>
        /// <param name="fileName">Qualified name of the configuration file</param>
        /// <returns>Configuration data</returns>
        public static string LoadSettings(string fileName)
        {
            // setting file name
            string strSettings = string.Empty;
            // construct path
            string strSettingPath = Path.Combine(CommonVariables.GetConfigDirectory, fileName);
            // if the settings file is present, load
            if (File.Exists(strSettingPath))
                strSettings = XElement.Load(strSettingPath).ToString();
            // Returns an empty string when the file does not exist. The text is the XML as
            // re-serialized by XElement, so whitespace can differ from the file on disk. A
            // malformed file makes XElement.Load throw straight to the caller, because nothing
            // here catches it.
            return strSettings;
        }

        /// <summary>
        /// Saving settings to the corresponding setting files
        /// </summary>
        /// <param name="settingStr">Configuration settings to save</param>
        /// <param name="fileName">Name of the configuration file</param>
        /// <returns>Indicator whether the operation success/failure</returns>
        public static bool SaveSettings(string settingStr, string fileName)
        {
            // Stays false unless the parse and the save both complete.
            bool bSuccess = false;

            // Null or empty text returns false before any file access, so an existing settings
            // file is left untouched.
            if (string.IsNullOrEmpty(settingStr))
                return bSuccess;

            // The text is parsed before the path is built or anything is written, so text that is
            // not well-formed XML never overwrites the current file. Parse and I/O errors are
            // swallowed and surface only as the false result.
            try
            {
                // convert sring into XML document
                XElement settingXDoc = XElement.Parse(settingStr);

                // construct path
                string strSettingFile = Path.Combine(CommonVariables.GetConfigDirectory, fileName);

                // save
                settingXDoc.Save(strSettingFile);

                bSuccess = true;
            }
            catch (Exception) { }

            return bSuccess;
        }
        #endregion Settings

        #region GET Last Login Theme
        /// <summary>
        /// Get the current application theme set by user
        /// </summary>
        /// <param name="userName">Currently logged user</param>
        /// <param name="managedScope">Currently selected scope</param>
        /// <returns>Application theme name</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTheme(string userName, string managedScope)
        {
            // Fallback theme. It is returned when the admin settings cannot be read, when the user
            // is not found in the directory, or when the user has no saved login entry.
            string theme = "blue";

            string message;
            ScopeManagement sMgmt = ServiceHelpUtil.GetScopeMgmt(managedScope);
            string connectedDc = ServiceHelpUtil.GetConnectedDC(sMgmt, out message);
            string dcPath = string.Format("LDAP://{0}{1}",
                                          string.IsNullOrEmpty(connectedDc) ? string.Empty : connectedDc + "/",
                                          sMgmt.Scope);

            // Admin login settings are read from disk on every call. When no instance is built,
            // the directory is never queried and "blue" is returned.
            AdminLoginDetails adminLgDetails = AdminLoginDetails.GetInstancFromXmlStr(ServiceHelpUtil.LoadSettings("AdminLoginSettings.xml"));

            // if settings available
            if (null != adminLgDetails)
            {
                // step 1 : Get User GUID
                string userGUID = string.Empty;
                try
                {
                    // The search runs under the scope's service account, not the user's own
                    // credentials, so it works for any user name without a password.
                    using (DirectoryEntry entry = new DirectoryEntry(dcPath, sMgmt.Username, sMgmt.Password))
                    {
                        DirectorySearcher adSearch = new DirectorySearcher(entry);
                        adSearch.Filter = string.Format(@"(&(ObjectCategory=user)(|(samaccountname={0})(userprincipalname={0})))", EscapeLdapFilterValue(userName));
                        // FindOne gives the first match or null. The objectGUID bytes go through
                        // the Guid byte-array constructor, so the string matches the form stored
                        // as UserId by UpdateLastLogon.
                        SearchResult result = adSearch.FindOne();
                        // if the user has found
                        if (null != result)
                        {
                            // Get unique GUID inorder to compare it between AD and our setting file
                            userGUID = new Guid(result.Properties["objectguid"][0] as byte[]).ToString();
                        }
                    }
                }
                catch (Exception) { }
                // A directory error is swallowed above and also ends here, with the default theme.
                if (string.IsNullOrEmpty(userGUID))
                    return theme;
                // step 2 : compare user GUIDs
                AdminLoginInfo infoToFind = adminLgDetails.Logins.Find(x => x.UserId.Equals(userGUID, StringComparison.InvariantCultureIgnoreCase));
                // Saved entries are matched by GUID ignoring case. Only an existing entry changes
                // the theme.
                if (null != infoToFind)
                    theme = infoToFind.AppliedTheme;
            }
            return theme;
        }
        #endregion GET Last Login Theme

        /// <summary>
        /// Replaces the five characters that have meaning inside an LDAP search filter with a
        /// backslash and two hex digits, so a supplied name cannot alter the filter's structure.
        /// For example "a*(b)" becomes "a\2a\28b\29". Null and empty input is returned unchanged,
        /// and every other character, including non-ASCII, is copied as is.
        /// </summary>
        internal static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    // The backslash itself has to be escaped; otherwise a literal backslash in the
                    // input would be read as the start of an escape sequence.
                    case '\\': sb.Append(@"\5c"); break;
                    case '*': sb.Append(@"\2a"); break;
                    case '(': sb.Append(@"\28"); break;
                    case ')': sb.Append(@"\29"); break;
                    case '\0': sb.Append(@"\00"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns true when probing the scope's controllers left no error text. A scope with no
        /// controllers listed is never probed, so it reports true. As a side effect, a reachable
        /// controller is cached for the scope.
        /// </summary>
        public static bool CheckScopeStatus(string scopeDn, out string message)
        {
            message = string.Empty;
            ScopeManagement sMgmt = ServiceHelpUtil.GetScopeMgmt(scopeDn);
            string dc = ServiceHelpUtil.GetConnectedDC(sMgmt, out message);
            return string.IsNullOrEmpty(message);
        }

        #region Login
        /// <summary>
        /// Update the application theme applied by the currently logged in user
        /// </summary>
        /// <param name="userName">Currently logged in user whose setting needs to be changed</param>
        /// <param name="managedScope">Last used scope</param>
        /// <param name="theme">Current application theme</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateTheme(string userName, string managedScope, string theme)
        {
            // Resolves the user the same way GetTheme does, using the scope's service account
            // rather than the user's credentials.
            ScopeManagement scope = ServiceHelpUtil.GetScopeMgmt(managedScope);

            string message;
            string connectedDC = ServiceHelpUtil.GetConnectedDC(scope, out message);
            string dcPath = string.Format("LDAP://{0}{1}",
                                          string.IsNullOrEmpty(connectedDC) ? string.Empty : connectedDC + "/",
                                          scope.Scope);

            // Unlike GetTheme, missing settings yield a fresh empty instance, so the save at the
            // end still writes a file.
            AdminLoginDetails adminLgDetails = AdminLoginDetails.GetInstancFromXmlStr(ServiceHelpUtil.LoadSettings("AdminLoginSettings.xml"));
            // if settings NOT available, create one
            if (null == adminLgDetails)
                adminLgDetails = new AdminLoginDetails();

            // step 1 : Get User GUID
            string userGUID = string.Empty;
            try
            {
                using (DirectoryEntry entry = new DirectoryEntry(dcPath, scope.Username, scope.Password))
                {
                    DirectorySearcher adSearch = new DirectorySearcher(entry);
                    adSearch.Filter = string.Format(@"(&(ObjectCategory=user)(|(samaccountname={0})(userprincipalname={0})))", EscapeLdapFilterValue(userName));
                    SearchResult result = adSearch.FindOne();
                    // if the user has found
                    if (null != result)
                    {
                        // Get unique GUID inorder to compare it between AD and our setting file
                        userGUID = new Guid(result.Properties["objectguid"][0] as byte[]).ToString();
                    }
                }
            }
            catch (Exception) { }
            // user not found - nothing to update
            if (string.IsNullOrEmpty(userGUID))
                return;

            // step 2 : compare user GUIDs
            AdminLoginInfo infoToFind = adminLgDetails.Logins.Find(x => x.UserId.Equals(userGUID, StringComparison.InvariantCultureIgnoreCase));
            // Only a user who already has a login entry gets the new theme. Entries are created by
            // UpdateLastLogon, not here, yet the file is rewritten either way.
            if (null != infoToFind)
                infoToFind.AppliedTheme = theme;

            // The save result is ignored. If the save fails, the previous file stays in place and
            // the theme change is lost.
            ServiceHelpUtil.SaveSettings(adminLgDetails.GetXmlStrFromInstance(), "AdminLoginSettings.xml");
        }

        /// <summary>
        /// Update the last logon of the currently logged in user
        /// </summary>
        /// <param name="userId">Currently logged in user whose setting needs to be changed</param>
        /// <param name="managedScope">Last used scope</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateLastLogon(string userId, string managedScope)
        {
            // Called from IsAccessiblePerson after a user is both authenticated and found among
            // the scope's admins. userId is the objectGUID string produced by IsValidUser.
            AdminLoginDetails adminLoginDetails = AdminLoginDetails.GetInstancFromXmlStr(ServiceHelpUtil.LoadSettings("AdminLoginSettings.xml"));

            // if no setting available, create one
            if (null == adminLoginDetails)
                adminLoginDetails = new AdminLoginDetails();

            // check necessary info
            AdminLoginInfo logInfo = adminLoginDetails.Logins.Find(x => x.UserId.Equals(userId, StringComparison.InvariantCultureIgnoreCase));
            if (null != logInfo)
            {
                // Stamped in local time from DateTime.Now.
                logInfo.LastLogon = DateTime.Now;
            }
            else// user not found - add new
            {
                // A first-time login gets a new entry carrying the scope key passed in.
                // AppliedTheme is left at whatever AdminLoginInfo starts with, until UpdateTheme
                // sets it.
                logInfo = new AdminLoginInfo();
                logInfo.UserId = userId;
                logInfo.Scope = managedScope;
                logInfo.LastLogon = DateTime.Now;
                adminLoginDetails.Logins.Add(logInfo);
            }
            // save login details in the setting file
            ServiceHelpUtil.SaveSettings(adminLoginDetails.GetXmlStrFromInstance(), "AdminLoginSettings.xml");
        }
        #endregion Login

        //Is accessible
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAccessiblePerson(string username, string password, string scope,
            out string domain, out string dc, out string message, out Dictionary<ScheduleFeature, int> managedFeatures)
        {
            // Works in two stages: authentication binds with the user's own password via
            // IsValidUser, and authorization then looks for the user's GUID among the scope's
            // managed admins. Every out parameter is assigned before any return.
            bool retVal = false;
            string userGUID = string.Empty;
            domain = string.Empty;
            dc = string.Empty;
            message = string.Empty;
            managedFeatures = new Dictionary<ScheduleFeature, int>();

            // Check whether scope is present           
            CommonSettings commonSettings = CommonSettings.ConvertXmlToClass(ServiceHelpUtil.LoadSettings("CommonSettings.xml"));
            // The scope key is matched with a case-insensitive ordinal comparison. An unknown
            // scope skips both stages and returns false with an empty message.
            int keyIndex = commonSettings.Scopes.ToList().FindIndex(x => x.Key.Equals(scope, StringComparison.OrdinalIgnoreCase));

            if (keyIndex != -1)
            {
                KeyValuePair<string, ScopeManagement> item = commonSettings.Scopes.ElementAt(keyIndex);
                ScopeManagement scopeMgmt = item.Value;

                // A failed bind returns at once, and message carries the probe or bind error from
                // IsValidUser.
                if (!IsValidUser(username, password, scopeMgmt, out domain, out dc, out message, out userGUID))
                    return retVal;

                // check user GUIDs
                foreach (FeatureManagementInfo info in scopeMgmt.ManagedAdmins.featuresmanagementlist)
                {
                    // if user GUIDas dont match
                    if (!userGUID.Equals(info.UserGUID, StringComparison.InvariantCultureIgnoreCase))
                        continue;

                    // available feature managements
                    managedFeatures = info.ManagedFeatures;

                    // if match available - save last logged time
                    UpdateLastLogon(userGUID, scope);

                    // The first matching admin entry wins. Its feature map replaces the empty
                    // default, and the logon time has just been saved.
                    retVal = true;
                    break;
                }

                // Reached when the user authenticated but is not in the scope's managed-admin
                // list.
                if (!retVal)
                    message = "You are not authorized to access.";
            }
            return retVal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidUser(string userName, string password, ScopeManagement scopeMgmt, out string domain,
            out string dc, out string message, out string userGUID)
        {
            // Authentication works by searching with a DirectoryEntry that binds under the
            // supplied name and password. The bind is deferred until FindOne, so wrong credentials
            // throw there and land in the catch below.
            bool retVal = false;
            string dcPath;
            dc = string.Empty;
            domain = string.Empty;
            userGUID = string.Empty;
            message = string.Empty;

            // The controller is probed with the scope's service account first. Any probe error
            // stays in message unless the bind later fails and replaces it.
            dc = GetConnectedDC(scopeMgmt, out message);

            dcPath = string.Format("LDAP://{0}{1}",
                                   string.IsNullOrEmpty(dc) ? string.Empty : dc + "/",
                                   scopeMgmt.Scope);
            try
            {
                // check user authentication
                using (DirectoryEntry entry = new DirectoryEntry(dcPath, userName, password))
                {
                    DirectorySearcher adSearch = new DirectorySearcher(entry);
                    // The filter uses the same name that was used for the bind, so a user who logs
                    // in with a UPN finds their own account through userprincipalname.
                    adSearch.Filter = string.Format(@"(&(ObjectCategory=user)(|(samaccountname={0})(userprincipalname={0})))", EscapeLdapFilterValue(userName));
                    SearchResult result = adSearch.FindOne();
                    // if the user is authenticated
                    if (null != result)
                    {
                        // Get unique GUID inorder to compare it between AD and our setting file
                        userGUID = new Guid(result.Properties["objectguid"][0] as byte[]).ToString();
                        // True only when the bound search returns the user. A bind that succeeds
                        // but matches neither attribute returns false, with message left from the
                        // probe.
                        retVal = true;
                    }
                }
            }
            catch (Exception err)
            {
                message = err.Message;
            }

            return retVal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ScopeManagement GetOptimizedDC(string managedScope, out string dc)
        {
            // ObjectPickerUtil.ScopesWithConnectedDC serves as a cache keyed by the lowercased
            // scope, so controllers are probed only until one has been recorded. GetConnectedDC
            // writes the key from ScopeManagement.Scope, so a cache hit needs managedScope to
            // equal that value apart from case.
            ScopeManagement scopeMgmt = null;
            // if no connected DC is known for the scope yet, look one up
            if (!ObjectPickerUtil.ScopesWithConnectedDC.ContainsKey(managedScope.ToLower()))
            {
                // Cache miss: this loads the scope entry and probes its controllers, and the probe
                // fills the cache.
                scopeMgmt = GetCurrentDc(managedScope, out dc);
            }
            else// connected DC already known for the scope
            {
                // The cached controller is reused as is; no new reachability check is made on this
                // path.
                dc = ObjectPickerUtil.ScopesWithConnectedDC[managedScope.ToLower()];
                scopeMgmt = GetScopeMgmt(managedScope);
            }

            return scopeMgmt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ScopeManagement GetScopeMgmt(string scope)
        {
            // Reads CommonSettings.xml on each call and matches the key with a case-insensitive
            // ordinal comparison. Returns null when no key matches.
            ScopeManagement scopeMgmt = null;
            CommonSettings commonSettings = CommonSettings.ConvertXmlToClass(ServiceHelpUtil.LoadSettings("CommonSettings.xml"));
            int keyIndex = commonSettings.Scopes.ToList().FindIndex(x => x.Key.Equals(scope, StringComparison.OrdinalIgnoreCase));

            if (keyIndex != -1)
            {
                KeyValuePair<string, ScopeManagement> item = commonSettings.Scopes.ElementAt(keyIndex);
                scopeMgmt = item.Value;
            }
            return scopeMgmt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ScopeManagement GetCurrentDc(string scope, out string dc)
        {
            // Same lookup as GetScopeMgmt, plus a controller probe. dc comes back empty when the
            // scope is unknown or no controller answers.
            ScopeManagement scopeMgmt = null;
            CommonSettings commonSettings = CommonSettings.ConvertXmlToClass(ServiceHelpUtil.LoadSettings("CommonSettings.xml"));
            int keyIndex = commonSettings.Scopes.ToList().FindIndex(x => x.Key.Equals(scope, StringComparison.OrdinalIgnoreCase));

            if (keyIndex != -1)
            {
                KeyValuePair<string, ScopeManagement> item = commonSettings.Scopes.ElementAt(keyIndex);
                scopeMgmt = item.Value;

                string message;
                dc = GetConnectedDC(scopeMgmt, out message);// get and save DC as default
            }
            else
            {
                dc = string.Empty;
                scopeMgmt = null;
            }

            return scopeMgmt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetConnectedDC(ScopeManagement scope, out string message)
        {
            string dc = string.Empty;
            message = string.Empty;

            if (scope.DomainControllers.Count > 0)
            {
                foreach (string item in scope.DomainControllers)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            string path = string.Format(@"LDAP://{0}/{1}",
                                                        item,
                                                        scope.Scope);

                            using (DirectoryEntry entry = new DirectoryEntry(path, scope.Username, scope.Password))
                            {
                                // Reading NativeObject forces the bind that DirectoryEntry would
                                // otherwise defer. An unreachable controller or rejected
                                // credentials throw here, so only a controller that actually
                                // accepted the bind is recorded.
                                object hackExist = entry.NativeObject;
                                dc = item;
                                // Cached under the lowercased ScopeManagement.Scope;
                                // GetOptimizedDC reads this entry on later calls.
                                ObjectPickerUtil.ScopesWithConnectedDC[scope.Scope.ToLower()] = item;
                                break;
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        // The error text is kept and the next controller is tried. It is not
                        // cleared if a later controller succeeds.
                        message = err.Message;
                    }
                }
            }

            return dc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DomainExists(string domainName)
        {
            // True when any configured scope has a DomainName equal to domainName, ignoring case.
            bool retVal = false;
            // Check whether scope is present
            CommonSettings commonSettings =
                CommonSettings.ConvertXmlToClass(ServiceHelpUtil.LoadSettings("CommonSettings.xml"));
            ScopeManagement sMgmt = commonSettings.Scopes.Values.ToList().
                                        Find(x => x.DomainName.Equals(domainName, StringComparison.InvariantCultureIgnoreCase));

            retVal = null != sMgmt;
            return retVal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, string> GetListOfColumnsForFeature(AvailableFeatures type)
        {
            // Reads ReportColumnSettings.xml on each call and returns that feature's column map. A
            // missing or unreadable file, or a feature with no entry (the indexer then throws
            // KeyNotFoundException), gives an empty dictionary. The map comes from freshly loaded
            // settings, so changing it does not affect the file.
            Dictionary<string, string> retVal = new Dictionary<string, string>();

            try
            {
                FeatureColumnSettings featureColSettings = FeatureColumnSettings.GetInstanceFromXmlString(LoadSettings("ReportColumnSettings.xml"));
                retVal = featureColSettings.AllFeatureColumns[type];
            }
            catch (Exception) { }

            return retVal;
        }

        /// <summary>
        /// The callback is assigned before any schedule starts, so each schedule started below
        /// invokes RunNetworkMgmtSchedule when it fires.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void StartSchedules()
        {
            // call back function invoked when a schedule runs
            ASNScheduler.DelTarget = new ParameterizedThreadStart(RunNetworkMgmtSchedule);

            // Starting each schedule and invoking respective call back function after schedule creation
            string[] schedulefile = Directory.GetFiles(ScheduleUtil.GetSchedulerDir, "*.xml");
            // One schedule per XML file in the scheduler directory. A file that fails to load or
            // start throws out of this loop, and the files after it are not started.
            for (int i = 0; i < schedulefile.Length; i++)
            {
                //Start schedule
                string schedulefilestr = schedulefile[i];

                // The file is loaded as XML and passed on as text, because GetSchedulerFromString
                // takes a string.
                XElement scheduleElement = XElement.Load(schedulefilestr);
                ASNScheduler sche = ASNScheduler.GetSchedulerFromString(scheduleElement.ToString());

                ScheduleUtil.StartSchedule(sche);
            }
        }

        /// <summary>
        /// Startup work consists of starting the saved schedules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ServiceStartupConfiguration()
        {
            //Start Schedules
            StartSchedules();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetNamesFromGuids(List<string> guids, string attribute, string managedScope)
        {
            List<string> names = new List<string>();
            attribute = string.IsNullOrEmpty(attribute) ? "samaccountname" : attribute;

            CommonSettings commonSettings = CommonSettings.ConvertXmlToClass(ServiceHelpUtil.LoadSettings("CommonSettings.xml"));
            bool scopeNotRegistered = false;
            // Unlike GetScopeMgmt, this comparison is case-sensitive and uses each entry's Scope
            // value, not the settings key. When nothing matches, the serverless GUID path is used
            // below.
            if (null != commonSettings)
                scopeNotRegistered = null == commonSettings.Scopes.Values.ToList().Find(x => x.Scope.Equals(managedScope));

            string dcName = string.Empty;
            // sMgmt is null for a scope missing from the settings. The entry then binds with the
            // service process's own credentials.
            ScopeManagement sMgmt = ServiceHelpUtil.GetOptimizedDC(managedScope, out dcName);
            foreach (string guid in guids)
            {
                string resolvedName = string.Empty;

                try
                {
                    string path = scopeNotRegistered ? string.Format("LDAP://<GUID={0}>", guid) :
                        string.Format("LDAP://{0}/<GUID={1}>", dcName, guid);

                    DirectoryEntry entry = sMgmt != null ? new DirectoryEntry(path, sMgmt.Username, sMgmt.Password) :
                            new DirectoryEntry(path);

                    // Properties.Contains triggers the bind, so bad paths and credentials fail
                    // here and the GUID is skipped by the catch.
                    bool contains = entry.Properties.Contains(attribute);
                    // is resolved name present
                    if (contains)
                        resolvedName = entry.Properties[attribute][0].ToString();
                    else
                        resolvedName = entry.Properties["name"][0].ToString();

                    names.Add(resolvedName);
                }
                catch (Exception) { }
            }

            return names;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RunNetworkMgmtSchedule(object obj)
        {
            // Export the resulting Report
            ASNScheduler schedule = obj as ASNScheduler;
            // The scheduler passes its ASNScheduler. Its TargetStr holds the NWMSchedule XML with
            // the scope, the computers and features per item, and the mail details.
            NWMSchedule scheObj = NWMSchedule.GetInstanceFromXmlStr(schedule.TargetStr);
            List<string> exportedFiles = new List<string>();
            string message = string.Empty;

            // The scope's service account is the fallback whenever an item leaves RunAs or
            // Password empty.
            ScopeManagement scopeMgmt = ServiceHelpUtil.GetScopeMgmt(scheObj.Scope);
            MailClient mailer = null;
            MailServerConfiguration mailConfig = null;

            try
            {
                foreach (NWMScheduleInfo item in scheObj.Info)// Computer names
                {
                    // Each item's computer GUIDs are resolved to their "name" attribute.
                    // Unresolvable computers are dropped, not reported.
                    List<string> compNames = GetNamesFromGuids(item.CompGuids, "name", scheObj.Scope);
                    foreach (string compName in compNames)
                    {
                        int count = 0;
                        // style & other tags
                        string htmlDoc = "<html><head><title>{0}</title><style type=\"text/css\">{1}</style></head><body>{2}{3}</body></html>";
                        string contents = string.Empty;
                        // separate code-features List<>
                        bool scopeNotRegistered = false;
                        // Settings are reloaded for every computer to decide between the
                        // configured scope string and the one stored in the schedule.
                        CommonSettings commonSettings = CommonSettings.ConvertXmlToClass(ServiceHelpUtil.LoadSettings("CommonSettings.xml"));
                        if (null != commonSettings)
                            scopeNotRegistered = null == commonSettings.Scopes.Values.ToList().Find(x => x.Scope.Equals(scheObj.Scope));

                        // scope management
                        string dcPath = scopeNotRegistered ? scheObj.Scope : scopeMgmt.Scope;
                        // for each feature
                        foreach (string feaCode in ConstString.GetFeaturesFromCode(item.FeaturesCode))
                        {
                            // A feature code is parsed by enum name. An unknown code throws into
                            // the outer catch, which stops the whole run but still mails the files
                            // already written.
                            AvailableFeatures feature = (AvailableFeatures)Enum.Parse(typeof(AvailableFeatures), feaCode);
                            // get data table
                            DataTable dataTab = GetNetworkMgtData(feature, compName,
                                                                  string.IsNullOrEmpty(item.RunAs) ? scopeMgmt.Username : item.RunAs, dcPath,
                                                                  string.IsNullOrEmpty(item.Password) ? scopeMgmt.Password : item.Password,
                                                                  out message);
                            // Export report
                            string htmlStr = HTMLUtil.GetHtmlTableStrFromDataTable(dataTab);
                            // Each section uses the feature code as both div id and bold heading
                            // ({0} and {3}), then "N records available", the HTML table and the
                            // reader's status message.
                            contents += string.Format("<div id=\"{0}\"><span style=\"font-weight:bold\">{3}</span>{4}<br />{1} {2}<br /></div>"
                                                      , feaCode, htmlStr, message, feaCode, string.Format("{0} records available", dataTab.Rows.Count));
                            count++;
                        }
                        // Parse html document 
                        string title = string.Format("Computer '{0}' Properties", compName);
                        // Alternating row shading and dotted cell borders for every table in the
                        // report.
                        string style = "table tr:nth-child(odd) td{background-color:#fff;}table tr:nth-child(even) td{background-color:#eee}th{font-weight:bold; background-color:#ddd} td{border:1px dotted #ddd}";
                        string footer = "<div style=\"height:20px; text-align:right; bottom:0; background-color:#111; color:white\">© 2013 GardaLin Solutions.</div>";
                        // Fills title, style, the feature sections and the footer into the page
                        // template.
                        htmlDoc = string.Format(htmlDoc, title, style, contents, footer);
                        // Creating file
                        string schedulerDir = Path.Combine(ScheduleUtil.GetSchedulerDir, schedule.ScheduleId);
                        // Checking if there is directory by that name
                        if (!Directory.Exists(schedulerDir))
                            Directory.CreateDirectory(schedulerDir);
                        // Creating file for a specific computer
                        string reportFilePath = Path.Combine(schedulerDir, string.Format("{0}_{1}.html",
                            DateTime.Now.ToString("ddMMyyyyHHmm", CultureInfo.InvariantCulture), compName.Replace(".", String.Empty)));
                        // Files are named "ddMMyyyyHHmm_name.html" with dots removed from the
                        // name, so a computer "pc1.example.com" gives "..._pc1examplecom.html".
                        // Two runs of one schedule in the same minute write the same path, and the
                        // later one replaces the file.
                        StreamWriter fWriter = new StreamWriter(reportFilePath);
                        fWriter.WriteLine(htmlDoc);
                        fWriter.Close();
                        exportedFiles.Add(reportFilePath);
                    } // end of inner loop
                }// end of outer loop

                // Set only when every computer and feature completed. Any exception replaces it
                // with that error text.
                message = "Reports generated successfully.";
            }
            catch (Exception err)
            {
                message = err.Message;
            }

            // Recorded whether or not the reports succeeded.
            schedule.LastRun = DateTime.Now;

            // Mail settings are read only after the reports, so a missing mail configuration never
            // blocks report generation.
            mailConfig = MailServerConfiguration.ConvertXmlToClass(ServiceHelpUtil.LoadSettings("MailConfiguration.xml"));

            // Priorly valid for Net management
            if (null != mailConfig)
            {
                // Built from the configured host, port, login, password and SSL flag.
                mailer = new MailClient(mailConfig.HostName, mailConfig.Port, mailConfig.LoginMailId, mailConfig.LoginPassword, mailConfig.EnableSSL);

                try
                {
                    string mailMessage;
                    // Every report file written in this run is attached to one mail sent to the
                    // schedule's recipients.
                    mailer.AddAttachmentFiles(exportedFiles);
                    mailer.SendASyncMail(mailConfig.SenderId, scheObj.TargetMailIds, scheObj.MailSubject, scheObj.MailContent, true, out mailMessage);
                    // Mail status is appended to the report status, so the saved message covers
                    // both stages. MailClient answers "Success" when the mail is handed over.
                    message += !string.IsNullOrEmpty(mailMessage) && mailMessage != "Success" ?
                                string.Format("While trying to send the mails the following error occured. '{0}", mailMessage) :
                                "Mail(s) sent successfully.";
                }
                catch (Exception err)
                {
                    // A send exception is appended to the report status rather than thrown, so the
                    // schedule is still saved below.
                    message += string.Format("While trying to send the mails the following error occured. '{0}", err.Message);
                }
            }
            else
                message += string.Format("While trying to send the mails the following error occured. '{0}",
                    "Mail server not properly configured.");

            // The stored message combines report status and mail status.
            schedule.Message = message;
            // The next run time and status come back through out fields, and SaveSchedule persists
            // them with LastRun and the message.
            schedule.ScheInstance.GetNextRun(out schedule.NextRun, out schedule.Status);
            ScheduleUtil.SaveSchedule(schedule);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetNameFromIPAddress(string ipAddress)
        {
            // If the lookup fails, this empty entry is returned, and its HostName is null rather
            // than an exception reaching the caller.
            IPHostEntry iPHostEntry = new IPHostEntry();

            try
            {
                iPHostEntry = Dns.GetHostEntry(ipAddress);
            }
            catch (Exception) { }

            // return name
            return iPHostEntry.HostName;
        }

        // System Management
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetNetworkMgtData(AvailableFeatures feature, string machineName, string userName,
            string managedScope, string password, out string message)
        {
            // Any failure while connecting or querying leaves this empty table. The caller still
            // writes a section with zero records and the status text. It is named like SystemManagement's
            // tables: a DataTable without a name cannot be sent back over WCF.
            DataTable dataTable = new DataTable("Data_Req_Query");
            // Each case opens its own MachineConnection to the WMI namespace it needs and hands it
            // to a SystemManagement reader, together with the feature's configured columns. The
            // reader's message replaces the one from GetConnection.
            bool result = false;
            message = string.Empty;

            try
            {
                // A feature with no case here keeps the empty table and an empty message.
                switch (feature)
                {
                    case AvailableFeatures.Processes:
                        {
                            MachineConnection mConnection = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);

                            ProcessInfo pInfo = new ProcessInfo(mConnection);
                            dataTable = pInfo.RunningProcesses(GetListOfColumnsForFeature(feature), null, null, ref result, out message);
                        }
                        break;
                    case AvailableFeatures.Services:
                        {
                            MachineConnection mConnection = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);

                            ServiceInfo sInfo = new ServiceInfo(mConnection);
                            dataTable = sInfo.GetAllServicesDetails(GetListOfColumnsForFeature(feature), null, null, ref result, out message);
                        }
                        break;
                    case AvailableFeatures.Devices:
                        {
                            MachineConnection mConnection = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);

                            DeviceInfo dInfo = new DeviceInfo(mConnection);
                            dataTable = dInfo.GetDeviceProfiles(GetListOfColumnsForFeature(AvailableFeatures.Devices), null, null, ref result, out message);
                        }
                        break;
                    case AvailableFeatures.SystemInfo:
                        {
                            MachineConnection mConnection = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);

                            SystemInfo sInfo = new SystemInfo(mConnection);
                            // SystemInfo takes no column list; its columns come from the reader
                            // itself.
                            dataTable = sInfo.GetSystemDetails();
                        }
                        break;
                    case AvailableFeatures.Programs:
                        {
                            MachineConnection mConnection = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);

                            ProgramsInfo pInfo = new ProgramsInfo(mConnection);

                            // Installed programs also need the scope's domain name, passed along
                            // with the machine name and credentials.
                            ScopeManagement sMgmt = ServiceHelpUtil.GetScopeMgmt(managedScope);
                            dataTable = pInfo.GetInstalledProgramsList(GetListOfColumnsForFeature(AvailableFeatures.Programs),
                                                                        machineName, userName, password, sMgmt.DomainName, null, null, ref result, out message);
                        }
                        break;
                    case AvailableFeatures.DiskSpace:
                        {
                            MachineConnection mConnection = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);

                            DiskspaceInfo dInfo = new DiskspaceInfo(mConnection);
                            dataTable = dInfo.GetDiskspaceDetails(GetListOfColumnsForFeature(AvailableFeatures.DiskSpace), null, null, ref result, out message);
                        }
                        break;
                    case AvailableFeatures.Share:
                        {
                            MachineConnection mConnection = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);

                            ShareInfo sInfo = new ShareInfo(mConnection);
                            dataTable = sInfo.GetShareProfiles(GetListOfColumnsForFeature(AvailableFeatures.Share), null, null, ref result, out message);
                        }
                        break;
                    case AvailableFeatures.Sessions:
                        {
                            ScopeManagement sMgmt = ServiceHelpUtil.GetScopeMgmt(managedScope);

                            // The session query runs while impersonating userName in the scope's
                            // domain. Disposal at the end of the using block ends the
                            // impersonation.
                            using (ImpersonateUserRights imp = new ImpersonateUserRights(userName, sMgmt.DomainName, password))
                            {
                                MachineConnection mConnection = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);

                                SessionsInfo seInfo = new SessionsInfo(mConnection);
                                dataTable = seInfo.GetSessionDetails(GetListOfColumnsForFeature(AvailableFeatures.Sessions),
                                    machineName, null, null, ref result, out message);
                            }
                        }
                        break;
                    case AvailableFeatures.Environment:
                        {
                            MachineConnection mConnection = GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);
                            EnvironmentInfo eInfo = new EnvironmentInfo(mConnection);
                            dataTable = eInfo.GetAllEnvironmentVariableDetails(GetListOfColumnsForFeature(AvailableFeatures.Environment), null, null, ref result, out message);
                        }
                        break;
                    case AvailableFeatures.UserRights:
                        {
                            ScopeManagement sMgmt = ServiceHelpUtil.GetScopeMgmt(managedScope);
                            // User rights are read from the RSOP computer namespace rather than
                            // CIMV2.
                            MachineConnection mConnection = GetConnection(machineName, userName, managedScope, password, @"\root\RSOP\Computer", out message);

                            UserrightsInfo uInfo = new UserrightsInfo(mConnection);
                            dataTable = uInfo.GetUserRightsDetails(GetListOfColumnsForFeature(AvailableFeatures.UserRights), null, null, ref result, out message);
                        }
                        break;
                }
            }
            catch (Exception excp) { message = excp.Message; }

            // An answer without data keeps the feature's columns: Mono's WCF client cannot read back
            // a DataTable that has none.
            if (dataTable.Columns.Count == 0)
                foreach (string column in GetListOfColumnsForFeature(feature).Keys)
                    dataTable.Columns.Add(column);

            // return collected data
            return dataTable;
        }

        // managed scope names
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> LoadScopes()
        {
            // Returns the scope keys exactly as stored in CommonSettings.xml.
            CommonSettings commonSetting = CommonSettings.ConvertXmlToClass(ServiceHelpUtil.LoadSettings("CommonSettings.xml"));
            List<string> scopes = commonSetting.Scopes.Keys.ToList<string>();
            return scopes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyComputerChanges(Dictionary<string, string> changedAttributes, string compName, string managedScope)
        {
            // Finds the computer by cn within the scope. The name is escaped so filter characters
            // in it are matched literally.
            string computerFilter = string.Format(@"(&(objectclass=computer)(cn={0}))", EscapeLdapFilterValue(compName));
            string dcName = string.Empty;
            // Uses the cached or freshly probed controller and the scope's service account for
            // both the search and the modification.
            ScopeManagement scopeMgmt = ServiceHelpUtil.GetOptimizedDC(managedScope, out dcName);
            // managedScope is used directly as the search base DN.
            string dcPathForSearch = string.Format("LDAP://{0}/{1}", dcName, managedScope);
            DirectoryEntry entryForSearch = new DirectoryEntry(dcPathForSearch, scopeMgmt.Username, scopeMgmt.Password);
            DirectorySearcher searcher = new DirectorySearcher(entryForSearch, computerFilter, CommonLib.ConstString.adPropList.ToArray());

            try
            {
                // Results are not cached, so the search reflects the directory's current state.
                searcher.CacheResults = false;
                System.DirectoryServices.SearchResult singleResult = searcher.FindOne();
                // When no computer matches, nothing is changed and no error is raised.
                if (null != singleResult)
                {
                    try
                    {
                        string objectGuid =
                           new System.Guid(singleResult.Properties["objectguid"][0] as byte[]).ToString();

                        // Rebinds by objectGUID so the modifications target exactly the object
                        // that was found.
                        string dcPathForModify = string.Format("LDAP://{0}/<GUID={1}>", dcName, objectGuid);
                        DirectoryEntry entryForModify = new DirectoryEntry(dcPathForModify, scopeMgmt.Username, scopeMgmt.Password);

                        foreach (KeyValuePair<string, string> kvp in changedAttributes)
                        {
                            switch (kvp.Key)
                            {
                                // memberOf on the computer is a computed back-link that cannot be
                                // written directly, so membership is added through each group's
                                // member attribute.
                                case "memberof":
                                    // The value is a ';'-separated list of group DNs, for example
                                    // "CN=G1,DC=example,DC=com;CN=G2,DC=example,DC=com" gives two
                                    // groups. Each group is committed on its own, so a failure
                                    // partway leaves the earlier groups updated.
                                    string[] groupDns = kvp.Value.Split(';');
                                    for (int i = 0; i < groupDns.Length; i++)
                                    {
                                        string grpName = groupDns[i];
                                        string grpPath = string.Format("LDAP://{0}/{1}", dcName, grpName);
                                        DirectoryEntry grpEntryForModify = new DirectoryEntry(grpPath, scopeMgmt.Username, scopeMgmt.Password);
                                        // A group with no members gets the computer's DN set as
                                        // the value; otherwise the DN is appended to the existing
                                        // list.
                                        if (!grpEntryForModify.Properties.Contains("member"))
                                            grpEntryForModify.Properties["member"].Value = entryForModify.Properties["distinguishedname"][0];
                                        else
                                            grpEntryForModify.Properties["member"].Add(entryForModify.Properties["distinguishedname"][0]);

                                        // Group changes are committed right away, separately from
                                        // the computer's own attributes.
                                        grpEntryForModify.CommitChanges();
                                        grpEntryForModify.Close();
                                    }
                                    break;
                                default:
                                    {
                                        // An attribute that already has values is replaced; an
                                        // absent one is added.
                                        if (entryForModify.Properties.Contains(kvp.Key))
                                            entryForModify.Properties[kvp.Key].Value = kvp.Value;
                                        else
                                            entryForModify.Properties[kvp.Key].Add(kvp.Value);
                                    }
                                    break;
                            }
                        }
                        // All attribute changes are written in one commit. A failure is passed on
                        // to the caller.
                        entryForModify.CommitChanges();
                    }
                    catch (Exception err)
                    {
                        string message = err.Message;
                        // The bare throw rethrows the original exception with its stack trace
                        // intact.
                        throw;
                    }
                }
            }
            finally
            {
                // The searcher is released whether the search or the modification succeeded or
                // threw.
                if (searcher != null)
                    searcher.Dispose();
            }
        }

        /// <summary>
        /// Chooses credentials in three ways. A name equal to this machine's NetBIOS name connects
        /// locally with no credentials, since WMI rejects user credentials on local connections.
        /// Otherwise a supplied userName is used with the scope's domain, and an empty userName
        /// falls back to the scope's service account. An FQDN for the local machine does not match
        /// and goes through the remote branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MachineConnection GetConnection(string machineName, string userName, string managedScope, string password,
            string wmiNamespace, out string message)
        {
            MachineConnection mConnection = null;
            ScopeManagement sMgmt = ServiceHelpUtil.GetScopeMgmt(managedScope);
            message = string.Empty;

            if (Environment.MachineName.Equals(machineName, StringComparison.InvariantCultureIgnoreCase))
            {
                mConnection = new MachineConnection(wmiNamespace, null, null, null, machineName, out message);
            }
            else if (!string.IsNullOrEmpty(userName))
            {
                mConnection = new MachineConnection(wmiNamespace, userName, password, sMgmt.DomainName, machineName, out message);
            }
            else
            {
                mConnection = new MachineConnection(wmiNamespace, sMgmt.Username, sMgmt.Password, sMgmt.DomainName, machineName, out message);
            }

            return mConnection;
        }
    }
}
