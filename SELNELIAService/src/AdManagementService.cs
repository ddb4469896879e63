using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Xml.Linq;
using CommonLib;
using GeneralLib.SchedulerUtil;
using IADManager;
using SystemManagement;

namespace SELNELIAService
{
    /// <summary>
    /// The WCF service behind the web client: each IAdnwManager operation is served by the
    /// service's own helpers (ServiceHelpUtil, ObjectPickerUtil, ADActionUtil, LicenseUtil) and by
    /// SystemManagement and the scheduler. The machine argument's scope is the managed scope name.
    /// </summary>
    public class AdManagementService : IAdnwManager
    {
        public DataTable GetOUAndContainerObjPropertiesFromDN(string distinguishedName, string managedScope)
        {
            return ObjectPickerUtil.GetOUAndContainerObjPropertiesFromDN(distinguishedName, managedScope);
        }

        public string HelloWorld()
        {
            return "Hello World";
        }

        public DataTable GetADobjProperties(string scopeDN, ObjectType objectType, string keyword, string managedScope)
        {
            return ObjectPickerUtil.GetADobjProperties(scopeDN, objectType, keyword, managedScope);
        }

        public DataTable GetAllComputerFromScope(string scopeDn, string managedScope)
        {
            DataTable comps = new DataTable("comps_scope");
            List<string> propNames = new List<string>();
            foreach (KeyValuePair<string, string> kvp in ConstString.ComputerAttrs)
            {
                comps.Columns.Add(kvp.Value);
                propNames.Add(kvp.Key);
            }

            string dc;
            ScopeManagement sMgmt = ServiceHelpUtil.GetOptimizedDC(managedScope, out dc);
            using (DirectoryEntry entry = new DirectoryEntry(string.Format("LDAP://{0}/{1}", dc, scopeDn), sMgmt.Username, sMgmt.Password))
            using (DirectorySearcher ds = new DirectorySearcher(entry, "objectclass=computer", propNames.ToArray()))
            {
                foreach (SearchResult sr in ds.FindAll())
                    comps.Rows.Add(propNames.Select(p => sr.Properties.Contains(p) ? sr.Properties[p][0].ToString() : string.Empty).ToArray());
            }
            return comps;
        }

        public void ApplyComputerChanges(Dictionary<string, string> changedAttributes, string compName, string managedScope)
        {
            ServiceHelpUtil.ApplyComputerChanges(changedAttributes, compName, managedScope);
        }

        public List<string> GetNamesFromGuids(List<string> guids, string managedScope, string attribute)
        {
            return ServiceHelpUtil.GetNamesFromGuids(guids, attribute, managedScope);
        }

