// Stand-in for the framework's System.DirectoryServices.AccountManagement.PrincipalContext (Mono has no
// such assembly): a context on a domain, whose ConnectedServer is the domain controller it reached. The
// current domain's controller is ADNM_DOMAIN_CONTROLLER (as for the System.DirectoryServices stand-in);
// another domain is reached at its own DNS name, as AD domains answer there.
using System.DirectoryServices;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1,
        ApplicationDirectory = 2
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType) : this(contextType, null) { }

        public PrincipalContext(ContextType contextType, string name)
        {
            if (contextType != ContextType.Domain)
                throw new NotSupportedException("Only domain contexts are served here.");
            string current = Environment.GetEnvironmentVariable("ADNM_DOMAIN");
            if (string.IsNullOrEmpty(name))
                name = current;
            if (string.IsNullOrEmpty(name))
                throw new PrincipalServerDownException("The server could not be contacted.");
            string server = name;
            string dc = Environment.GetEnvironmentVariable("ADNM_DOMAIN_CONTROLLER");
            if (string.Equals(name, current, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(dc))
                server = dc;
            try
            {
                // Binding to the domain's root as the logged-on user proves the controller answers.
                object bound = new DirectoryEntry("LDAP://" + server).NativeObject;
            }
            catch (Exception e)
            {
                throw new PrincipalServerDownException("The server could not be contacted.", e);
            }
            ContextType = contextType;
            Name = name;
            ConnectedServer = server;
        }

        public ContextType ContextType { get; private set; }

        public string Name { get; private set; }

        public string ConnectedServer { get; private set; }

        public void Dispose() { }
    }

    [Serializable]
    public class PrincipalServerDownException : Exception
    {
        public PrincipalServerDownException(string message) : base(message) { }

        public PrincipalServerDownException(string message, Exception innerException) : base(message, innerException) { }
    }
}
