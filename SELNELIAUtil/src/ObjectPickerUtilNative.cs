/*
 * Queries Active Directory over LDAP for an object picker: it lists the OUs and containers
 * directly under a DN, searches objects of one type by keyword and returns their configured
 * attributes as a DataTable, and counts the users in the current domain. In the current domain,
 * searches bind with the process identity. For other scopes, AdnwNativeManager supplies stored
 * credentials and a connected DC. Filters come from SearchSetting: each attribute's bitmask is
 * split into SearchMode names, and each name becomes a fragment with a {0} placeholder. The
 * keyword is escaped and then substituted into every fragment with string.Format.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;

using CommonLib;
using System.DirectoryServices.ActiveDirectory;

namespace SELNELIAUtil
{
    public class ObjectPickerUtilNative
    {
        public static Dictionary<string, string> ScopesWithConnectedDC = new Dictionary<string, string>();

        /// <summary>
        /// Returns the DNs of OUs and containers directly below distinguishedName, so going deeper
        /// takes one call per level. On any error it writes the message to the console and returns
        /// whatever was collected, possibly an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetOUAndContainerObjPropertiesFromDN(String distinguishedName, bool isCurrentScope, string scope)
        {
            List<string> ouListSoFar = new List<string>() { };

            try
            {
                string pathString;
                DirectoryEntry directoryEntry = new DirectoryEntry();

                if (isCurrentScope)
                {
                    pathString = string.Format(@"LDAP://{0}", distinguishedName);
                    directoryEntry = new DirectoryEntry(pathString);
                }
                else
                {
                    // Not current Scope, so grab stored Credential and an available DC to connect to.
                    string dcMessage = string.Empty;
                    var scopeMgmt = AdnwNativeManager.GetScopeMgmt(scope);
                    pathString = string.Format(@"LDAP://{0}/{1}", AdnwNativeManager.GetConnectedDC(scopeMgmt, out dcMessage), distinguishedName);
                    directoryEntry = new DirectoryEntry(pathString, scopeMgmt.Username, scopeMgmt.Password);
                }

                // Both the entry assigned in the chosen branch and the searcher are disposed when
                // the block ends.
                using (directoryEntry)
                using (var dSearcher = new DirectorySearcher(directoryEntry))
                {
                    dSearcher.Filter = @"(|(ObjectCategory=container)(ObjectCategory=organizationalunit))";
                    // OneLevel leaves out the base object itself and anything below its direct
                    // children.
                    dSearcher.SearchScope = SearchScope.OneLevel;

                    using (SearchResultCollection results = dSearcher.FindAll())
                    {
                        foreach (SearchResult sr in results)
                        {
                            // PropertiesToLoad is left empty, so the searcher returns all
                            // attributes, and distinguishedName is among them.
                            ouListSoFar.Add(sr.Properties["distinguishedName"][0].ToString());
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
            }
            return ouListSoFar;
        }


        /// <summary>
        /// Searches the whole subtree under scopeDN for objects of objectType that match keyword.
        /// It returns one row per object, with columns named by attribute and captioned by the
        /// settings' display text. Absent attributes become empty strings, and a multi-valued
        /// attribute gives only its first value. On error it prints the message and returns the
        /// table as built so far.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetADobjProperties(string scopeDN, CommonLib.ObjectType objectType, string keyword, bool isCurrentDomain, string currentScope)
        {
            DataTable result = new DataTable(@"Obj_Props");

            try
            {
                string pathString = string.Empty;
                DirectoryEntry directoryEntry = new DirectoryEntry();

                if (isCurrentDomain)
                {
                    pathString = string.Format(@"LDAP://{0}", scopeDN);
                    directoryEntry = new DirectoryEntry(pathString);
                }
                else
                {
                    // Not current Scope, so grab stored Credential and an available DC to connect to.
                    string dcMessage = string.Empty;
                    var scopeMgmt = AdnwNativeManager.GetScopeMgmt(currentScope);
                    pathString = string.Format(@"LDAP://{0}/{1}", AdnwNativeManager.GetConnectedDC(scopeMgmt, out dcMessage), scopeDN);
                    directoryEntry = new DirectoryEntry(pathString, scopeMgmt.Username, scopeMgmt.Password);
                }

                using (directoryEntry)
                using (var dSearcher = new DirectorySearcher(directoryEntry))
                {
                    // Support for paging to reduce load
                    dSearcher.PageSize = 10000;

                    // Create a dictionary object and load the object attributes settings into this one. 
                    CommonLib.SearchSetting ss = CommonLib.SearchSetting.Load();
                    var objsearchSetting = ss.searchPars;

                    // Add columns to search results, using the necessary attribute settings.
                    foreach (var headerProp in objsearchSetting[objectType].propColList)
                    {
                        // No DataType is set, so each column defaults to string, which matches the
                        // string values added per row.
                        DataColumn col = result.Columns.Add();
                        col.ColumnName = headerProp.Key;
                        col.Caption = headerProp.Value;
                    };

                    // Setup the Keyword-based search query string through settings or supplied argument..
                    dSearcher.Filter = GetFilterQueryString(objsearchSetting[objectType], keyword);
                    // Subtree covers the base object itself and all of its descendants.
                    dSearcher.SearchScope = SearchScope.Subtree;

                    // Retrieve the parent results, and loop to enumerate each. Need to add the properties into the results DataTable.
                    string objAttrPropValString;
                    Guid guidObject;
                    byte[] guidBytes = null;

                    using (SearchResultCollection results = dSearcher.FindAll())
                    {
                        foreach (SearchResult searchResult in results)
                        {
                            var objProperties = new List<string>() { };

                            // Iterate listof objAttrs to get attributes in an orderly manner.
                            foreach (string objAttr in objsearchSetting[objectType].propColList.Keys.ToList())
                            {
                                if (searchResult.Properties.Contains(objAttr))
                                {
                                    if (objAttr.ToLower().Equals("objectguid"))
                                    {
                                        // objectGUID comes back as a 16-byte array. Passing it
                                        // through Guid gives the usual hyphenated text instead of
                                        // the array's type name.
                                        guidBytes = (byte[])searchResult.Properties[@"objectGUID"][0];
                                        guidObject = new Guid(guidBytes);

                                        objAttrPropValString = guidObject.ToString();
                                    }
                                    else
                                        objAttrPropValString = searchResult.Properties[objAttr][0].ToString();
                                }
                                else
                                    objAttrPropValString = string.Empty;

                                objProperties.Add(objAttrPropValString);
                            }

                            // The array holds exactly one string per column, in column order.
                            result.Rows.Add(objProperties.ToArray());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return result;
        }


        /// <summary>
        /// Builds "(&amp;(ObjectCategory=&lt;type&gt;)&lt;clauses&gt;)" and fills every {0} with
        /// the escaped keyword. For example, with type user, a single attribute cn using
        /// StartsWith, and keyword "a*b", the result is "(&amp;(ObjectCategory=user)(cn=a\2ab*))".
        /// A null keyword fills {0} with nothing, so StartsWith becomes "(cn=*)", a presence test.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFilterQueryString(CommonLib.ObjTypeSearchSetting objsearchSetting, string keyword)
        {
            string queryString;

            queryString = "(&(ObjectCategory=" + objsearchSetting.objType + ")";
            queryString = queryString + SearchFilterQueryStrSupportFunction(objsearchSetting);
            queryString += ")";

            return string.Format(queryString, EscapeLdapFilterValue(keyword));
        }

        /// <summary>
        /// Replaces backslash, asterisk, both parentheses and NUL with a backslash and two hex
        /// digits, as LDAP filter values need. Output is never scanned again, so "\" becomes "\5c"
        /// only once. All other characters pass through unchanged, and null stays null.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (value == null)
                return null;

            var sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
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

        /*
         * Builds the query string for a single attribute with the search modes in code,
         * within the object category of objType.
        */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetQueryStrForAttribute(string attr, int code, string keyWord, CommonLib.ObjectType objType)
        {
            string queryString;
            queryString = "(&(ObjectCategory=" + objType + ")";
            queryString = queryString + GetFilterStrForAttr(attr, code);

            // Unlike SearchFilterQueryStrSupportFunction, no group is added here, so all modes of
            // the attribute join the ObjectCategory test under the single outer "&".
            return string.Format(queryString + ")", EscapeLdapFilterValue(keyWord));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetFilterStrForAttr(string attr, int code)
        {
            string result;
            // Each fragment keeps {0} unformatted so that the caller substitutes the keyword once
            // for the whole filter. If no mode bit matches, the result is empty and only the
            // ObjectCategory clause is left.
            List<string> optList = GetSearchModeOptListFromEnum(code);

            result = string.Empty;
            // All modes set in code are appended side by side with no operator of their own. They
            // only combine under an enclosing "&", either the outer one from
            // GetQueryStrForAttribute or one added by SearchFilterQueryStrSupportFunction. For
            // example, StartsWith plus NotContains on cn gives "(cn={0}*)(!(cn=*{0}*))".
            foreach (string searchMode in optList)
            {
                if (searchMode.Equals(CommonLib.SearchMode.StartsWith.ToString()))
                {
                    result += "(" + attr + "={0}*)";
                }
                else if (searchMode.Equals(CommonLib.SearchMode.Contains.ToString()))
                {
                    result += "(" + attr + "=*{0}*)";
                }
                else if (searchMode.Equals(CommonLib.SearchMode.EndsWith.ToString()))
                {
                    result += "(" + attr + "=*{0})";
                }
                else if (searchMode.Equals(CommonLib.SearchMode.Equals.ToString()))
                {
                    result += "(" + attr + "={0})";
                }
                else if (searchMode.Equals(CommonLib.SearchMode.NotContains.ToString()))
                {
                    result += "(!(" + attr + "=*{0}*))";
                }
            }
            return result;
        }

        /*
         * This support function is to build the query string for the attributes with their search modes.
         * When more than one attribute is given, the conditions are enclosed within one more parenthesis,
         * combined with "&" or "|".
        */
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string SearchFilterQueryStrSupportFunction(CommonLib.ObjTypeSearchSetting objsearchSetting)
        {
            string queryString;

            queryString = string.Empty;
            // With zero or one attribute no group is opened, and the fragments sit directly in the
            // caller's outer "&". With several attributes, isNeedAnd picks "&" or "|". For
            // example, cn StartsWith plus mail Contains with "|" gives "(|(cn={0}*)(mail=*{0}*))".
            // Inside an "|" group, an attribute with two modes gets no "&" of its own, so its
            // modes are ORed too.
            queryString += (objsearchSetting.propertyWidSearchMode.Count > 1) ? string.Format("({0}", (objsearchSetting.isNeedAnd) ? "&" : "|") : string.Empty;
            foreach (string key in objsearchSetting.propertyWidSearchMode.Keys)
            {
                queryString += GetFilterStrForAttr(key, objsearchSetting.propertyWidSearchMode[key]);
            }
            queryString += (objsearchSetting.propertyWidSearchMode.Count > 1) ? ")" : string.Empty;

            return queryString;
        }

        /*
         * This program will decompose the cumulative mode int value onto a list of individual SearchMode enum text values.
        */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetSearchModeOptListFromEnum(int code)
        {
            List<string> searchModes = new List<string>() { };

            try
            {
                var modeObj = Enum.GetValues(typeof(CommonLib.SearchMode));

                foreach (int mode in modeObj)
                {
                    if ((code & mode) == mode)
                    {
                        searchModes.Add(((CommonLib.SearchMode)mode).ToString());
                    }
                }
            }
            catch (Exception)
            {
            }

            return searchModes;
        }

        /// <summary>
        /// Counts person objects of class user in the domain of the current machine context,
        /// loading only name to keep each result small. Any failure, such as running outside a
        /// domain, returns 0, so 0 does not tell failure apart from an empty domain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetADUsersCount()
        {
            int usercount = 0;

            try
            {
                using (Domain domain = Domain.GetCurrentDomain())
                using (DirectoryEntry domainContEntry = domain.GetDirectoryEntry())
                using (var dSearcher = new DirectorySearcher(domainContEntry, "(&(objectClass=user)(objectCategory=person))", new string[] { "name" }))
                {
                    // Support for paging to reduce load
                    dSearcher.PageSize = 10000;

                    // Count enumerates every page, so the PageSize set above lets the count go
                    // past the server's size limit.
                    using (SearchResultCollection results = dSearcher.FindAll())
                        usercount = results.Count;
                }
            }
            catch (Exception)
            {
            }

            return usercount;
        }
    }
}
