/*
 * Declares a WCF service contract whose operations exchange plain strings, lists, dictionaries and
 * DataTables with the service that implements it. The contract requires sessions, so it can only
 * be hosted on a binding that supports them, and the calls made through one client proxy share one
 * session. Many operations take a machine name, user name, domain or managed scope and password on
 * every call. Many also return a status text through an out message parameter, which WCF sends
 * back in the same reply as the return value.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using CommonLib;

namespace IADManager
{
   ///<summary>
   /// Interface for the AD Manager 
   ///</summary>
   [ServiceContract(SessionMode = SessionMode.Required)]
   [ServiceKnownType(typeof(object[]))]
   [ServiceKnownType(typeof(Dictionary<string, LicStatus>))]
    public interface IAdnwManager
    {
        /// <summary>
        /// A DataTable returned from any operation here is serialized into the reply, and WCF
        /// cannot serialize a DataTable whose TableName is not set.
        /// </summary>
        [OperationContract]
        DataTable GetOUAndContainerObjPropertiesFromDN(string distinguishedName, string managedScope);

        [OperationContract]
         string HelloWorld();

          /// <summary>
          /// The ObjectType enum crosses the wire, so client and service must agree on its members.
          /// </summary>
          [OperationContract]
        DataTable GetADobjProperties(string scopeDN, ObjectType objectType, string keyword, string managedScope);

          [OperationContract]
         DataTable GetAllComputerFromScope(string scopeDn, string managedScope);

          /// <summary>
          /// Returns nothing, so a caller learns of a failure only through a fault raised by WCF.
          /// </summary>
          [OperationContract]
         void ApplyComputerChanges(Dictionary<string, string> changedAttributes, string compName, string managedScope);

          [OperationContract]
         List<string> GetNamesFromGuids(List<string> guids, string managedScope, string attribute);

        [OperationContract]
        string GetRootScope();

        [OperationContract]
        List<string> LoadSchemaAttributes(ObjectType type);

        [OperationContract]
        string GetNameFromGuid(string guid, string managedScope);

        [OperationContract]
        string GetGuidFromDistName(string dn, string managedScope);

        [OperationContract]
        string GetDistNameFromGuid(string guid, string managedScope);

        [OperationContract]
        List<string> GetDistNamesFromGuids(List<string> guids, string managedScope);

        [OperationContract]
        bool SaveSettings(string settingStr, string fileName);

        [OperationContract]
        string LoadSettings(string fileName);

        /// <summary>
        /// The DataTable argument is serialized into the request, and the table returned comes back
        /// as a separate copy in the reply.
        /// </summary>
        [OperationContract]
        DataTable DoActions(ADAction actionType, DataTable data, string arg, ObjectType objType, string managedScope);

        /// <summary>
        /// The out message is filled by the service alongside the dictionary, so callers should
        /// read both after the call returns.
        /// </summary>
        [OperationContract]
        Dictionary<string, string> ServiceProperties(string serviceName, string machineName, string userName, string domainName, string password, out string message);

        [OperationContract]
        DataTable GetNetworkMgtData(AvailableFeatures feature, string machineName, string userName, string domainName, string password, out string message);

        [OperationContract]
        Dictionary<string, string> LoadComputerADProperties(string machineName, string userName, string managedScope, string password);

        [OperationContract]
        string ChangeServiceCredentials(string machineName, string userName, string managedScope, string password, string serviceName, string svcAccUser, string svcAccPassword, out string message);

        [OperationContract]
        string StartService(string machineName, string userName, string managedScope, string password, string serviceName, out string message);

        [OperationContract]
        string StopService(string machineName, string userName, string managedScope, string password, string serviceName, out string message);

        [OperationContract]
        string ResumeService(string machineName, string userName, string managedScope, string password, string serviceName, out string message);

        [OperationContract]
        string PauseService(string machineName, string userName, string managedScope, string password, string serviceName, out string message);

        [OperationContract]
        string ChangeStartMode(string machineName, string userName, string managedScope, string password, string serviceName, string startMode, out string message);

        /// <summary>
        /// Dependents and antecedents are exposed as separate operations with the same parameters,
        /// each returning its own list plus a status text.
        /// </summary>
        [OperationContract]
        List<string> GetServiceDependents(string machineName, string userName, string domainName, string password, string serviceName, out string message);

        [OperationContract]
        List<string> GetServiceAntecedent(string machineName, string userName, string domainName, string password, string serviceName, out string message);

        [OperationContract]
        string StartProcess(string machineName, string userName, string managedScope, string password, string processPath, out string message);

        [OperationContract]
        string KillProcess(string machineName, string userName, string managedScope, string password, string processName, out string message);

        [OperationContract]
        bool SaveSchedule(string scheduleElt);

        [OperationContract]
        List<string> LoadAllConfiguredSchedules();

        /// <summary>
        /// Reports success through the bool and puts the reason for a failure in errorMessage.
        /// </summary>
        [OperationContract]
        bool RegisterLicense(string licStr, out string errorMessage);

        /// <summary>
        /// Dictionary&lt;string, LicStatus&gt; is also listed as a known type on the contract, so
        /// the serializer can handle this return value.
        /// </summary>
        [OperationContract]
        Dictionary<string, LicStatus> ValidateLicenses(out string errorMessage);

        [OperationContract]
        bool RemoveSchedule(string scheduleId);

        [OperationContract]
        string GetSchedule(string scheduleId);

        [OperationContract]
        List<string> LoadScopes();

        /// <summary>
        /// Returns two out values, the message and a map from ScheduleFeature to an int, both sent
        /// back in one reply with the bool.
        /// </summary>
        [OperationContract]
        bool IsAccessiblePerson(string username, string password, string scope, out string message, out Dictionary<ScheduleFeature, int> managedFeatures);

        [OperationContract]
        void UpdateTheme(string userName, string managedScope, string theme);

        [OperationContract]
        string GetTheme(string userName, string managedScope);

        [OperationContract]
        bool CheckScopeStatus(string scopeDn, out string message);

        /// <summary>
        /// LicenseInfo is sent from client to service, so it must be serializable by the contract's
        /// serializer.
        /// </summary>
        [OperationContract]
        LicStatus ValidateLicense(LicenseInfo licInfo, out string message);
    }
}
