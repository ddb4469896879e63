// Stand-in for the framework's System.DirectoryServices.DirectorySearcher and its results (SearchResult,
// SearchResultCollection, ResultPropertyCollection, ResultPropertyValueCollection, SearchScope): an LDAP
// search below a DirectoryEntry by Novell.Directory.Ldap, paged when PageSize is set, with deleted objects
// when Tombstone is set.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
    public enum SearchScope
    {
        Base = 0,
        OneLevel = 1,
        Subtree = 2
    }

    public class DirectorySearcher : Component
    {
        string filter = "(objectClass=*)";

        public DirectorySearcher(DirectoryEntry searchRoot) : this(searchRoot, null, null) { }

        public DirectorySearcher(DirectoryEntry searchRoot, string filter) : this(searchRoot, filter, null) { }

        public DirectorySearcher(DirectoryEntry searchRoot, string filter, string[] propertiesToLoad)
        {
            SearchRoot = searchRoot;
            Filter = filter;
            PropertiesToLoad = new StringCollection();
            if (propertiesToLoad != null)
                PropertiesToLoad.AddRange(propertiesToLoad);
            SearchScope = SearchScope.Subtree;
            CacheResults = true;
        }

        public DirectoryEntry SearchRoot { get; set; }

        /// <summary>An LDAP filter; one given without its outer parentheses gets them, as in ADSI.</summary>
        public string Filter
        {
            get { return filter; }
            set
            {
                string f = string.IsNullOrEmpty(value) ? "(objectClass=*)" : value.Trim();
                filter = f.StartsWith("(") ? f : "(" + f + ")";
            }
        }

        public StringCollection PropertiesToLoad { get; private set; }

        public SearchScope SearchScope { get; set; }

        public int PageSize { get; set; }

        /// <summary>Results are always read whole; kept for callers that set it.</summary>
        public bool CacheResults { get; set; }

        public bool Tombstone { get; set; }

        public SearchResultCollection FindAll()
        {
            return Find(0);
        }

        public SearchResult FindOne()
        {
            SearchResultCollection found = Find(1);
            return found.Count == 0 ? null : found[0];
        }

        SearchResultCollection Find(int sizeLimit)
        {
            AdsPath ads = SearchRoot.Ads;
            string baseDn = ads.Dn;
            var attrs = new string[PropertiesToLoad.Count];
            PropertiesToLoad.CopyTo(attrs, 0);
            var results = new List<SearchResult>();
            using (LdapServer s = SearchRoot.Open())
            {
                try
                {
                    if (baseDn.Length == 0)
                        baseDn = s.RootDse("defaultNamingContext");
                    var controls = new List<LdapControl>();
                    if (Tombstone)
                        controls.Add(new LdapControl("1.2.840.113556.1.4.417", true, null));
                    foreach (LdapEntry e in s.Search(baseDn, (int)SearchScope, filter, attrs.Length == 0 ? null : attrs, PageSize, sizeLimit, controls.ToArray()))
                    {
                        var props = new ResultPropertyCollection();
                        foreach (LdapAttribute a in e.getAttributeSet())
                            props.Set(a.Name, s.Values(a));
                        props.Set("adspath", new object[] { ads.PathOf(e.DN) });
                        results.Add(new SearchResult(ads.PathOf(e.DN), props));
                    }
                }
                catch (LdapException e)
                {
                    throw LdapServer.Error(e);
                }
            }
            return new SearchResultCollection(results);
        }
    }

    public class SearchResult
    {
        internal SearchResult(string path, ResultPropertyCollection properties)
        {
            Path = path;
            Properties = properties;
        }

        public string Path { get; private set; }

        public ResultPropertyCollection Properties { get; private set; }
    }

    public class SearchResultCollection : MarshalByRefObject, ICollection, IEnumerable, IDisposable
    {
        readonly List<SearchResult> results;

        internal SearchResultCollection(List<SearchResult> results)
        {
            this.results = results;
        }

        public int Count { get { return results.Count; } }

        public SearchResult this[int index] { get { return results[index]; } }

        public IEnumerator GetEnumerator() { return results.GetEnumerator(); }

        public void Dispose() { }

        object ICollection.SyncRoot { get { return this; } }

        bool ICollection.IsSynchronized { get { return false; } }

        void ICollection.CopyTo(Array array, int index) { ((ICollection)results).CopyTo(array, index); }
    }

    /// <summary>The properties of a search result, by lower-cased name.</summary>
    public class ResultPropertyCollection : DictionaryBase
    {
        internal ResultPropertyCollection() { }

        internal void Set(string name, object[] values)
        {
            Dictionary[name.ToLowerInvariant()] = new ResultPropertyValueCollection(values);
        }

        /// <summary>The values of the property; an empty collection when the result lacks it.</summary>
        public ResultPropertyValueCollection this[string name]
        {
            get
            {
                var v = (ResultPropertyValueCollection)Dictionary[name.ToLowerInvariant()];
                return v ?? new ResultPropertyValueCollection(new object[0]);
            }
        }

        public bool Contains(string propertyName)
        {
            return Dictionary.Contains(propertyName.ToLowerInvariant());
        }
    }

    public class ResultPropertyValueCollection : ReadOnlyCollectionBase
    {
        internal ResultPropertyValueCollection(object[] values)
        {
            InnerList.AddRange(values);
        }

        public object this[int index] { get { return InnerList[index]; } }
    }
}
