// Stand-in for the framework's System.DirectoryServices.ActiveDirectory.Domain, ActiveDirectoryPartition and
// ActiveDirectoryObjectNotFoundException: the domain this machine belongs to, which here is the one named by
// ADNM_DOMAIN and served by ADNM_DOMAIN_CONTROLLER (see LdapServer.cs); none when ADNM_DOMAIN is unset.
using Novell.Directory.Ldap;

namespace System.DirectoryServices.ActiveDirectory
{
    public abstract class ActiveDirectoryPartition : IDisposable
    {
        internal ActiveDirectoryPartition(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public abstract DirectoryEntry GetDirectoryEntry();

        public void Dispose() { }
    }

    public class Domain : ActiveDirectoryPartition
    {
        readonly string server;
        readonly string dn;

        Domain(string name, string server, string dn) : base(name)
        {
            this.server = server;
            this.dn = dn;
        }

        /// <summary>The domain of this machine, found through its domain controller.</summary>
        public static Domain GetCurrentDomain()
        {
            if (string.IsNullOrEmpty(LdapServer.CurrentDomain))
                throw new ActiveDirectoryObjectNotFoundException("Current security context is not associated with an Active Directory domain or forest.", typeof(Domain), null);
            string domainDn = Root("defaultNamingContext");
            return new Domain(LdapServer.DnsName(domainDn), LdapServer.DefaultServer, domainDn);
        }

        /// <summary>Reads the current domain controller's RootDSE as the logged-on user.</summary>
        internal static string Root(string attribute)
        {
            try
            {
                using (LdapServer s = LdapServer.Open(AdsPath.Parse("LDAP://" + LdapServer.DefaultServer), null, null))
                    return s.RootDse(attribute);
            }
            catch (Exception e)
            {
                if (!(e is LdapException || e is DirectoryServicesCOMException))
                    throw;
                throw new ActiveDirectoryObjectNotFoundException("The specified domain does not exist or cannot be contacted.", typeof(Domain), LdapServer.CurrentDomain);
            }
        }

        /// <summary>The domain's root object, bound as the logged-on user.</summary>
        public override DirectoryEntry GetDirectoryEntry()
        {
            return new DirectoryEntry("LDAP://" + server + "/" + dn);
        }
    }

    [Serializable]
    public class ActiveDirectoryObjectNotFoundException : Exception
    {
        public ActiveDirectoryObjectNotFoundException(string message, Type type, string name) : base(message)
        {
            Type = type;
            Name = name;
        }

        public Type Type { get; private set; }

        public string Name { get; private set; }
    }
}
