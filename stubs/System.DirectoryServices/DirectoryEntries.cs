// Stand-in for the framework's System.DirectoryServices.DirectoryEntries: the children of a DirectoryEntry
// (a one-level LDAP search), Find and Add.
using System.Collections;
using System.Collections.Generic;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
    public class DirectoryEntries : IEnumerable
    {
        readonly DirectoryEntry parent;

        internal DirectoryEntries(DirectoryEntry parent)
        {
            this.parent = parent;
        }

        /// <summary>The child with the relative name (e.g. "CN=x"); throws when there is none of that class.</summary>
        public DirectoryEntry Find(string name, string schemaClassName)
        {
            var child = new DirectoryEntry(parent.Ads.PathOf(name + "," + parent.Dn), parent.Username, parent.Password);
            object bound = child.NativeObject;
            if (schemaClassName != null && !child.Properties["objectClass"].Contains(schemaClassName))
                throw new DirectoryServicesCOMException("There is no such object on the server.", unchecked((int)0x80072030), null);
            return child;
        }

        /// <summary>A new child of the class; it is created in the directory by its CommitChanges.</summary>
        public DirectoryEntry Add(string name, string schemaClassName)
        {
            return DirectoryEntry.NewChild(parent, name, schemaClassName);
        }

        public IEnumerator GetEnumerator()
        {
            string baseDn = parent.Dn;
            var children = new List<DirectoryEntry>();
            using (LdapServer s = parent.Open())
            {
                try
                {
                    foreach (LdapEntry e in s.Search(baseDn, LdapConnection.SCOPE_ONE, "(objectClass=*)", new[] { "1.1" }, 1000, 0))
                        children.Add(new DirectoryEntry(parent.Ads.PathOf(e.DN), parent.Username, parent.Password));
                }
                catch (LdapException e)
                {
                    throw LdapServer.Error(e);
                }
            }
            return children.GetEnumerator();
        }
    }
}
