// Stand-in for IIS's management API (Microsoft.Web.Administration). IIS is a host these machines
// lack: the sites, applications and application pools are kept plainly in an XML file,
// ~/.config/Microsoft.Web.Administration/applicationHost.xml (ApplicationData), read when a
// ServerManager is made and written by CommitChanges, so what is created can be found and removed again.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public enum ProcessModelIdentityType { LocalSystem = 0, LocalService = 1, NetworkService = 2, SpecificUser = 3, ApplicationPoolIdentity = 4 }

    public enum ManagedPipelineMode { Integrated = 0, Classic = 1 }

    public sealed class ServerManager : IDisposable
    {
        internal static string ConfigurationPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "Microsoft.Web.Administration", "applicationHost.xml");
            }
        }

        public ServerManager()
        {
            Sites = new SiteCollection();
            ApplicationPools = new ApplicationPoolCollection();
            if (!File.Exists(ConfigurationPath))
                return;

            XElement root = XDocument.Load(ConfigurationPath).Root;
            foreach (XElement p in root.Elements("applicationPool"))
            {
                ApplicationPool pool = ApplicationPools.Add((string)p.Attribute("name"));
                pool.ProcessModel.IdentityType = (ProcessModelIdentityType)Enum.Parse(typeof(ProcessModelIdentityType), (string)p.Attribute("identityType"));
                pool.ManagedRuntimeVersion = (string)p.Attribute("managedRuntimeVersion");
                pool.ManagedPipelineMode = (ManagedPipelineMode)Enum.Parse(typeof(ManagedPipelineMode), (string)p.Attribute("managedPipelineMode"));
                pool.AutoStart = (bool)p.Attribute("autoStart");
                pool.Enable32BitAppOnWin64 = (bool)p.Attribute("enable32BitAppOnWin64");
            }
            foreach (XElement s in root.Elements("site"))
            {
                Site site = new Site((string)s.Attribute("name"), (long)s.Attribute("id"), (string)s.Attribute("protocol"), (string)s.Attribute("bindingInformation"));
                site.ServerAutoStart = (bool)s.Attribute("serverAutoStart");
                site.ApplicationDefaults.ApplicationPoolName = (string)s.Attribute("applicationPool");
                foreach (XElement a in s.Elements("application"))
                    site.Applications.Add((string)a.Attribute("path"), (string)a.Attribute("physicalPath")).ApplicationPoolName = (string)a.Attribute("applicationPool");
                Sites.Items.Add(site);
            }
        }

        public SiteCollection Sites { get; private set; }
        public ApplicationPoolCollection ApplicationPools { get; private set; }

        /// <summary>Writes the sites and application pools to the configuration file.</summary>
        public void CommitChanges()
        {
            XElement root = new XElement("applicationHost",
                ApplicationPools.Select(p => new XElement("applicationPool",
                    new XAttribute("name", p.Name),
                    new XAttribute("identityType", p.ProcessModel.IdentityType),
                    new XAttribute("managedRuntimeVersion", p.ManagedRuntimeVersion ?? string.Empty),
                    new XAttribute("managedPipelineMode", p.ManagedPipelineMode),
                    new XAttribute("autoStart", p.AutoStart),
                    new XAttribute("enable32BitAppOnWin64", p.Enable32BitAppOnWin64))),
                Sites.Select(s => new XElement("site",
                    new XAttribute("name", s.Name),
                    new XAttribute("id", s.Id),
                    new XAttribute("protocol", s.Protocol),
                    new XAttribute("bindingInformation", s.BindingInformation),
                    new XAttribute("serverAutoStart", s.ServerAutoStart),
                    new XAttribute("applicationPool", s.ApplicationDefaults.ApplicationPoolName ?? string.Empty),
                    s.Applications.Select(a => new XElement("application",
                        new XAttribute("path", a.Path),
                        new XAttribute("physicalPath", a.PhysicalPath),
                        new XAttribute("applicationPool", a.ApplicationPoolName ?? string.Empty))))));
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationPath));
            new XDocument(root).Save(ConfigurationPath);
        }

        public void Dispose()
        {
        }
    }

    public sealed class ApplicationPoolProcessModel
    {
        public ProcessModelIdentityType IdentityType { get; set; }
    }

    public sealed class ApplicationPool
    {
        internal ApplicationPool(string name)
        {
            Name = name;
            ProcessModel = new ApplicationPoolProcessModel { IdentityType = ProcessModelIdentityType.ApplicationPoolIdentity };
        }

        public string Name { get; private set; }
        public ApplicationPoolProcessModel ProcessModel { get; private set; }
        public string ManagedRuntimeVersion { get; set; }
        public ManagedPipelineMode ManagedPipelineMode { get; set; }
        public bool AutoStart { get; set; }
        public bool Enable32BitAppOnWin64 { get; set; }
    }

    public sealed class ApplicationPoolCollection : IEnumerable<ApplicationPool>
    {
        private readonly List<ApplicationPool> items = new List<ApplicationPool>();

        public ApplicationPool Add(string name)
        {
            if (items.Any(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
                throw new InvalidOperationException("Cannot add duplicate collection entry of type 'add' with unique key attribute 'name' set to '" + name + "'");
            ApplicationPool pool = new ApplicationPool(name);
            items.Add(pool);
            return pool;
        }

        public void Remove(ApplicationPool element) { items.Remove(element); }

        public IEnumerator<ApplicationPool> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public sealed class ApplicationDefaults
    {
        public string ApplicationPoolName { get; set; }
    }

    public sealed class Application
    {
        internal Application(string path, string physicalPath)
        {
            Path = path;
            PhysicalPath = physicalPath;
        }

        public string Path { get; private set; }
        public string PhysicalPath { get; private set; }
        public string ApplicationPoolName { get; set; }
    }

    public sealed class ApplicationCollection : IEnumerable<Application>
    {
        private readonly List<Application> items = new List<Application>();

        public Application this[string path]
        {
            get { return items.FirstOrDefault(a => a.Path.Equals(path, StringComparison.OrdinalIgnoreCase)); }
        }

        public Application Add(string path, string physicalPath)
        {
            if (this[path] != null)
                throw new InvalidOperationException("Cannot add duplicate collection entry of type 'application' with unique key attribute 'path' set to '" + path + "'");
            Application application = new Application(path, physicalPath);
            items.Add(application);
            return application;
        }

        public void Remove(Application element) { items.Remove(element); }

        public IEnumerator<Application> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public sealed class Site
    {
        internal Site(string name, long id, string protocol, string bindingInformation)
        {
            Name = name;
            Id = id;
            Protocol = protocol;
            BindingInformation = bindingInformation;
            ApplicationDefaults = new ApplicationDefaults();
            Applications = new ApplicationCollection();
        }

        public string Name { get; private set; }
        public long Id { get; private set; }
        public bool ServerAutoStart { get; set; }
        public ApplicationDefaults ApplicationDefaults { get; private set; }
        public ApplicationCollection Applications { get; private set; }
        internal string Protocol { get; private set; }
        internal string BindingInformation { get; private set; }
    }

    public sealed class SiteCollection : IEnumerable<Site>
    {
        internal readonly List<Site> Items = new List<Site>();

        public Site this[string name]
        {
            get { return Items.FirstOrDefault(s => s.Name.Equals(name, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>Adds a site with the next free id and its root application at physicalPath.</summary>
        public Site Add(string name, string bindingProtocol, string bindingInformation, string physicalPath)
        {
            if (this[name] != null)
                throw new InvalidOperationException("Cannot add duplicate collection entry of type 'site' with unique key attribute 'name' set to '" + name + "'");
            Site site = new Site(name, Items.Count == 0 ? 1 : Items.Max(s => s.Id) + 1, bindingProtocol, bindingInformation);
            site.Applications.Add("/", physicalPath);
            Items.Add(site);
            return site;
        }

        public void Remove(Site element) { Items.Remove(element); }

        public IEnumerator<Site> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }
}
