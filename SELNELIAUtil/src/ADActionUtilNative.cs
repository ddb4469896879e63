using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CommonLib;

using System.DirectoryServices;
using SELNELIAService;
using System.Runtime.CompilerServices;

namespace SELNELIAUtil
{
    public class ADActionUtilNative
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetObjectsCount(ObjectType objType, string scope, bool isCurrentDomain)
		{
            int count = 0;

            // The enum member's name is used verbatim as both objectClass and objectCategory, so
            // only entries matching that name in both attributes are counted.
            string filter = string.Format("(&(objectClass={0})(objectCategory={0}))", objType.ToString());

            // For the current domain no scope settings are loaded, which leaves dc empty and makes
            // the bind below use default credentials against the bare scope path.
            ScopeManagement scopeMgmt = isCurrentDomain ? null : SELNELIAService.ServiceHelpUtil.GetScopeMgmt(scope);

            string dcMessage;
            // The DC lookup's message is discarded, and an empty result falls back to the
            // serverless path.
            string dc = scopeMgmt != null ? ServiceHelperUtilNative.GetConnectedDC(scopeMgmt, null, out dcMessage) : string.Empty;

            // The credentialed branch is reached only when dc is non-empty, which requires
            // scopeMgmt to be non-null, so scopeMgmt.Username cannot be read from null here.
            DirectoryEntry de = string.IsNullOrEmpty(dc) ? new DirectoryEntry(string.Format("LDAP://{0}", scope)) :
                new DirectoryEntry(string.Format("LDAP://{0}/{1}", dc, scope), scopeMgmt.Username, scopeMgmt.Password);

            using (DirectoryEntry dEntry = de)
            {
                // Only the "name" attribute is requested, which keeps each result small because
                // only the count is used.
                using (DirectorySearcher dSearch = new DirectorySearcher(dEntry, filter, new string[] { "name" }))
                {
                    // Setting a page size turns on paged searching, so FindAll returns every match
                    // instead of stopping at the server's per-query result limit.
                    dSearch.PageSize = 1000;

                    using (SearchResultCollection resColln = dSearch.FindAll())
                    {
                        count = resColln.Count;
                    }
                }
            }

            return count;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static bool JoinGroup(string objDn, List<string> groupsDn, bool join, ScopeManagement scopeMgmt, 
            string dc, out string message)
		{
            // message accumulates one line per processed group, so the caller gets a per-group
            // report in input order.
            message = string.Empty;

            // Stays true unless some group throws; a failure on one group is recorded and the loop
            // still goes on to the rest.
            bool isSuccess = true;
                
            DirectoryEntry entry = null;
            foreach (string groupDn in groupsDn)
            {
                // Blank or whitespace-only DNs are skipped silently and add nothing to the
                // message.
                if (string.IsNullOrEmpty(groupDn.Trim()))
                    continue;

                entry = string.IsNullOrEmpty(dc) ? new DirectoryEntry(string.Format("LDAP://{0}", groupDn)) :
                    new DirectoryEntry(string.Format("LDAP://{0}/{1}", dc, groupDn), scopeMgmt.Username, scopeMgmt.Password);

                try
                {
                    if (join)
                    {
                        // A group with no members yet has no "member" attribute, so the value is
                        // assigned directly instead of being added to an existing collection.
                        if (!entry.Properties.Contains("member"))
                        {
                            entry.Properties["member"].Value = objDn;
                        }
                        else
                        {
                            entry.Properties["member"].Add(objDn);
                        }

                        entry.CommitChanges();

                        message += string.Format("{0} - Added to the group successfully{1}", groupDn, Environment.NewLine);
                    }
                    else 
                    {
                        // On removal, the directory is written only when objDn is actually listed;
                        // otherwise the group is reported as not containing it and isSuccess is
                        // left unchanged.
                        if (entry.Properties.Contains("member"))
                        {
                            if (entry.Properties["member"].Contains(objDn))
                            {
                                entry.Properties["member"].Remove(objDn);
                                entry.CommitChanges();
                                message += string.Format("{0} - Removed from the group successfully{1}", groupDn, Environment.NewLine);
                            }
                            else
                            message += string.Format("{0} - Already not existed in the group{1}", groupDn, Environment.NewLine);
                        }
                        else
                            message += string.Format("{0} - Already not existed in the group{1}", groupDn, Environment.NewLine);
                    }               
                    
                }
                catch (Exception ex)
                {
                    isSuccess = false;
                    // The format arguments are out of order on purpose: {2} is the exception text
                    // and {1} the newline, giving lines like "CN=G1,... - <error>".
                    message += string.Format("{0} - {2}{1}",groupDn, Environment.NewLine, ex.Message);
                }
            }

            return isSuccess;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Move(string objDn, string destDn, ScopeManagement scopeMgmt, string dc, out string message)
		{
            bool result = false;

            message = string.Empty;

            DirectoryEntry child = null;

            if (string.IsNullOrEmpty(dc))
            {
                child = new DirectoryEntry(string.Format("LDAP://{0}", objDn));
            }
            else
                child = new DirectoryEntry(string.Format("LDAP://{0}/{1}", dc, objDn), scopeMgmt.Username, scopeMgmt.Password);
            
            // The destination container is bound the same way as the object, so both use the same
            // DC and credentials.
            DirectoryEntry parent = string.IsNullOrEmpty(dc) ? new DirectoryEntry(string.Format("LDAP://{0}", destDn)) :
                new DirectoryEntry(string.Format("LDAP://{0}/{1}", dc, destDn), scopeMgmt.Username, scopeMgmt.Password);

            try
            {
                // MoveTo without a new name keeps the object's current relative name and only
                // changes its parent container.
                child.MoveTo(parent);
                result = true;
                message = "Moved successfully";
            }
            catch (Exception ex)
            {
                // On failure, result stays false and the exception text replaces the message.
                message = ex.Message;
            }

            return result;
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ResetPassword(string objDn, string password, ScopeManagement scopeMgmt, string dc, out string message)
		{
            bool result = false;

            DirectoryEntry de = string.IsNullOrEmpty(dc) ? new DirectoryEntry(string.Format("LDAP://{0}", objDn)) :
                new DirectoryEntry(string.Format("LDAP://{0}/{1}", dc, objDn), scopeMgmt.Username, scopeMgmt.Password);

            message = string.Empty;

            try
            {
                // Invokes the ADSI SetPassword method, which sets the password outright without
                // needing the old one.
                de.Invoke("SetPassword", new object[] { password });
                de.CommitChanges();
                // Close is reached only on success; on an exception the entry is left to be
                // released elsewhere.
                de.Close();
                result = true;
                message = "Password set";
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return result;
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Unlock(string objDn, ScopeManagement scopeMgmt, string dc, out string message)
		{
            bool result = false;

            DirectoryEntry de = string.IsNullOrEmpty(dc) ? new DirectoryEntry(string.Format("LDAP://{0}", objDn)) :
                new DirectoryEntry(string.Format("LDAP://{0}/{1}", dc, objDn), scopeMgmt.Username, scopeMgmt.Password);

            message = string.Empty;

            try
            {
                // Writing 0 to lockoutTime is how a locked-out account is released.
                de.Properties["LockOutTime"].Value = 0;
                de.CommitChanges();
                de.Close();

                result = true;
                message = "Unlocked";
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return result;
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static bool EnableDisableAcc(string objDn, bool enable, ScopeManagement scopeMgmt, string dc, out string message)
		{
            bool result = false;
            DirectoryEntry de;

            message = string.Empty;

            if (string.IsNullOrEmpty(dc))
            {
                de = new DirectoryEntry(string.Format("LDAP://{0}", objDn));
            }
            else
                de = new DirectoryEntry(string.Format("LDAP://{0}/{1}", dc, objDn), scopeMgmt.Username, scopeMgmt.Password);
            
            try
            {
                // The unboxing cast throws if the attribute is absent, and that exception turns
                // into a false result with its message.
                int val = (int)de.Properties["userAccountControl"].Value;

                // Bit 0x2 of userAccountControl is the account-disabled flag; the other bits are
                // preserved. Example: 514 (0x202) becomes 512 when enabling, and 512 becomes 514
                // when disabling.
                if (enable)
                {
                    de.Properties["userAccountControl"].Value = val & ~0x2;
                    message = "Enabled successfully";
                }
                else
                {
                    de.Properties["userAccountControl"].Value = val | 0x2;
                    message = "Disabled successfully";
                }

                // The message is set before the commit, but if CommitChanges throws, the catch
                // overwrites it with the exception text.
                de.CommitChanges();
                de.Close();

                result = true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetNameFromDn(string dn, string scope, bool isCurrentDomain)
		{
            string name = string.Empty;

            try
            {
                // Any failure, including an unreachable scope, a missing entry or an absent name
                // attribute, is swallowed and yields an empty string.
                ScopeManagement scopeMgmt = isCurrentDomain ? null : SELNELIAService.ServiceHelpUtil.GetScopeMgmt(scope);

                string dcMessage;
                string dc = scopeMgmt == null ? string.Empty : ServiceHelperUtilNative.GetConnectedDC(scopeMgmt, null, out dcMessage);

                DirectoryEntry entry = (string.IsNullOrEmpty(dc)) ? new DirectoryEntry(string.Format("LDAP://{0}", dn)) :
                    new DirectoryEntry(string.Format("LDAP://{0}/{1}", dc, dn), scopeMgmt.Username, scopeMgmt.Password);

                // Reading Properties binds to the directory, and only the first value of "name" is
                // used.
                name = entry.Properties["name"][0].ToString();
            }
            catch { }

            return name;
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetDnFromName(string name, string scope, bool isCurrentDomain)
		{
            string retVal = string.Empty;

            try
            {

                // Failures anywhere in the lookup are swallowed, so an empty string means either
                // no match or an error.
                ScopeManagement scopeMgmt = isCurrentDomain ? null : SELNELIAService.ServiceHelpUtil.GetScopeMgmt(scope);

                string dcMessage;
                string dc = scopeMgmt == null ? string.Empty : ServiceHelperUtilNative.GetConnectedDC(scopeMgmt, null, out dcMessage);

                using (DirectoryEntry entry = string.IsNullOrEmpty(dc) ? new DirectoryEntry(string.Format("LDAP://{0}", scope)) :
                    new DirectoryEntry(string.Format("LDAP://{0}/{1}", dc, scope), scopeMgmt.Username, scopeMgmt.Password))
                {

                    // Only computer objects are searched, and the name is escaped so filter
                    // characters match literally. For example, "PC*" becomes "PC\2a", which
                    // matches only a name containing an asterisk and not every name starting with
                    // PC.
                    DirectorySearcher searcher = new DirectorySearcher(entry, string.Format("(&(objectclass=computer)(name={0}))", EscapeLdapFilterValue(name)),
                        new string[] { "distinguishedname" });

                    // FindOne returns the first match, so when several computers share the name,
                    // which DN is returned depends on the search order.
                    SearchResult result = searcher.FindOne();

                    if (result != null)
                        retVal = result.Properties["distinguishedname"][0].ToString();
                }
            }
            catch
            {
            }
            return retVal;
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void LoadTemplateWithValues(string objDn, string scope, ADPropertiesTemplate temp)
		{
            // Scope settings are always looked up here; when none are found, the entry binds with
            // default credentials but may still use a DC name if one resolves.
            ScopeManagement scopeMgmt = SELNELIAService.ServiceHelpUtil.GetScopeMgmt(scope);

            string dcMessage;
            string dc = scopeMgmt == null ? string.Empty : ServiceHelperUtilNative.GetConnectedDC(scopeMgmt, null, out dcMessage);

            string dcUrl = string.IsNullOrEmpty(dc) ? string.Format("LDAP://{0}", scope) :
                string.Format("LDAP://{0}/{1}", dc, scope);

            DirectoryEntry entry = scopeMgmt == null ? new DirectoryEntry(dcUrl) :
                new DirectoryEntry(dcUrl, scopeMgmt.Username, scopeMgmt.Password);

            // The filter matches the object by its exact escaped distinguished name anywhere under
            // the scope.
            DirectorySearcher ds = new DirectorySearcher(entry, string.Format("distinguishedname={0}", EscapeLdapFilterValue(objDn)));

            using (ds)
            {
                SearchResult result = ds.FindOne();

                // If no entry matches, the template's parameter values are left as they were.
                if (result != null)
                {
                    foreach (ADPropertiesTabConfig tab in temp.AdPropertyTabs)
                    {
                        foreach (ADPropertyParameters param in tab.AdPropertyParams)
                        {
                            // Every parameter in every tab is overwritten with the value read from
                            // the search result by its LDAP attribute name.
                            param.Value = ADReportUtil.GetPropertyValue(result, param.LdapName);
                        }
                    }
                }
            }

            // Name is set to the DN even when the search found nothing.
            temp.Name = objDn;
        }

        /// <summary>
        /// Escapes the characters that have special meaning in an LDAP search filter value
        /// (backslash, asterisk, parentheses and NUL) as a backslash followed by two hex digits.
        /// For example, "a(b)" becomes "a\28b\29"; all other characters pass through unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            // A null or empty value is returned as it is, so a null name reaches the filter
            // formatting as an empty value.
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(c);
                        break;
                }
            }

            return escaped.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static Dictionary<string, LicStatus> ValidateLicenses()
		{
            return LicenseUtil.ValidateLicenses();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static LicStatus ValidateLicense(LicenseInfo lic, out string message)
		{
            return LicenseUtil.IsValidLicense(lic, out message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static LicStatus IsValidTrialorLicensedVersion(string licStr, out string message)
		{
            return LicenseUtil.IsValidTrialorLicensedVersion(licStr, out message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static bool SaveLicense(LicenseInfo licInfo, out string resultStr)
		{
            return LicenseUtil.SaveLicense(licInfo, out resultStr);
        }
    }
}
