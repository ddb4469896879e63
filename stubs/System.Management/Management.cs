// Stand-in for the framework's System.Management (the WMI client), for machines that have no WMI.
// Only the members this project calls. The answers come from Machine.cs: this computer's processes,
// environment, disks, operating system and computer through .NET; services, drivers, shares, sessions and
// user rights from machines/<computer>.xml. A computer with no such file answers as an unreachable one.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public enum ImpersonationLevel { Default, Impersonate }

    public enum AuthenticationLevel { Default }

    public class ConnectionOptions
    {
        public ImpersonationLevel Impersonation { get; set; }
        public AuthenticationLevel Authentication { get; set; }
        public bool EnablePrivileges { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class ObjectGetOptions { }

    public class InvokeMethodOptions { }

    public class ManagementException : SystemException
    {
        internal ManagementException(string message) : base(message) { }
    }

    public class ManagementPath
    {
        public ManagementPath(string path) { Path = path; }

        public string Path { get; set; }

        // "\\SERVER\root\cimv2" names SERVER; a path without a server ("\root\cimv2", "Win32_Process") is this computer.
        internal string Server
        {
            get
            {
                string p = (Path ?? string.Empty).Replace('/', '\\');
                if (!p.StartsWith(@"\\")) return ".";
                int end = p.IndexOf('\\', 2);
                return end < 0 ? p.Substring(2) : p.Substring(2, end - 2);
            }
        }
    }

    public class ManagementScope
    {
        public ManagementScope() { }

        public ManagementScope(string path) { Path = new ManagementPath(path); }

        public ManagementPath Path { get; set; }
        public ConnectionOptions Options { get; set; }

        internal string Server { get { return Path == null ? "." : Path.Server; } }

        public void Connect() { Machine.Open(Server); }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query) { QueryString = query; }

        public string QueryString { get; set; }
    }

    public class SelectQuery : ObjectQuery
    {
        public SelectQuery(string query) : base(query) { }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        readonly ManagementScope scope;
        readonly ObjectQuery query;

        public ManagementObjectSearcher(string queryString) : this(new ManagementScope(@"\\.\root\cimv2"), new ObjectQuery(queryString)) { }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(Machine.Open(scope.Server).Query(query.QueryString));
        }

        public void Dispose() { }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items) { this.items = items; }

        public int Count { get { return items.Count; } }

        public ManagementObjectEnumerator GetEnumerator() { return new ManagementObjectEnumerator(items); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            readonly List<ManagementObject> items;
            int index = -1;

            internal ManagementObjectEnumerator(List<ManagementObject> items) { this.items = items; }

            public ManagementBaseObject Current { get { return items[index]; } }
            object IEnumerator.Current { get { return Current; } }
            public bool MoveNext() { return ++index < items.Count; }
            public void Reset() { index = -1; }
            public void Dispose() { }
        }
    }

    public class PropertyData
    {
        readonly ManagementBaseObject owner;
        readonly string name;

        internal PropertyData(ManagementBaseObject owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }

        public object Value { get { return owner[name]; } }
    }

    public class PropertyDataCollection
    {
        readonly ManagementBaseObject owner;

        internal PropertyDataCollection(ManagementBaseObject owner) { this.owner = owner; }

        public PropertyData this[string propertyName] { get { return new PropertyData(owner, propertyName); } }
    }

    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementBaseObject() { }

        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!values.TryGetValue(propertyName, out value)) throw new ManagementException("Not found");
                return value;
            }
            set { values[propertyName] = value; }
        }

        public PropertyDataCollection Properties { get { return new PropertyDataCollection(this); } }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal Machine machine;
        internal string className;
        // The data file's element behind this object, or null for what .NET reads live.
        internal Xml.Linq.XElement element;
        // Every property, also those a SELECT list left out (WHERE and the methods read them).
        internal Dictionary<string, object> full;

        internal ManagementObject() { full = values; }

        public ManagementBaseObject GetMethodParameters(string methodName) { return new ManagementBaseObject(); }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            ManagementBaseObject outParameters = new ManagementBaseObject();
            outParameters["ReturnValue"] = machine.Invoke(this, methodName, inParameters ?? new ManagementBaseObject(), outParameters);
            return outParameters;
        }

        public object InvokeMethod(string methodName, object[] args)
        {
            ManagementBaseObject inParameters = new ManagementBaseObject();
            string[] names = Machine.ParameterNames(methodName);
            for (int i = 0; args != null && i < args.Length && i < names.Length; i++)
                inParameters[names[i]] = args[i];
            return machine.Invoke(this, methodName, inParameters, new ManagementBaseObject());
        }
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options) : this(scope.Server, path.Path) { }

        public ManagementClass(string scope, string path, ObjectGetOptions options) : this(new ManagementPath(scope).Server, path) { }

        ManagementClass(string server, string path)
        {
            machine = Machine.Open(server);
            className = path.Substring(path.LastIndexOf(':') + 1);
        }
    }
}
