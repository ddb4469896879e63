namespace GeneralLib.WebServerUtil
{
    using System;
    using System.Net;
    using System.Net.NetworkInformation;
    using Microsoft.Win32;
    using Microsoft.Web.Administration;
    using System.DirectoryServices;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Security.Principal;

    /// <summary>
    /// The IIS Util.
    /// </summary>
    public class IISUtil
    {
        /// <summary>
        /// Gets the major version of the installed IIS.
        /// </summary>
        /// <param name="message">Error message if reading the version failed.</param>
        /// <returns>The major version, or 0 if it could not be read.</returns>
        public static int GetVersionOfIIS(out string message)
        {
            int majorVersion;
            RegistryKey registryKey;

            message = String.Empty;
            majorVersion = 0;
            try
            {
                // The service Parameters key is tried first and InetStp only when it is absent.
                // Whichever key opens is the one read, so a Parameters key without MajorVersion
                // yields 0 and InetStp is never consulted.
                RegistryKey parametersKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\W3SVC\Parameters", false);
                if (parametersKey == null)
                {
                    parametersKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\InetStp", false);
                }

                registryKey = parametersKey;
                if (registryKey != null)
                {
                    object value = registryKey.GetValue("MajorVersion", 0);
                    // The (int) unbox succeeds only for a DWORD value. Any other registry type
                    // throws, and the catch turns that into a message with a result of 0.
                    majorVersion = (int)(value ?? 0);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return majorVersion;
        }

        /// <summary>
        /// Gets the site which matches the given identifier.
        /// </summary>
        /// <param name="identifier">Identifier of the site.</param>
        /// <returns>The Site</returns>
        private static Site GetSiteDetail(string identifier)
        {
            Site matchingSite = null;
            ServerManager serverManager = new ServerManager();

            try
            {
                foreach (Site site in serverManager.Sites)
                {
                    long siteIdentifier = site.Id;
                    // Int64.Parse runs for each site and throws on a non-numeric identifier. The
                    // loop does not stop at a match, so the last site with that id is the one
                    // returned.
                    if (siteIdentifier.Equals(Int64.Parse(identifier)))
                    {
                        matchingSite = site;
                    }
                }
            }
            finally
            {
                if (serverManager != null)
                    serverManager.Dispose();
            }

            return matchingSite;
        }

        /// <summary>
        /// Gets all available web sites in IIS.
        /// </summary>
        /// <returns>List of site names and site ids.</returns>
        public static Dictionary<string, int> GetAvailableSites()
        {
            Dictionary<string, int> sites = new Dictionary<string, int>();
            try
            {
                using (var webService = new DirectoryEntry("IIS://localhost/w3svc"))
                {
                    foreach (DirectoryEntry child in webService.Children)
                    {
                        if (child.SchemaClassName.Equals("iiswebserver", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Keys are site comments, so a repeated name makes Add throw. The
                            // empty catch below then returns only the sites read before it, and a
                            // missing servercomment ends the scan the same way.
                            sites.Add(child.Properties["servercomment"][0].ToString(), int.Parse(child.Name));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return sites;
        }

        /// <summary>
        /// Gets the unused site port.
        /// </summary>
        /// <param name="portNum">Port number.</param>
        /// <returns>returns the new port number.</returns>
        public static int GetUnusedSitePort(int portNum)
        {
            bool portFound = false;
            // The listener list is a single snapshot taken before the search. A port bound after
            // this point is not seen.
            IPGlobalProperties globalProperties = IPGlobalProperties.GetIPGlobalProperties();
            IPEndPoint[] listeners = globalProperties.GetActiveTcpListeners();

            // Counts upward from portNum until a port has no listener on any local address. For
            // example, with 8080 and 8081 in use, a start of 8080 returns 8082.
            while (!portFound)
            {
                bool inUse = false;
                for (int i = 0; i < listeners.Length; i++)
                {
                    IPEndPoint endPoint = listeners[i];
                    // Only the port is compared, so a listener on any address, including loopback
                    // or IPv6, marks the port as taken.
                    if (endPoint.Port == portNum)
                    {
                        inUse = true;
                        break;
                    }
                }

                if (inUse)
                {
                    portNum++;
                }
                else
                {
                    portFound = true;
                }
            }

            return portNum;
        }

        /// <summary>
        /// Check whether given port is available.
        /// </summary>
        /// <param name="portNum">Port number is checked for usage.</param>
        /// <returns>True if port is not used; otherwise, returns false.</returns>
        public static bool IsPortAvailable(int portNum)
        {
            IPGlobalProperties globalProperties = IPGlobalProperties.GetIPGlobalProperties();
            IPEndPoint[] listeners = globalProperties.GetActiveTcpListeners();
            bool inUse = false;

            // Only TCP listeners are checked, and only at the moment of the call. The answer can
            // be stale by the time a site binds the port.
            for (int m = 0; m < listeners.Length; m++)
            {
                IPEndPoint endPoint = listeners[m];
                if (endPoint.Port == portNum)
                {
                    inUse = true;
                    break;
                }
            }

            return !inUse;
        }

        /// <summary>
        /// Checks whether an application pool with the provided name exists or not if not
        /// a new application pool is created with the given name and .NET Framework version.
        /// </summary>
        /// <param name="appPoolName">Name of the application pool to check/create.</param>
        /// <param name="dotNetVersion">.NET Framework version to be set.</param>
        /// <param name="iisVersion">IIS version.</param>
        /// <returns>Always false.</returns>
        public static bool CheckAppPool(string appPoolName,
                                    IISAppPoolVersion dotNetVersion,
                                    int iisVersion)
        {
            bool result = false;

            // Versions below 7 go through the metabase over ADSI, and 7 and above through
            // ServerManager. A version of 0 from GetVersionOfIIS therefore takes the metabase
            // path.
            if (iisVersion < 7)
            {
                //Creating the ApplicationPool
                try
                {
                    DirectoryEntry appPools = new DirectoryEntry("IIS://Localhost/W3SVC/AppPools");
                    try
                    {
                        DirectoryEntry appPoolEntry;
                        try
                        {
                            // Children.Find throws rather than returning null when the pool is
                            // missing, so the catch is where a new pool gets created.
                            appPoolEntry = appPools.Children.Find(appPoolName, "IIsApplicationPool");
                        }
                        catch (Exception)
                        {
                            appPoolEntry = appPools.Children.Add(appPoolName, "IIsApplicationPool");
                        }

                        // The first commit makes a newly added pool exist in the metabase before
                        // its properties are set and committed again.
                        appPoolEntry.CommitChanges();
                        // In this branch the runtime is always v4.0, whatever dotNetVersion says.
                        appPoolEntry.Properties["managedRuntimeVersion"].Value = "v4.0";
                        appPoolEntry.InvokeSet("AppPoolIdentityType", new object[] { (int)ProcessModelIdentityType.NetworkService });
                        appPoolEntry.InvokeSet("ManagedPipelineMode", new object[] { (int)ManagedPipelineMode.Integrated });
                        appPoolEntry.CommitChanges();
                    }
                    finally
                    {
                        if (appPools != null)
                            appPools.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
            else
            {
                //For IIS 7 AppPool creation
                ServerManager serverManager = new ServerManager();
                try
                {
                    ApplicationPool applicationPool = null;

                    //Reuse an existing pool with the same name instead of adding a duplicate.
                    if (serverManager.ApplicationPools.Where(x => x.Name.Equals(appPoolName, StringComparison.InvariantCultureIgnoreCase)).Count() > 0)
                    {
                        // Case-insensitive match on the name. Reusing the first matching pool
                        // means its settings are overwritten below rather than a second pool being
                        // added.
                        applicationPool = serverManager.ApplicationPools.Where(x => x.Name.Equals(appPoolName, StringComparison.InvariantCultureIgnoreCase)).ToList()[0];
                    }
                    else
                    {
                        applicationPool = serverManager.ApplicationPools.Add(appPoolName);
                    }

                    applicationPool.ProcessModel.IdentityType = ProcessModelIdentityType.NetworkService;
                    // Only V4 maps to v4.0. Every other IISAppPoolVersion value becomes v2.0.
                    applicationPool.ManagedRuntimeVersion = dotNetVersion == IISAppPoolVersion.V4 ? "v4.0" : "v2.0";
                    applicationPool.ManagedPipelineMode = ManagedPipelineMode.Integrated;
                    applicationPool.AutoStart = true;
                    // This lets the pool load 32-bit assemblies on a 64-bit system.
                    applicationPool.Enable32BitAppOnWin64 = true;

                    serverManager.CommitChanges();
                }
                finally
                {
                    if (serverManager != null)
                        serverManager.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Creates a new website in IIS using the given information.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="port">Number of port.</param>
        /// <param name="physicalPath">Path to actual application directory.</param>
        /// <param name="appPool">Name of the application pool.</param>
        /// <param name="iisVersion">IIS version.</param>
        /// <param name="siteId">Returns generated site id.</param>
        /// <param name="message">Error messages if occured while trying to create the web site.</param>
        /// <returns>True if the site was created on IIS 6; otherwise, false.</returns>
        public static bool CreateWebSite(string siteName, int port, string physicalPath,
                                     string appPool, int iisVersion, out int siteId, out string message)
        {
            bool result = false;
            siteId = 0;
            message = string.Empty;
            // The binding format is IP:port:host. The empty IP means all addresses, and the site
            // answers only to the host header localhost. Port 8080 gives ":8080:localhost".
            string bindingInformation = string.Format(":{0}:localhost", port);

            if (iisVersion < 7)
            {
                //for IIS 6.0
                try
                {
                    DirectoryEntry webService = new DirectoryEntry("IIS://localhost/w3svc");
                    try
                    {
                        object[] siteParameters = new object[] { siteName, new object[] { bindingInformation }, physicalPath };

                        // CreateNewSite returns the id assigned to the new site. That id is used
                        // to open the site's own entry below.
                        siteId = (int)webService.Invoke("CreateNewSite", siteParameters);
                        result = true;

                        message = "Website created successfully";

                        try
                        {
                            var siteEntry = new DirectoryEntry("IIS://localhost/w3svc/" + siteId);
                            siteEntry.Properties["AccessScript"][0] = true;
                            siteEntry.Properties["AccessFlags"].Value = 513;
                            siteEntry.Properties["AuthFlags"].Value = 7;
                            siteEntry.CommitChanges();
                            // The site is started before AppPoolId is set, and the pool is
                            // committed afterwards in a second CommitChanges.
                            siteEntry.Invoke("start", null);
                            siteEntry.Properties["AppPoolId"].Value = appPool;
                            siteEntry.CommitChanges();
                        }
                        catch (Exception ex)
                        {
                            // A failure after CreateNewSite leaves result true and the site in
                            // place. The error is only appended to the success message.
                            message += string.Format("{0}The following error occured while trying to set Application pool, {0}{1}", Environment.NewLine, ex.Message);
                        }
                    }
                    finally
                    {
                        if (webService != null)
                            webService.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    message = ex.Message;
                }
            }
            else
            {
                //for IIS 7.0
                ServerManager serverManager = new ServerManager();
                try
                {
                    // In this branch siteId is set, but result stays false, and exceptions are not
                    // caught here, so they reach the caller.
                    Site site = serverManager.Sites.Add(siteName, "http", bindingInformation, physicalPath);
                    site.ApplicationDefaults.ApplicationPoolName = appPool;
                    site.ServerAutoStart = true;
                    siteId = (int)site.Id;

                    serverManager.CommitChanges();
                }
                finally
                {
                    if (serverManager != null)
                        serverManager.Dispose();
                }
            }

            //Register ASP.NET 4.0 with IIS
            try
            {
                var aspNETPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                aspNETPath = System.IO.Path.Combine(aspNETPath,
                    @"Microsoft.NET\Framework\v4.0.30319\aspnet_regiis.exe");

                // aspnet_regiis -i -enable registers ASP.NET 4.0 with the web server. This runs
                // after either branch, even when site creation failed, and the call blocks until
                // it exits.
                System.Diagnostics.ProcessStartInfo theProcessStartInfo = new System.Diagnostics.ProcessStartInfo(aspNETPath, "-i -enable");
                theProcessStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                System.Diagnostics.Process theProcess1 = System.Diagnostics.Process.Start(theProcessStartInfo);
                theProcess1.WaitForExit();
            }
            catch
            {
                //Do nothing
            }

            return result;
        }

        /// <summary>
        /// Creates the virtual application.
        /// </summary>
        /// <param name="vDirName">Name of the virtual application.</param>
        /// <param name="physicalPath">physical location for virtual application.</param>
        /// <param name="siteId">siteId.</param>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="appPool">Application pool of the virtual application.</param>
        /// <param name="iisVersion">IIS version.</param>
        /// <param name="message">return error message if got.</param>
        /// <returns>True if the IIS 6 virtual directory was processed; otherwise, false.</returns>
        public static bool CreateVirtualApplication(string vDirName, string physicalPath, string siteId, string siteName, string appPool, int iisVersion, out string message)
        {
            bool success;

            message = string.Empty;
            success = false;

            if (iisVersion < 7)
            {
                //Call for IIS 6.0
                // set the virtual directory properties.
                try
                {
                    string iisPath = string.Format("IIS://localhost/w3svc/{0}/root", siteId);
                    DirectoryEntry oDE = new DirectoryEntry(iisPath);
                    try
                    {
                        String type = oDE.SchemaClassName.ToString();
                        Console.WriteLine(type);
                        // Only a site root or a virtual directory can take a child. Any other
                        // class skips the add, yet success is still set to true below.
                        if (type.EndsWith("Server") || type.EndsWith("VirtualDir"))
                        {
                            DirectoryEntries sites = oDE.Children;
                            // Replace changes the class name only when it contains "Service".
                            // Otherwise the child is created with the same class as the parent.
                            DirectoryEntry newVDir = sites.Add(vDirName, type.Replace("Service", "VirtualDir"));
                            newVDir.Properties["Path"][0] = physicalPath;
                            newVDir.Properties["AccessScript"][0] = true;
                            newVDir.Properties["AccessFlags"].Value = 513;
                            newVDir.Properties["AuthFlags"].Value = 7;
                            // AppPoolId is set on the new directory and committed with it.
                            newVDir.Properties["AppPoolId"].Value = appPool;
                            newVDir.Properties["AppFriendlyName"][0] = vDirName;
                            newVDir.Properties["AppIsolated"][0] = "1";
                            newVDir.Properties["AppRoot"][0] = "/LM" + iisPath.Substring(iisPath.IndexOf("/", "IIS://".Length)) + "/" + vDirName;
                            newVDir.CommitChanges();
                            Console.WriteLine(" Done.");
                        }

                        success = true;
                    }
                    finally
                    {
                        if (oDE != null)
                            oDE.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    message = string.Format("Failed in CreateVDir with the following exception: \n{0}", ex.Message);
                }
            }
            else
            {
                //Call for IIS 7
                ServerManager serverManager = new ServerManager();
                try
                {
                    // The site is looked up by name, not by siteId. An unknown name gives null,
                    // and the Add call then throws to the caller.
                    Site site = serverManager.Sites[siteName];
                    // The application path is made site-relative by prefixing a slash, so "app"
                    // becomes "/app".
                    Application application = site.Applications.Add(string.Format("/{0}", vDirName), physicalPath);
                    application.ApplicationPoolName = appPool;

                    serverManager.CommitChanges();
                }
                finally
                {
                    if (serverManager != null)
                        serverManager.Dispose();
                }
            }

            return success;
        }

        /// <summary>
        /// If given application already exists return true else returns false.
        /// </summary>
        /// <param name="appName">application name to be checked</param>
        /// <param name="siteId">Site id.</param>
        /// <param name="message">return error message if got.</param>
        /// <returns>Flag indicates whether apllication exists or not.</returns>
        public static bool IsVirtualApplicationExists(string appName, int siteId, out string message)
        {
            bool applicationExists;
            message = String.Empty;
            applicationExists = false;

            try
            {
                using (var appEntry = new DirectoryEntry(string.Format("IIS://localhost/w3svc/{0}/root", siteId)))
                {
                    // Children.Find throws when no such virtual directory exists. An absent
                    // application therefore returns false with the exception text in message, not
                    // an empty one.
                    DirectoryEntry child = appEntry.Children.Find(appName, "IIsWebVirtualDir");

                    applicationExists = (null == child) ? false : true;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return applicationExists;
        }

        /// <summary>
        /// Grants the Network Service account write access to the given directory.
        /// </summary>
        /// <param name="physicalPath">The physical path.</param>
        public static void SetAccessRuleForNetworkService(string physicalPath)
        {
            IdentityReference identityReference;
            DirectoryInfo dir;
            DirectorySecurity security;

            // The well-known SID identifies Network Service on any OS language, where an account
            // name would not.
            identityReference = new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null);

            dir = new DirectoryInfo(physicalPath);
            security = dir.GetAccessControl();

            FileSystemAccessRule rule = new FileSystemAccessRule(
                identityReference,
                FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.WriteExtendedAttributes |
                FileSystemRights.DeleteSubdirectoriesAndFiles | FileSystemRights.WriteAttributes,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None,
                AccessControlType.Allow);
            // AddAccessRule merges with existing rules for the same identity. Existing rules for
            // other identities are kept.
            security.AddAccessRule(rule);

            dir.SetAccessControl(security);
        }

        /// <summary>
        /// Removes the application pool.
        /// </summary>
        /// <param name="appPoolName">Name of the application pool.</param>
        /// <param name="message">return error message if got.</param>
        /// <returns>Always false; failures are reported through the message.</returns>
        public static bool RemoveApplicationPool(string appPoolName, out string message)
        {
            bool result = false;
            message = string.Empty;

            try
            {
                DirectoryEntry directoryEntry = new DirectoryEntry(string.Format("IIS://localhost/w3svc/AppPools/{0}", appPoolName));
                // DeleteTree removes the pool entry together with everything under it. A missing
                // pool surfaces as an exception message.
                directoryEntry.DeleteTree();
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Removes the Web site with the helf of IIS settings.
        /// </summary>
        /// <param name="siteId">Id of site.</param>
        /// <param name="message">return error message if got.</param>
        /// <returns>Always false; failures are reported through the message.</returns>
        public static bool RemoveWebsite(int siteId, out string message)
        {
            bool result = false;
            message = string.Empty;

            try
            {
                DirectoryEntry siteEntry = new DirectoryEntry(string.Format("IIS://localhost/w3svc/{0}", siteId));
                // This removes the whole site subtree, including its root and virtual directories.
                // It goes through the metabase path on every IIS version.
                siteEntry.DeleteTree();
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Removes the virtual application.
        /// </summary>
        /// <param name="siteId"> Site Id</param>
        /// <param name="appName">Application name.</param>
        /// <param name="message">return error message if got.</param>
        /// <returns>Always false; failures are reported through the message.</returns>
        public static bool RemoveVirtualApplication(int siteId, string appName, out string message)
        {
            bool result = false;
            message = string.Empty;

            try
            {
                DirectoryEntry applicationEntry = new DirectoryEntry(string.Format("IIS://localhost/w3svc/{0}/root/{1}", siteId, appName));
                // appName is placed directly into the metabase path under the site root, so a
                // nested name such as "a/b" addresses a deeper entry.
                applicationEntry.DeleteTree();
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Gets the bindings information of a perticular site.
        /// </summary>
        /// <param name="siteId">site Id.</param>
        /// <returns>Host Name and Port Number.</returns>
        public static string GetBindingInformation(string siteId)
        {
            DirectoryEntry siteBinding;

            string SiteBindingInformation = String.Empty;

            using (siteBinding = new DirectoryEntry(String.Format("IIS://localhost/w3svc/{0}", siteId)))
            {
                // Only the first ServerBindings entry is read, in IP:port:host form. A site with
                // no bindings throws here, and the exception is not caught.
                SiteBindingInformation = siteBinding.Properties["ServerBindings"][0].ToString();
            }

            return SiteBindingInformation;
        }

        /// <summary>
        /// Gets the site port.
        /// </summary>
        /// <param name="siteId">site Id.</param>
        /// <returns>Site port, or 80 when the binding holds no port.</returns>
        public static int GetSitePort(string siteId)
        {
            int siteport;

            siteport = 80;

            var bindingInfo = GetBindingInformation(siteId);
            if (!string.IsNullOrEmpty(bindingInfo))
            {
                string[] bindinfo = bindingInfo.Split(':');
                // The split needs three parts, so ":8080:localhost" gives "", "8080" and
                // "localhost", and the port is 8080.
                if (bindinfo.Length > 2)
                {
                    // When the port text is not numeric, TryParse sets siteport to 0, not to the
                    // default of 80.
                    int.TryParse(bindinfo[1], out siteport);
                }
            }

            return siteport;
        }
    }
}
