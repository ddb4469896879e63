/*
 * Builds LDAP filters for directory reports, runs them with DirectorySearcher and passes each
 * result's formatted attribute values to caller-supplied callbacks. ExecuteReport turns an object
 * type and filter kind into a filter string and hands it to ExecuteQuery. ExecuteQuery binds to
 * the search root, loads the attributes named by GetColumnLoadedForFilter, and converts each one
 * through GetPropertyValue before calling the update delegate. The progress delegate receives
 * status text throughout, and the caller's ref flag can stop the loop between records. Separate
 * helpers read one attribute by distinguished name, escape filter values, build a generalized-time
 * string and check an OU's access rules for a Delete plus DeleteTree entry for Everyone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Principal;
using CommonLib;
using SELNELIAService;
using System.DirectoryServices;

namespace SELNELIAUtil
{
    public class ADReportUtil
    {
        #region ADReport

        public static void ExecuteReport(ObjectType objType, AvailableFilters filterType, string scope, string managedScope,
            bool isCurrentDomain, ProgressDelegate progress, AddRecordDelegate update, ref bool state)
        {
            string filter = string.Empty;

            // Filter kinds without a case here, such as the duration filters, leave the filter
            // empty, and ExecuteQuery then returns without searching or reporting progress.
            switch (filterType)
            {
                case AvailableFilters.All:
                    // For the All category (Unknown) the four classes are OR-ed. Otherwise the enum name is used
                    // as both objectClass and objectCategory, so the enum names must match
                    // directory class names.
                    filter = objType == ObjectType.Unknown
                        ? "(|(objectClass=user)(objectClass=group)(objectClass=contact)(objectClass=computer))"
                        : string.Format("(&(objectClass={0})(objectCategory={0}))", objType.ToString());
                    break;
                // Matching rule 1.2.840.113556.1.4.803 is the LDAP bitwise-AND match, so this
                // keeps objects whose userAccountControl lacks bit 2, the disabled flag; the
                // Disabled case below requires that bit.
                case AvailableFilters.Enabled: filter = string.Format("(&(objectCategory={0})(objectClass={0})(!(userAccountControl:1.2.840.113556.1.4.803:=2)))", objType.ToString()); break;
                case AvailableFilters.Disabled: filter = string.Format("(&(objectCategory={0})(objectClass={0})(userAccountControl:1.2.840.113556.1.4.803:=2))", objType.ToString()); break;
                case AvailableFilters.Locked: filter = "(&(&(&(objectCategory=person)(objectClass=user)(lockoutTime:1.2.840.113556.1.4.804:=4294967295))))"; break;
                case AvailableFilters.Unlocked: filter = "(&(objectClass=user)(objectCategory=person)(!(lockoutTime=*)))"; break;
                // Bitwise-AND on userAccountControl with 65536, the password-never-expires flag;
                // the next case does the same with 64 for cannot-change-password.
                case AvailableFilters.PasswordNeverExpireUsers: filter = string.Format("(&(objectCategory=person)(objectClass=user)(userAccountControl:1.2.840.113556.1.4.803:={0}))", 65536); break;
                case AvailableFilters.PasswordCannotChangeUsers: filter = string.Format("(&(objectCategory=person)(objectClass=user)(userAccountControl:1.2.840.113556.1.4.803:={0}))", 64); break;
                case AvailableFilters.PasswordExpired: filter = "(&(objectcategory=user)(userAccountControl:1.2.840.113556.1.4.804:=8388608))"; break;
                case AvailableFilters.LockedOut: filter = "(&(objectClass=user)(objectCategory=person)(lockoutTime>=0))"; break;


                // Computer objects also carry objectClass user, so for the User type computers are
                // excluded explicitly; a stored lastlogon of 0 marks an account that has never
                // logged on.
                case AvailableFilters.NeverLoggedOn: filter = string.Format("(&(objectClass={0}){1}(lastlogon=0))", objType.ToString(), ObjectType.User == objType ? "(!(objectclass=computer))" : ""); break;
                // A pwdlastset of 0 is the value that forces a password change at next logon.
                case AvailableFilters.PasswordToChangeNextTime: filter = string.Format("(&(objectCategory=person)(objectClass=user)(pwdlastset=0))"); break;
                case AvailableFilters.WithoutManager:
                    // Users and groups are tested on the manager attribute, every other type on
                    // managedby.
                    if (objType == ObjectType.User || objType == ObjectType.Group)
                        filter = string.Format("(&(objectClass={0})(!(manager=*)))", objType.ToString());
                    else
                        filter = string.Format("(&(objectClass={0})(!(managedby=*)))", objType.ToString());

                    break;
                case AvailableFilters.WithoutMember: filter = string.Format("(&(objectClass={0})(!(member=*)))", objType.ToString()); break;
                // Deleted objects are returned only because ExecuteQuery sets Tombstone for this
                // filter kind.
                case AvailableFilters.DeletedInDuration: filter = string.Format("(&(objectClass={0}){1}(isDeleted=TRUE))", objType.ToString(), ObjectType.User == objType ? "(!(objectclass=computer))" : ""); break;

                //Group Type
                case AvailableFilters.SecurityGroups: filter = "(&(objectCategory=group)(objectClass=group)(|(grouptype=-2147483646)(grouptype=-2147483640)(grouptype=-2147483644)))"; break;
                case AvailableFilters.GlobalSecurityGroups: filter = "(&(objectCategory=group)(objectClass=group)(grouptype=-2147483646))"; break;
                case AvailableFilters.DomainLocalSecurityGroups: filter = "(&(objectCategory=group)(objectClass=group)(grouptype=-2147483644))"; break;
                case AvailableFilters.DomainLocalGroups: filter = "(&(objectCategory=group)(objectClass=group)(|(grouptype=-2147483644)(grouptype=4)))"; break;
                case AvailableFilters.DistributionGroups: filter = "(&(objectCategory=group)(objectClass=group)(|(grouptype=2)(grouptype=4)(grouptype=8)))"; break;
                case AvailableFilters.GlobalDistributionGroups: filter = "(&(objectCategory=group)(objectClass=group)(grouptype=2))"; break;
                case AvailableFilters.DomainLocalDistributionGroups: filter = "(&(objectCategory=group)(objectClass=group)(grouptype=4))"; break;
                case AvailableFilters.UniversalDistributionGroups: filter = "(&(objectCategory=group)(objectClass=group)(grouptype=8))"; break;
                case AvailableFilters.UniversalSecurityGroups: filter = "(&(objectCategory=group)(objectClass=group)(grouptype=-2147483640))"; break;
                case AvailableFilters.BuiltinGroups: filter = "(&(objectCategory=group)(objectClass=group)(grouptype=-2147483643))"; break;
            }

            ExecuteQuery(scope, managedScope, filter, objType, filterType, isCurrentDomain, progress, update, ref state);
        }

        /// <summary>
        /// Finds the object by distinguished name in the current domain and formats one attribute.
        /// If nothing matches, FindOne yields null, the overload below throws on it inside its
        /// catch-all, and the empty string is returned.
        /// </summary>
        public static object GetPropertyValue(string objDn, string attribute)
        {
            DirectorySearcher ds = new DirectorySearcher(System.DirectoryServices.ActiveDirectory.Domain.GetCurrentDomain().GetDirectoryEntry(),
                string.Format("distinguishedname={0}", EscapeLdapFilterValue(objDn)));

            SearchResult result = null;
            try
            {
                result = ds.FindOne();
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
            }

            return GetPropertyValue(result, attribute);
        }

        /// <summary>
        /// Formats one attribute of a result for display. An attribute that is absent, or any
        /// exception while converting, yields string.Empty, so callers always get a value.
        /// </summary>
        public static object GetPropertyValue(SearchResult searchResult, string attribute)
        {
            object attrValue = string.Empty;

            try
            {
                if (searchResult.Properties.Contains(attribute))
                {
                    switch (attribute.ToLower())
                    {
                        // Multi-valued attributes are joined with semicolons; for example, two
                        // groups in memberof become "CN=A,...;CN=B,...".
                        case "member":
                        case "memberof":
                        case "objectclass":
                        case "objectcategory":
                            {
                                List<string> attrValues = new List<string>();

                                int cnt = searchResult.Properties[attribute].Count;
                                for (int index = 0; index < cnt; index++)
                                    attrValues.Add(searchResult.Properties[attribute][index].ToString());

                                attrValue = string.Join(";", attrValues.ToArray());
                                break;
                            }

                        case "":
                            break;

                        case "objectguid":
                            {
                                // objectGUID is stored as 16 raw bytes, which the Guid constructor
                                // turns into its usual hyphenated text.
                                Guid objGuid = new Guid((byte[])searchResult.Properties[attribute][0]);
                                attrValue = objGuid.ToString();
                                break;
                            }
                        case "objectsid":
                            {
                                // The binary SID is converted to its S-1-... string form, starting
                                // at byte offset 0.
                                SecurityIdentifier objSid = new SecurityIdentifier((byte[])searchResult.Properties[attribute][0], 0);
                                attrValue = objSid.ToString();
                                break;
                            }
                        case "pwdlastset":
                        case "lastlogon":
                        case "lastlogoff":
                        case "badpasswordtime":
                        case "accountexpires":
                            {
                                // These attributes hold FILETIME counts of 100-nanosecond ticks
                                // since 1601 UTC; FromFileTime returns local time. A value beyond
                                // DateTime's range makes it throw, and the catch leaves the empty
                                // string.
                                DateTime date = DateTime.FromFileTime((long)searchResult.Properties[attribute][0]);

                                string result = string.Empty;
                                // A stored 0 converts to the FILETIME epoch and is shown as
                                // "Never". The date is compared in UTC, because the local-time shift
                                // can move the epoch into 1600.
                                if (date.ToUniversalTime().Date == (new DateTime(1601, 1, 1)))
                                    result = "Never";
                                else
                                    result = date.ToString();

                                attrValue = result;
                                break;
                            }

                        default:
                            // Any other attribute returns its first raw value unchanged, so the
                            // caller may receive a non-string object.
                            attrValue = searchResult.Properties[attribute][0];
                            break;
                    }
                }
            }
            catch
            {

            }

            return attrValue;
        }

        /// <summary>
        /// Returns attribute names mapped to column headings for a report. The settings are loaded
        /// with false first and, only if that set has no entry for the filter, with true. A filter
        /// found in neither starts from an empty dictionary. Required columns are then added when
        /// missing.
        /// </summary>
        public static Dictionary<string, string> GetColumnLoadedForFilter(ObjectType objType, AvailableFilters filter)
        {
            ReportColumnSettings columns = ReportColumnSettings.LoadFilterColumns(objType, false);
            Dictionary<string, string> columnsForFilter = null;
            if (columns.AllFeatureColumns.ContainsKey(filter))
                columnsForFilter = columns.AllFeatureColumns[filter];
            else
            {
                columns = ReportColumnSettings.LoadFilterColumns(objType, true);
                columnsForFilter = columns.AllFeatureColumns.ContainsKey(filter) ? columns.AllFeatureColumns[filter] : new Dictionary<string, string>();
            }

            // distinguishedname and name are always present, so every report row identifies its
            // object.
            if (!columnsForFilter.ContainsKey("distinguishedname"))
                columnsForFilter["distinguishedname"] = "Root name";

            if (!columnsForFilter.ContainsKey("name"))
                columnsForFilter["name"] = "Object name";

            if (objType == ObjectType.Unknown)
            {
                if (!columnsForFilter.ContainsKey("objectcategory"))
                    columnsForFilter["objectclass"] = "Object category";
            }
            else
            {
                // Computer reports always include the three operating-system attributes.
                if (objType == ObjectType.Computer)
                {
                    if (!columnsForFilter.ContainsKey("operatingsystem"))
                        columnsForFilter["operatingsystem"] = "Operating system";

                    if (!columnsForFilter.ContainsKey("operatingsystemservicepack"))
                        columnsForFilter["operatingsystemservicepack"] = "OS Service Pack";

                    if (!columnsForFilter.ContainsKey("operatingsystemversion"))
                        columnsForFilter["operatingsystemversion"] = "OS Version";
                }
            }

            return columnsForFilter;
        }

        /// <summary>
        /// Runs the filter and sends each result to update as a list of values in the same order as
        /// the column keys. That order matches the attribute list passed as PropertiesToLoad.
        /// </summary>
        private static void ExecuteQuery(string scope, string managedScope, string query, ObjectType objType, AvailableFilters filterType,
            bool isCurrentDomain, ProgressDelegate progress, AddRecordDelegate update, ref bool state)
        {
            List<string> adAttributes = GetColumnLoadedForFilter(objType, filterType).Keys.ToList();

            string domainController = string.Empty;
            string path = string.Empty;
            string scopePath = string.Empty;

            DirectoryEntry searchRoot = new DirectoryEntry();
            if (isCurrentDomain)
            {
                scopePath = string.Format("LDAP://{0}", scope);
                searchRoot = new DirectoryEntry(scopePath);
            }
            else
            {
                ScopeManagement scopeManagement = ServiceHelpUtil.GetOptimizedDC(managedScope, out domainController);
                path = "LDAP://" + domainController + "/" + scope;

                searchRoot = new DirectoryEntry(path, scopeManagement.Username, scopeManagement.Password);
            }

            if (string.IsNullOrEmpty(query))
                return;

            DirectorySearcher searcher = new DirectorySearcher(searchRoot, query, adAttributes.ToArray());
            try
            {
                // Tombstone makes the search include deleted objects; it is enabled only for the
                // two deleted-object filters.
                searcher.Tombstone = filterType == AvailableFilters.DeletedInDuration || filterType == AvailableFilters.DeletedFromContainerByDuration;
                // Setting a page size turns on paged searching, so results beyond the server's
                // per-query limit are still returned.
                searcher.PageSize = 10000;

                SearchResultCollection results = searcher.FindAll();
                int recordCount = results.Count;

                progress(string.Format("{0} records found.", recordCount));

                int index = 0;
                foreach (SearchResult childEntry in results)
                {
                    // Because state is passed by ref, a change to the caller's variable is seen
                    // before the next record, and the loop stops after reporting how many were
                    // loaded.
                    if (state)
                    {
                        progress(string.Format("Loaded {0} of {1} records. Interrupted.", index, recordCount));
                        return;
                    }

                    progress(string.Format("Processing '{0}' {1} Loading {2} of {3}", childEntry.Path, Environment.NewLine, index, recordCount));
                    List<object> attrValues = new List<object>();
                    foreach (string curADAttribute in adAttributes)
                        attrValues.Add(GetPropertyValue(childEntry, curADAttribute));

                    // The total count is passed with each record; index is incremented only after
                    // update returns.
                    update(attrValues, recordCount);
                    index++;
                }

                progress(string.Format("{0} records Available.", index));
            }
            finally
            {
                if (searcher != null)
                    searcher.Dispose();
            }
        }

        /// <summary>
        /// Builds an LDAP generalized-time string truncated to the hour. Month, day and hour are
        /// zero-padded to two digits, so 3, 5 and 7 become 03, 05 and 07. The year is appended
        /// unpadded, and minutes and seconds are always 0000 with a trailing ".0Z".
        /// </summary>
        private static string GetGeneralizedTimeStr(DateTime date)
        {
            string timeDate = string.Empty;

            int year = date.Year;

            timeDate += year.ToString();

            int month = date.Month;

            if (month < 10)
                timeDate += "0";

            timeDate += month.ToString();

            int day = date.Day;
            if (day < 10)
                timeDate += "0";

            timeDate += day.ToString();

            int hour = date.Hour;
            if (hour < 10)
                timeDate += "0";

            timeDate += hour.ToString();

            timeDate += "0000.0Z";

            return timeDate.ToString();
        }

        /// <summary>
        /// Maps each duration filter, both its positive and its negated form, to the date attribute
        /// it compares. Any other filter gives an empty string.
        /// </summary>
        private static string GetLdapAttrForDurationFilter(AvailableFilters filter)
        {
            string ldapAttr = string.Empty;

            switch (filter)
            {
                case AvailableFilters.PasswordSetInLastXDays:
                case AvailableFilters.PasswordNotSetInLastXDays:
                    ldapAttr = "pwdlastset"; break;

                case AvailableFilters.LoggedOnInLastXDays:
                case AvailableFilters.NotLoggedOnInXDays:
                    ldapAttr = "lastlogon"; break;
                case AvailableFilters.CreatedInLastXDays:
                case AvailableFilters.NotCreatedInLastXDays:
                    ldapAttr = "whencreated"; break;
                case AvailableFilters.ModifiedInLastXDays:
                case AvailableFilters.NotModifiedInLastXDays:
                    ldapAttr = "whenchanged"; break;
                case AvailableFilters.UsersByBadPasswordDuration:
                    ldapAttr = "badpasswordtime"; break;
            }

            return ldapAttr;
        }

        /// <summary>
        /// Escapes the filter-special characters backslash, asterisk, parentheses and NUL as a
        /// backslash plus two hex digits, so "a(b)" becomes "a\28b\29". Null or empty input is
        /// returned as is.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append(@"\5c"); break;
                    case '*': escaped.Append(@"\2a"); break;
                    case '(': escaped.Append(@"\28"); break;
                    case ')': escaped.Append(@"\29"); break;
                    case '\0': escaped.Append(@"\00"); break;
                    default: escaped.Append(c); break;
                }
            }

            return escaped.ToString();
        }
        #endregion

        /// <summary>
        /// Returns true when the entry has an explicit (non-inherited) access rule for Everyone
        /// whose rights are exactly Delete plus DeleteTree. The Everyone SID is translated to an
        /// account name because the rules are read as NTAccount identities and compared by name.
        /// </summary>
        public static bool IsaccidentalDeletionEnabled(DirectoryEntry ouEntry)
        {
            var everyoneSid = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
            var everyoneAccount = (System.Security.Principal.NTAccount)everyoneSid.Translate(typeof(System.Security.Principal.NTAccount));

            foreach (ActiveDirectoryAccessRule ace in ouEntry.ObjectSecurity.GetAccessRules(true, false, typeof(System.Security.Principal.NTAccount)))
            {
                // Rights must equal the combination exactly; a rule granting these plus other
                // rights does not count.
                if (ace.ActiveDirectoryRights != (ActiveDirectoryRights.Delete | System.DirectoryServices.ActiveDirectoryRights.DeleteTree))
                {
                    continue;
                }

                if (ace.IdentityReference.Value == everyoneAccount.Value)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