        /// <summary>
        /// The distinguished name of the domain this service runs in, the root of its scopes.
        /// </summary>
        public string GetRootScope()
        {
            try
            {
                return Domain.GetCurrentDomain().GetDirectoryEntry().Properties["distinguishedname"][0].ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public List<string> LoadSchemaAttributes(ObjectType type)
        {
            List<string> attrsList = new List<string>();
            ActiveDirectorySchemaClass schemaClass = ActiveDirectorySchema.GetCurrentSchema().FindClass(type.ToString().ToLower());
            foreach (var item in schemaClass.MandatoryProperties)
                attrsList.Add(item.ToString().ToLower());
            foreach (var item in schemaClass.OptionalProperties)
                if (!attrsList.Contains(item.ToString().ToLower()))
                    attrsList.Add(item.ToString().ToLower());
            return attrsList;
        }

        public string GetNameFromGuid(string guid, string managedScope)
        {
            return ServiceHelpUtil.GetNamesFromGuids(new List<string> { guid }, "name", managedScope).FirstOrDefault() ?? string.Empty;
        }

        public string GetGuidFromDistName(string dn, string managedScope)
        {
            try
            {
                string dc;
                ScopeManagement sMgmt = ServiceHelpUtil.GetOptimizedDC(managedScope, out dc);
                using (DirectoryEntry entry = new DirectoryEntry(string.Format("LDAP://{0}/{1}", dc, dn), sMgmt.Username, sMgmt.Password))
                    return new Guid(entry.Properties["objectguid"][0] as byte[]).ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public string GetDistNameFromGuid(string guid, string managedScope)
        {
            return GetDistNamesFromGuids(new List<string> { guid }, managedScope).FirstOrDefault() ?? string.Empty;
        }

        public List<string> GetDistNamesFromGuids(List<string> guids, string managedScope)
        {
            return ServiceHelpUtil.GetNamesFromGuids(guids, "distinguishedname", managedScope);
        }

        public bool SaveSettings(string settingStr, string fileName)
        {
            return ServiceHelpUtil.SaveSettings(settingStr, fileName);
        }

        public string LoadSettings(string fileName)
        {
            return ServiceHelpUtil.LoadSettings(fileName);
        }

        public DataTable DoActions(ADAction actionType, DataTable data, string arg, ObjectType objType, string managedScope)
        {
            return ADActionUtil.DoActions(actionType, data, arg, objType, managedScope);
        }

        public Dictionary<string, string> ServiceProperties(string serviceName, string machineName, string userName, string domainName, string password, out string message)
        {
            MachineConnection cn = ServiceHelpUtil.GetConnection(machineName, userName, domainName, password, @"\root\CIMV2", out message);
            FeatureColumnSettings settings = FeatureColumnSettings.GetInstanceFromXmlString(ServiceHelpUtil.LoadSettings("Default_ReportColumnSettings.xml"));
            return new ServiceInfo(cn).ServiceProperties(serviceName, settings.AllFeatureColumns[AvailableFeatures.Services]);
        }

        public DataTable GetNetworkMgtData(AvailableFeatures feature, string machineName, string userName, string domainName, string password, out string message)
        {
            return ServiceHelpUtil.GetNetworkMgtData(feature, machineName, userName, domainName, password, out message);
        }

        /// <summary>
        /// The directory attributes of a computer (ConstString.adPropList) found by its name in the
        /// managed scope; an attribute the computer lacks is an empty string, memberof is ';'-joined.
        /// </summary>
        public Dictionary<string, string> LoadComputerADProperties(string machineName, string userName, string managedScope, string password)
        {
            Dictionary<string, string> props = ConstString.adPropList.ToDictionary(x => x, x => string.Empty);
            string dc;
            ScopeManagement sMgmt = ServiceHelpUtil.GetOptimizedDC(managedScope, out dc);
            bool own = !string.IsNullOrEmpty(userName);
            using (DirectoryEntry entry = new DirectoryEntry(string.Format("LDAP://{0}/{1}", dc, managedScope), own ? userName : sMgmt.Username, own ? password : sMgmt.Password))
            using (DirectorySearcher searcher = new DirectorySearcher(entry, string.Format("(&(objectclass=computer)(cn={0}))", ServiceHelpUtil.EscapeLdapFilterValue(machineName)), ConstString.adPropList.ToArray()))
            {
                SearchResult result = searcher.FindOne();
                if (null == result)
                    return props;
                foreach (string prop in ConstString.adPropList)
                {
                    if (!result.Properties.Contains(prop))
                        continue;
                    object value = result.Properties[prop][0];
                    if (prop == "objectguid")
                        props[prop] = new Guid((byte[])value).ToString();
                    else if (prop == "objectsid")
                        props[prop] = new SecurityIdentifier((byte[])value, 0).ToString();
                    else if (prop == "memberof")
                        props[prop] = string.Join(";", result.Properties[prop].Cast<object>().Select(x => x.ToString()).ToArray());
                    else
                        props[prop] = value.ToString();
                }
            }
            return props;
        }

        public string ChangeServiceCredentials(string machineName, string userName, string managedScope, string password, string serviceName, string svcAccUser, string svcAccPassword, out string message)
        {
            MachineConnection cn = ServiceHelpUtil.GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);
            return new ServiceInfo(cn).ChangeServiceCredentials(serviceName, svcAccUser, svcAccPassword, cn.connectionScope, ConstString.svcFuncQuery);
        }

        public string StartService(string machineName, string userName, string managedScope, string password, string serviceName, out string message)
        {
            MachineConnection cn = ServiceHelpUtil.GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);
            return new ServiceInfo(cn).StartService(serviceName, cn.connectionScope, ConstString.svcFuncQuery);
        }

        public string StopService(string machineName, string userName, string managedScope, string password, string serviceName, out string message)
        {
            MachineConnection cn = ServiceHelpUtil.GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);
            return new ServiceInfo(cn).StopService(serviceName, cn.connectionScope, ConstString.svcFuncQuery);
        }

        public string ResumeService(string machineName, string userName, string managedScope, string password, string serviceName, out string message)
        {
            MachineConnection cn = ServiceHelpUtil.GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);
            return new ServiceInfo(cn).ResumeService(serviceName, cn.connectionScope, ConstString.svcFuncQuery);
        }

