// Stand-in for the framework's System.DirectoryServices.PropertyCollection and PropertyValueCollection:
// the property cache of a DirectoryEntry, loaded from the server on first use; changes are kept until
// CommitChanges sends them.
using System.Collections;
using System.Collections.Generic;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
    public class PropertyCollection
    {
        readonly Dictionary<string, PropertyValueCollection> values = new Dictionary<string, PropertyValueCollection>(StringComparer.OrdinalIgnoreCase);

        internal PropertyCollection() { }

        public PropertyValueCollection this[string propertyName]
        {
            get
            {
                PropertyValueCollection v;
                if (!values.TryGetValue(propertyName, out v))
                    values[propertyName] = v = new PropertyValueCollection(propertyName);
                return v;
            }
        }

        public bool Contains(string propertyName)
        {
            PropertyValueCollection v;
            return values.TryGetValue(propertyName, out v) && v.Count > 0;
        }

        internal void Load(string name, object[] loaded)
        {
            this[name].Load(loaded);
        }

        /// <summary>The modifications that CommitChanges sends for an existing object.</summary>
        internal LdapModification[] Changes()
        {
            var mods = new List<LdapModification>();
            foreach (PropertyValueCollection v in values.Values)
                mods.AddRange(v.Changes());
            return mods.ToArray();
        }

        /// <summary>The attributes of a new object.</summary>
        internal LdapAttributeSet Attributes()
        {
            var set = new LdapAttributeSet();
            foreach (PropertyValueCollection v in values.Values)
                if (v.Count > 0)
                    set.Add(LdapServer.Attribute(v.PropertyName, v));
            return set;
        }

        internal void Committed()
        {
            foreach (PropertyValueCollection v in values.Values)
                v.Committed();
        }
    }

    public class PropertyValueCollection : CollectionBase
    {
        bool replaced;
        readonly List<object> added = new List<object>();
        readonly List<object> removed = new List<object>();

        internal PropertyValueCollection(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }

        public object this[int index]
        {
            get { return InnerList[index]; }
            set { List[index] = value; }
        }

        /// <summary>null for no value, the value itself for one, object[] for several.</summary>
        public object Value
        {
            get
            {
                if (Count == 0)
                    return null;
                if (Count == 1)
                    return InnerList[0];
                return InnerList.ToArray();
            }
            set
            {
                InnerList.Clear();
                if (value is object[])
                    InnerList.AddRange((object[])value);
                else if (value != null)
                    InnerList.Add(value);
                replaced = true;
            }
        }

        public int Add(object value)
        {
            return List.Add(value);
        }

        public void Remove(object value)
        {
            List.Remove(value);
        }

        public bool Contains(object value)
        {
            return InnerList.Contains(value);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            if (!replaced)
                added.Add(value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            if (!replaced)
                removed.Add(value);
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            replaced = true;
        }

        protected override void OnClearComplete()
        {
            replaced = true;
        }

        internal void Load(object[] loaded)
        {
            InnerList.Clear();
            InnerList.AddRange(loaded);
            Committed();
        }

        internal IEnumerable<LdapModification> Changes()
        {
            // Added values only: ADD; removed values only: DELETE; anything else: REPLACE with the whole set.
            if (replaced || (added.Count > 0 && removed.Count > 0))
                yield return new LdapModification(LdapModification.REPLACE, LdapServer.Attribute(PropertyName, InnerList));
            else if (added.Count > 0)
                yield return new LdapModification(LdapModification.ADD, LdapServer.Attribute(PropertyName, added));
            else if (removed.Count > 0)
                yield return new LdapModification(LdapModification.DELETE, LdapServer.Attribute(PropertyName, removed));
        }

        internal void Committed()
        {
            replaced = false;
            added.Clear();
            removed.Clear();
        }
    }
}
