using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using CommonLib;

namespace SELNELIAService
{
    /// <summary>
    /// Static helpers that turn picker requests into LDAP searches against a domain controller
    /// chosen per managed scope; every public method returns an empty result on failure instead of
    /// throwing, after writing the message to the console.
    /// </summary>
    public class ObjectPickerUtil
    {
        //global dictionary to save scope with dc tagged as connected
        public static Dictionary<string, string> ScopesWithConnectedDC = new Dictionary<string, string>();

        //function to fetch ouou or container objects          
        public static DataTable GetOUAndContainerObjPropertiesFromDN(string distinguishedName, string managedScope)
        {
            var dt = new DataTable("data_hierarchial");
            try
            {
                string connectedDC = string.Empty;
                var scopeMgnt = ServiceHelpUtil.GetOptimizedDC(managedScope, out connectedDC);
                string bindDomainLadpPath = string.Format("LDAP://{0}{1}", string.IsNullOrEmpty(connectedDC) ? string.Empty : (connectedDC + "/"),
                                                distinguishedName);
                using (DirectoryEntry domain = new DirectoryEntry(bindDomainLadpPath, scopeMgnt.Username, scopeMgnt.Password))
                //get the collection of OUs/container thats a one level below from this domain DN
                using (DirectorySearcher searchForChildOUs = new DirectorySearcher(domain))
                {
                // The scope is one level, so only the direct child OUs and containers are
                // returned, which keeps each expand step of the tree cheap.
                searchForChildOUs.Filter = "(|(ObjectCategory=container)(ObjectCategory=organizationalunit))";
                searchForChildOUs.SearchScope = SearchScope.OneLevel;
                //ensure that columns are present in datatable even if nothing is found
                dt.Columns.Add("distinguishedName");
                // The cn column is filled from the cn attribute when the result has one, and is
                // left empty otherwise.
                dt.Columns.Add("cn");
                dt.Columns.Add("objectGUID");
                using (SearchResultCollection childResults = searchForChildOUs.FindAll())
                foreach (SearchResult oSearchResult in childResults)
                {
                    var data = new List<string>();
                    // A result with no distinguishedName or objectGUID throws here, which ends the
                    // loop; the caller then gets the rows collected before it.
                    data.Add(oSearchResult.Properties["distinguishedName"][0].ToString());
                    data.Add(oSearchResult.Properties.Contains("cn") ? oSearchResult.Properties["cn"][0].ToString() : string.Empty);
                    var guid = (byte[])(oSearchResult.Properties["objectGUID"][0]);
                    data.Add(new Guid(guid).ToString());
                    dt.Rows.Add(data.ToArray());
                }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return dt;
        }
        //function to fetch ou/container/user/group objects          
        public static DataTable GetADobjProperties(string scopeDN, ObjectType objectType, string keyword, string managedScope)
        {
            var dt = new DataTable("Obj_Props");
            try
            {
                string connectedDC = string.Empty;
                var scopeMgnt = ServiceHelpUtil.GetOptimizedDC(managedScope, out connectedDC);
                // The host part is written only when connectedDC is set, as in the other two
                // methods.
                string bindLdapPath = string.Format("LDAP://{0}{1}", string.IsNullOrEmpty(connectedDC) ? string.Empty : (connectedDC + "/"), scopeDN);
                using (var rootEntry = new DirectoryEntry(bindLdapPath, scopeMgnt.Username, scopeMgnt.Password))
                using (var searcher = new DirectorySearcher(rootEntry))
                {
                    SearchSetting searchSetting = SearchSetting.GetInstanceFromXmlString(ServiceHelpUtil.LoadSettings(ConstString.SearchSettingsXmlFileName));
                    var objSearchSetting = searchSetting.searchPars;
                    var searchProps = new List<string>(objSearchSetting[objectType].propColList.Keys);
                    // objectguid is forced into the column list at position 0, so every row
                    // carries an identifier even when the settings leave it out. The match is
                    // case-sensitive, so a key that differs only in case would produce a second
                    // column.
                    var isObjectGUIDPresent = searchProps.Contains("objectguid");
                    if (!isObjectGUIDPresent)
                        searchProps.Insert(0, "objectguid");
                    foreach (var s in searchProps)
                    {
                        dt.Columns.Add(s);
                    }
                    searcher.Filter = GetFilterQueryString(objSearchSetting[objectType], keyword);
                    searcher.SearchScope = SearchScope.Subtree;
                    using (SearchResultCollection results = searcher.FindAll())
                    foreach (SearchResult oSearchResult in results)
                    {
                        var data = new List<string>();
                        foreach (var s in searchProps)
                        {
                            var prop = string.Empty;
                            if (oSearchResult.Properties.Contains(s))
                            {
                                // objectGUID comes back as raw bytes, so it is turned into Guid
                                // text here instead of being read with ToString.
                                if (s.ToLower().Equals("objectguid"))
                                {
                                    var guid = (byte[])(oSearchResult.Properties["objectGUID"][0]);
                                    prop = new Guid(guid).ToString();
                                }
                                else
                                    prop = oSearchResult.Properties[s][0].ToString();
                            }
                            // An attribute missing from a result is stored as an empty string,
                            // which keeps every row the same width as the columns.
                            data.Add(prop);
                        }
                        dt.Rows.Add(data.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return dt;
        }

         //function to return total no. of objects inside OU         
        public static int GetTotalObjects(string scopeDN, ObjectType objectType)
        {
            var objCountScope = 0;            
            // The cache key is the lower-cased DN together with objectType, so each type is
            // counted and stored on its own for a scope.
            // A failed search stores nothing, so it returns 0 and is tried again next time.
            var countKey = scopeDN.ToLower() + "|" + objectType;
            if (!ServiceHelpUtil.ScopesWithCount.ContainsKey(countKey))
            {
                try
                {
                    string connectedDC = string.Empty;
                    var scopeMgnt = ServiceHelpUtil.GetOptimizedDC(scopeDN, out connectedDC);
                    string bindLdapPath = string.Format("LDAP://{0}{1}", string.IsNullOrEmpty(connectedDC) ? string.Empty : connectedDC + "/", scopeDN);
                    using (var rootEntry = new DirectoryEntry(bindLdapPath, scopeMgnt.Username, scopeMgnt.Password))
                    {
                        var searcher = new DirectorySearcher(rootEntry);
                        // The count uses only the object category, with no keyword, so it covers
                        // every object of that type anywhere below scopeDN.
                        searcher.Filter = "(ObjectCategory=" + objectType + ")";
                        searcher.SearchScope = SearchScope.Subtree;
                        // CacheResults is turned off because only Count is read, so there is no
                        // need to keep the result set on the client.
                        searcher.CacheResults = false;
                        searcher.PageSize = 1000;
                        objCountScope = searcher.FindAll().Count;
                        ServiceHelpUtil.ScopesWithCount[countKey] = objCountScope;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            else
                objCountScope = ServiceHelpUtil.ScopesWithCount[countKey];
            return objCountScope;
        }

        //function to get the search fitler query string for a specified type         
        public static string GetFilterQueryString(ObjTypeSearchSetting objsearchSetting, string keyword)
        {
            string res = string.Empty;

            //create an inner filter query to match the object type - user,ou,container etc. and add "&" operator.
            res = "(&(ObjectCategory=" + objsearchSetting.objType + ")";

            //add a query for property fitler
            res += SearchFilterQueryStrSupportFunction(objsearchSetting);

            res += ")";

            //update the keyword to the string
            res = string.Format(res, EscapeLdapFilterValue(keyword));

            return res;
        }
        //function to support search filter querty string formation         
        static string SearchFilterQueryStrSupportFunction(ObjTypeSearchSetting objsearchSetting)
        {
            var res = string.Empty;
            foreach (var v in objsearchSetting.propertyWidSearchMode.Keys)
            {
                //get the option string set
                var optionList = GetSearchModeOptListFromEnum(objsearchSetting.propertyWidSearchMode[v]);
                //if multiple values are there then use a operator accder to isNeedAnd which is yes NEED and --> & else OR --> |
                res += optionList.Count > 1 ? String.Format("({0}", objsearchSetting.isNeedAnd ? "&" : "|") : string.Empty;

                foreach (var s in optionList)
                {
                    // These are separate ifs rather than else-ifs, so a code holding several modes
                    // adds one clause for each of them.
                    if (s.Equals(SearchMode.Equals.ToString()))
                        res += "(" + v + "={0})";
                    if (s.Equals(SearchMode.EndsWith.ToString()))
                        res += "(" + v + "=*{0})";
                    if (s.Equals(SearchMode.Contains.ToString()))
                        res += "(" + v + "=*{0}*)";
                    if (s.Equals(SearchMode.StartsWith.ToString()))
                        res += "(" + v + "={0}*)";
                    if (s.Equals(SearchMode.NotContains.ToString()))
                        res += "(!(" + v + "=*{0}*))";

                }

                //if multiple values are there then need to close the query with --> & else OR --> ) which is closing parenthesis
                res += optionList.Count > 1 ? ")" : string.Empty;
            }
            return res;
        }
        //function to match the integer code with an option string
        static List<string> GetSearchModeOptListFromEnum(int code)
        {
            var res = new List<string>();
            try
            {
                // The modes are treated as bit flags, so a code carries every mode whose bits are
                // all set in it. A mode with value zero would match every code.
                foreach (int value in Enum.GetValues(typeof(SearchMode)))
                    if ((code & value) == value)
                        res.Add(((SearchMode)value).ToString());
            }
            catch (Exception)
            {
            }
            return res;
        }

        public static string GetQueryStrForAttribute(string attr, int code, string keyWord,ObjectType objType)
        {
            string res = string.Empty;

            res = "(&(ObjectCategory=" + objType + ")";

            res += GetFilterStrForAttr(attr, code);

            res += ")";

            res = string.Format(res, EscapeLdapFilterValue(keyWord));
            return res;
        }

        static string GetFilterStrForAttr(string attr, int code)
        {
            string res=string.Empty;
            
            //get the option string set
            var optionList = GetSearchModeOptListFromEnum(code);
            foreach (var s in optionList)
            {
                if ((s.Equals(SearchMode.Equals.ToString())))
                    res += "(" + attr + "={0})";
                if (s.Equals(SearchMode.NotContains.ToString()))
                    res += "(!(" + attr + "=*{0}*))";
                if (s.Equals(SearchMode.Contains.ToString()))
                    res += "(" + attr + "=*{0}*)";
                if (s.Equals(SearchMode.EndsWith.ToString()))
                    res += "(" + attr + "=*{0})";
                if (s.Equals(SearchMode.StartsWith.ToString()))
                    res += "(" + attr + "={0}*)";                
            }
       
            return res;
        }

        //escape the characters that would change the structure of a search filter
        static string EscapeLdapFilterValue(string value)
        {
            // A null or empty keyword is handed back as it is, and string.Format then leaves the
            // {0} spots empty.
            if (string.IsNullOrEmpty(value))
                return value;
            // The backslash has to be replaced first, otherwise the backslashes added for the
            // other characters would be escaped a second time. For example "a(b" becomes "a\28b".
            // The asterisk is left alone, so a keyword holding one still acts as a wildcard inside
            // the pattern.
            return value.Replace("\\", "\\5c").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }
    }
}