        public string PauseService(string machineName, string userName, string managedScope, string password, string serviceName, out string message)
        {
            MachineConnection cn = ServiceHelpUtil.GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);
            return new ServiceInfo(cn).PauseService(serviceName, cn.connectionScope, ConstString.svcFuncQuery);
        }

        public string ChangeStartMode(string machineName, string userName, string managedScope, string password, string serviceName, string startMode, out string message)
        {
            MachineConnection cn = ServiceHelpUtil.GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);
            return new ServiceInfo(cn).ChangeStartMode(serviceName, cn.connectionScope, (StartMode)Enum.Parse(typeof(StartMode), startMode), ConstString.svcFuncQuery);
        }

        public List<string> GetServiceDependents(string machineName, string userName, string domainName, string password, string serviceName, out string message)
        {
            MachineConnection cn = ServiceHelpUtil.GetConnection(machineName, userName, domainName, password, @"\root\CIMV2", out message);
            return new ServiceInfo(cn).GetServiceDependents(serviceName, cn.connectionScope);
        }

        public List<string> GetServiceAntecedent(string machineName, string userName, string domainName, string password, string serviceName, out string message)
        {
            MachineConnection cn = ServiceHelpUtil.GetConnection(machineName, userName, domainName, password, @"\root\CIMV2", out message);
            return new ServiceInfo(cn).GetServiceAntecedent(serviceName, cn.connectionScope);
        }

        public string StartProcess(string machineName, string userName, string managedScope, string password, string processPath, out string message)
        {
            MachineConnection cn = ServiceHelpUtil.GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);
            return new ProcessInfo(cn).StartProcess(processPath);
        }

        public string KillProcess(string machineName, string userName, string managedScope, string password, string processName, out string message)
        {
            MachineConnection cn = ServiceHelpUtil.GetConnection(machineName, userName, managedScope, password, @"\root\CIMV2", out message);
            return new ProcessInfo(cn).KillProcess(processName);
        }

        public bool SaveSchedule(string scheduleElt)
        {
            return ScheduleUtil.SaveAndStartSchedule(ASNScheduler.GetSchedulerFromString(scheduleElt));
        }

        public List<string> LoadAllConfiguredSchedules()
        {
            List<string> allSchedules = new List<string>();
            foreach (string filePath in Directory.GetFiles(ScheduleUtil.GetSchedulerDir, "*.xml"))
            {
                try
                {
                    allSchedules.Add(XElement.Load(filePath).ToString());
                }
                catch { }
            }
            return allSchedules;
        }

        public bool RegisterLicense(string licStr, out string errorMessage)
        {
            return LicenseUtil.SaveLicense(LicenseInfo.ConvertLicStrToClass(licStr), out errorMessage);
        }

        public Dictionary<string, LicStatus> ValidateLicenses(out string errorMessage)
        {
            errorMessage = string.Empty;
            return LicenseUtil.ValidateLicenses();
        }

        public bool RemoveSchedule(string scheduleId)
        {
            return ScheduleUtil.RemoveSchedule(scheduleId);
        }

        public string GetSchedule(string scheduleId)
        {
            string filePath = Path.Combine(ScheduleUtil.GetSchedulerDir, string.Format("{0}.xml", scheduleId));
            return File.Exists(filePath) ? XElement.Load(filePath).ToString() : string.Empty;
        }

        public List<string> LoadScopes()
        {
            return ServiceHelpUtil.LoadScopes();
        }

        public bool IsAccessiblePerson(string username, string password, string scope, out string message, out Dictionary<ScheduleFeature, int> managedFeatures)
        {
            string domain, dc;
            return ServiceHelpUtil.IsAccessiblePerson(username, password, scope, out domain, out dc, out message, out managedFeatures);
        }

        public void UpdateTheme(string userName, string managedScope, string theme)
        {
            ServiceHelpUtil.UpdateTheme(userName, managedScope, theme);
        }

        public string GetTheme(string userName, string managedScope)
        {
            return ServiceHelpUtil.GetTheme(userName, managedScope);
        }

        public bool CheckScopeStatus(string scopeDn, out string message)
        {
            return ServiceHelpUtil.CheckScopeStatus(scopeDn, out message);
        }

        public LicStatus ValidateLicense(LicenseInfo licInfo, out string message)
        {
            return LicenseUtil.IsValidLicense(licInfo, out message);
        }
    }
}
