// Stand-in for the framework's System.DirectoryServices.ActiveDirectory.ActiveDirectorySchema,
// ActiveDirectorySchemaClass, ActiveDirectorySchemaProperty and ReadOnlyActiveDirectorySchemaPropertyCollection:
// the current domain's schema read over LDAP. A class's properties include those of its superclasses and
// auxiliary classes, as on Windows.
using System.Collections;
using System.Collections.Generic;
using Novell.Directory.Ldap;

namespace System.DirectoryServices.ActiveDirectory
{
    public class ActiveDirectorySchema : IDisposable
    {
        readonly string schemaDn;

        ActiveDirectorySchema(string schemaDn)
        {
            this.schemaDn = schemaDn;
        }

        public static ActiveDirectorySchema GetCurrentSchema()
        {
            Domain.GetCurrentDomain();
            return new ActiveDirectorySchema(Domain.Root("schemaNamingContext"));
        }

        /// <summary>The class with that lDAPDisplayName; ActiveDirectoryObjectNotFoundException when the schema has none.</summary>
        public ActiveDirectorySchemaClass FindClass(string ldapDisplayName)
        {
            var mandatory = new List<string>();
            var optional = new List<string>();
            using (LdapServer s = LdapServer.Open(AdsPath.Parse("LDAP://" + LdapServer.DefaultServer), null, null))
            {
                try
                {
                    if (!Collect(s, ldapDisplayName, mandatory, optional, new List<string>()))
                        throw new ActiveDirectoryObjectNotFoundException("The specified schema class does not exist.", typeof(ActiveDirectorySchemaClass), ldapDisplayName);
                }
                catch (LdapException e)
                {
                    throw LdapServer.Error(e);
                }
            }
            return new ActiveDirectorySchemaClass(ldapDisplayName, mandatory, optional);
        }

        bool Collect(LdapServer s, string className, List<string> mandatory, List<string> optional, List<string> seen)
        {
            if (seen.Contains(className))
                return true;
            seen.Add(className);
            List<LdapEntry> found = s.Search(schemaDn, LdapConnection.SCOPE_ONE,
                "(&(objectClass=classSchema)(lDAPDisplayName=" + className + "))", null, 0, 0);
            if (found.Count == 0)
                return false;
            LdapEntry c = found[0];
            Add(c, mandatory, "mustContain", "systemMustContain");
            Add(c, optional, "mayContain", "systemMayContain");
            foreach (string related in new[] { "subClassOf", "auxiliaryClass", "systemAuxiliaryClass" })
            {
                LdapAttribute a = c.getAttribute(related);
                if (a != null)
                    foreach (string name in a.StringValueArray)
                        Collect(s, name, mandatory, optional, seen);
            }
            return true;
        }

        static void Add(LdapEntry c, List<string> to, params string[] attributes)
        {
            foreach (string attribute in attributes)
            {
                LdapAttribute a = c.getAttribute(attribute);
                if (a != null)
                    foreach (string name in a.StringValueArray)
                        if (!to.Contains(name))
                            to.Add(name);
            }
        }

        public void Dispose() { }
    }

    public class ActiveDirectorySchemaClass : IDisposable
    {
        internal ActiveDirectorySchemaClass(string name, List<string> mandatory, List<string> optional)
        {
            Name = name;
            MandatoryProperties = new ReadOnlyActiveDirectorySchemaPropertyCollection(mandatory);
            OptionalProperties = new ReadOnlyActiveDirectorySchemaPropertyCollection(optional);
        }

        public string Name { get; private set; }

        public ReadOnlyActiveDirectorySchemaPropertyCollection MandatoryProperties { get; private set; }

        public ReadOnlyActiveDirectorySchemaPropertyCollection OptionalProperties { get; private set; }

        public override string ToString() { return Name; }

        public void Dispose() { }
    }

    public class ActiveDirectorySchemaProperty : IDisposable
    {
        internal ActiveDirectorySchemaProperty(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString() { return Name; }

        public void Dispose() { }
    }

    public class ReadOnlyActiveDirectorySchemaPropertyCollection : ReadOnlyCollectionBase
    {
        internal ReadOnlyActiveDirectorySchemaPropertyCollection(List<string> names)
        {
            foreach (string name in names)
                InnerList.Add(new ActiveDirectorySchemaProperty(name));
        }

        public ActiveDirectorySchemaProperty this[int index] { get { return (ActiveDirectorySchemaProperty)InnerList[index]; } }
    }
}
