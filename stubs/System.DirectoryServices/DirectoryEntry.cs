// Stand-in for the framework's System.DirectoryServices.DirectoryEntry: an object in the directory at an
// ADsPath (LDAP://server/DN, LDAP://DN, LDAP://server/<GUID=...>), bound over LDAP by Novell.Directory.Ldap.
// Other providers (IIS://) answer as on a Windows machine without them: COMException 0x80005000.
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
    public class DirectoryEntry : Component
    {
        string path = string.Empty;
        PropertyCollection properties;
        bool isNew;
        string dn;

        public DirectoryEntry() { }

        public DirectoryEntry(string path) : this(path, null, null) { }

        public DirectoryEntry(string path, string username, string password)
        {
            this.path = path;
            Username = username;
            Password = password;
        }

        public string Path
        {
            get { return path; }
            set { path = value; properties = null; dn = null; }
        }

        public string Username { get; set; }

        public string Password { get; set; }

        internal AdsPath Ads { get { return AdsPath.Parse(path); } }

        internal LdapServer Open()
        {
            return LdapServer.Open(Ads, Username, Password);
        }

        /// <summary>The object's DN; a serverless or GUID path is resolved by binding.</summary>
        internal string Dn
        {
            get
            {
                if (dn == null)
                {
                    string pathDn = Ads.Dn;
                    if (pathDn.Length > 0 && !pathDn.StartsWith("<"))
                        dn = pathDn;
                    else
                        Load();
                }
                return dn;
            }
        }

        /// <summary>Binds and reads all the object's attributes into the property cache.</summary>
        void Load()
        {
            AdsPath ads = Ads;
            using (LdapServer s = Open())
            {
                try
                {
                    string baseDn = ads.Dn.Length > 0 ? ads.Dn : s.RootDse("defaultNamingContext");
                    LdapEntry entry = s.Connection.Read(baseDn);
                    var cache = new PropertyCollection();
                    foreach (LdapAttribute a in entry.getAttributeSet())
                        cache.Load(a.Name, s.Values(a));
                    dn = entry.DN;
                    properties = cache;
                }
                catch (LdapException e)
                {
                    throw LdapServer.Error(e);
                }
            }
        }

        public PropertyCollection Properties
        {
            get
            {
                if (properties == null)
                {
                    if (isNew)
                        properties = new PropertyCollection();
                    else
                        Load();
                }
                return properties;
            }
        }

        /// <summary>Binding forces a round trip, as reading the ADSI object does on Windows.</summary>
        public object NativeObject
        {
            get
            {
                Load();
                return this;
            }
        }

        public Guid Guid
        {
            get { return new Guid((byte[])Properties["objectGUID"][0]); }
        }

        /// <summary>The relative name, e.g. "CN=Jane Doe".</summary>
        public string Name
        {
            get { return Dn.Split(new[] { ',' }, 2)[0]; }
        }

        public string SchemaClassName
        {
            get
            {
                PropertyValueCollection classes = Properties["objectClass"];
                return (string)classes[classes.Count - 1];
            }
        }

        public DirectoryEntries Children
        {
            get { return new DirectoryEntries(this); }
        }

        /// <summary>A child created by Children.Add: CommitChanges adds it with its objectClass.</summary>
        internal static DirectoryEntry NewChild(DirectoryEntry parent, string name, string schemaClassName)
        {
            string childDn = name + "," + parent.Dn;
            var child = new DirectoryEntry(parent.Ads.PathOf(childDn), parent.Username, parent.Password);
            child.isNew = true;
            child.dn = childDn;
            child.Properties["objectClass"].Add(schemaClassName);
            return child;
        }

        public void CommitChanges()
        {
            if (properties == null)
                return;
            using (LdapServer s = Open())
            {
                try
                {
                    if (isNew)
                        s.Connection.Add(new LdapEntry(dn, properties.Attributes()));
                    else
                    {
                        LdapModification[] mods = properties.Changes();
                        if (mods.Length > 0)
                            s.Connection.Modify(Dn, mods);
                    }
                }
                catch (LdapException e)
                {
                    throw LdapServer.Error(e);
                }
            }
            // A new object is read back whole (objectGUID and the rest the server gave it) on next use.
            if (isNew)
                properties = null;
            else
                properties.Committed();
            isNew = false;
        }

        public void MoveTo(DirectoryEntry newParent)
        {
            MoveTo(newParent, null);
        }

        public void MoveTo(DirectoryEntry newParent, string newName)
        {
            string rdn = newName ?? Name;
            string parentDn = newParent.Dn;
            Rename(rdn, parentDn);
        }

        public void Rename(string newName)
        {
            string[] parts = Dn.Split(new[] { ',' }, 2);
            Rename(newName, parts.Length > 1 ? parts[1] : string.Empty);
        }

        void Rename(string rdn, string parentDn)
        {
            string oldDn = Dn;
            using (LdapServer s = Open())
            {
                try
                {
                    s.Connection.Rename(oldDn, rdn, parentDn, true);
                }
                catch (LdapException e)
                {
                    throw LdapServer.Error(e);
                }
            }
            // The entry follows the object to its new place.
            PropertyCollection cache = properties;
            Path = Ads.PathOf(rdn + "," + parentDn);
            properties = cache;
        }

        /// <summary>Deletes the object and everything below it (the tree-delete control).</summary>
        public void DeleteTree()
        {
            string target = Dn;
            using (LdapServer s = Open())
            {
                try
                {
                    var cons = new LdapConstraints();
                    cons.setControls(new LdapControl("1.2.840.113556.1.4.805", true, null));
                    s.Connection.Delete(target, cons);
                }
                catch (LdapException e)
                {
                    throw LdapServer.Error(e);
                }
            }
        }

        /// <summary>ADSI methods: SetPassword sets unicodePwd.</summary>
        public object Invoke(string methodName, params object[] args)
        {
            if (Ads.Provider != "LDAP")
                throw LdapServer.UnknownProvider();
            if (!string.Equals(methodName, "SetPassword", StringComparison.OrdinalIgnoreCase))
                throw new COMException("Unknown name. (Exception from HRESULT: 0x80020006 (DISP_E_UNKNOWNNAME))", unchecked((int)0x80020006));
            string target = Dn;
            byte[] pwd = Encoding.Unicode.GetBytes("\"" + args[0] + "\"");
            using (LdapServer s = Open())
            {
                try
                {
                    s.Connection.Modify(target, new LdapModification(LdapModification.REPLACE, LdapServer.Attribute("unicodePwd", new object[] { pwd })));
                }
                catch (LdapException e)
                {
                    throw LdapServer.Error(e);
                }
            }
            return null;
        }

        /// <summary>Sets a property in the cache, as IADs.Put does.</summary>
        public void InvokeSet(string propertyName, params object[] args)
        {
            Properties[propertyName].Value = args.Length == 1 ? args[0] : args;
        }

        public ActiveDirectorySecurity ObjectSecurity
        {
            get
            {
                // Owner, group and DACL (the SD-flags control), as ADSI reads them by default.
                string target = Dn;
                using (LdapServer s = Open())
                {
                    try
                    {
                        var cons = new LdapSearchConstraints();
                        cons.setControls(new LdapControl("1.2.840.113556.1.4.801", true, LdapServer.ToSbytes(Ber.Sequence(Ber.Integer(7)))));
                        LdapEntry e = s.Connection.Read(target, new[] { "nTSecurityDescriptor" }, cons);
                        var sd = new ActiveDirectorySecurity();
                        sd.SetSecurityDescriptorBinaryForm(LdapServer.ToBytes(e.getAttribute("nTSecurityDescriptor").ByteValue));
                        return sd;
                    }
                    catch (LdapException e)
                    {
                        throw LdapServer.Error(e);
                    }
                }
            }
        }

        public void Close()
        {
            properties = null;
        }
    }
}
