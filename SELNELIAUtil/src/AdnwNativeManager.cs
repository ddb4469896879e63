using System;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices;
using System.Management;
using System.Diagnostics;
using System.Xml.Linq;
using System.IO;
using System.Data;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices.AccountManagement;

using SystemManagement;

using GeneralLib.SchedulerUtil;
using GeneralLib;
using CommonLib;

namespace SELNELIAUtil
{
	public class AdnwNativeManager
	{
		/// <summary>
		/// Get all computers from the scope
		/// </summary>
		/// <param name="scopeDn">Scope distinguished name</param>
		/// <param name="managedScope">Managed scope name in scope management</param>
		/// <param name="isCurrentDomain">if the scope the computer domain</param>
		/// <param name="message">Output informational messages</param>
		/// <returns>A datatable conatining the computers from the scope</returns>
		public static DataTable GetAllComputerFromScope(string scopeDn, string managedScope, bool isCurrentDomain, out string message)
		{
			DataTable comps_scope = new DataTable("comps_scope");

			List<string> propNames = new List<string>();
			// Each key in ComputerAttrs is an LDAP attribute to load, and each value is the column
			// header. Because columns and propNames are filled in the same order, the row arrays
			// line up with the columns.
			foreach (KeyValuePair<string, string> kvp in CommonLib.ConstString.ComputerAttrs)
			{
				comps_scope.Columns.Add(kvp.Value);
				propNames.Add(kvp.Key);
			}

			string DCName = string.Empty;
			DirectoryEntry deCurrentDomain;
			if (isCurrentDomain)
			{
				// In the current domain the bind is serverless and uses the caller's own
				// credentials, so no managed scope lookup is needed.
				deCurrentDomain = new DirectoryEntry(string.Format("LDAP://{0}", scopeDn));
			}
			else
			{
				CommonLib.ScopeManagement Optimizedsm = GetOptimizedDC(managedScope, out DCName);
				string adsiPath = string.Format("LDAP://{0}/{1}", DCName, scopeDn);
				deCurrentDomain = new DirectoryEntry(adsiPath, Optimizedsm.Username, Optimizedsm.Password);
			}

			try
			{
				using (DirectorySearcher ds = new DirectorySearcher(deCurrentDomain, @"objectclass=computer", propNames.ToArray()))
				{
					SearchResultCollection src = ds.FindAll();
					foreach (SearchResult sr in src)
					{
						List<string> rowValues = new List<string>();
						foreach (string propName in propNames)
						{
							// A computer that lacks an attribute gets an empty string, so every
							// row still has exactly one cell per column.
							if (!sr.Properties.Contains(propName))
							{
								rowValues.Add(string.Empty);
							}
							else
							{
								// Only the first value of a multi-valued attribute is kept.
								rowValues.Add(sr.Properties[propName][0].ToString());
							}
						}
						comps_scope.Rows.Add(rowValues.ToArray());
					}
				}
				message = "";
			}
			catch (Exception ex)
			{
				// message is set before rethrowing, but an out parameter does not reach the caller
				// when an exception is thrown.
				message = ex.Message;
				// Rethrowing with "throw ex" resets the stack trace to this method.
				throw ex;
			}
			return comps_scope;
		}

		public static DataTable LoadObjectsFromScope(string scopeDn, string managedScope, ObjectType objType, AvailableFilters filter, bool isCurrentDomain, out string message)
		{
			DataTable comps_scope = new DataTable("comps_scope");
			List<string> propNames = new List<string>();
			// The filter columns are loaded for objType, but the search below still uses
			// ComputerAttrs and objectclass=computer whatever objType or filter is passed.
			ReportColumnSettings.LoadFilterColumns(objType, false);

			foreach (KeyValuePair<string, string> kvp in CommonLib.ConstString.ComputerAttrs)
			{
				comps_scope.Columns.Add(kvp.Value);
				propNames.Add(kvp.Key);
			}

			string DCName = string.Empty;
			DirectoryEntry deCurrentDomain;
			if (!isCurrentDomain)
			{
				CommonLib.ScopeManagement Optimizedsm = GetOptimizedDC(managedScope, out DCName);
				string adsiPath = string.Format("LDAP://{0}/{1}", DCName, scopeDn);
				deCurrentDomain = new DirectoryEntry(adsiPath, Optimizedsm.Username, Optimizedsm.Password);
			}
			else
			{
				string adsiPath = string.Format("LDAP://{0}", scopeDn);
				deCurrentDomain = new DirectoryEntry(adsiPath);
			}

			try
			{
				using (DirectorySearcher ds = new DirectorySearcher(deCurrentDomain, @"objectclass=computer", propNames.ToArray()))
				{
					SearchResultCollection src = ds.FindAll();
					foreach (SearchResult sr in src)
					{
						List<string> rowValues = new List<string>();
						foreach (string s in propNames)
						{
							if (!sr.Properties.Contains(s))
							{
								rowValues.Add(string.Empty);
								continue;
							}
							rowValues.Add(sr.Properties[s][0].ToString());
						}
						comps_scope.Rows.Add(rowValues.ToArray());
					}
				}
				message = "";
			}
			catch (Exception ex)
			{
				message = ex.Message;
				throw ex;
			}
			return comps_scope;
		}

		/// <summary>
		/// Get optimized domain controller for the scope. 
		/// </summary>
		/// <param name="managedScope">Managed scope</param>
		/// <param name="dc">Optimized domain controller</param>
		/// <returns>The scope managemnt for the domain controller</returns>
		public static ScopeManagement GetOptimizedDC(string managedScope, out string dc)
		{
			ScopeManagement Optimizedsm = null;
			dc = string.Empty;
			// Lookups in ScopesWithConnectedDC always use the lower-cased scope name.
			// GetConnectedDC stores keys the same way, so a scope that was reached once goes
			// straight to its cached controller here.
			if (ObjectPickerUtilNative.ScopesWithConnectedDC.ContainsKey(managedScope.ToLower()))
			{
				dc = ObjectPickerUtilNative.ScopesWithConnectedDC[managedScope.ToLower()];
				// On a cache hit the controller name comes from the cache, but the credentials are
				// still read from CommonSettings.xml. If the scope has been removed from that
				// file, this returns null while dc is still set.
				Optimizedsm = GetScopeMgmt(managedScope);
			}
			else
			{
				// On a cache miss every configured controller may be probed in turn, and the first
				// one that binds is added to the cache.
				Optimizedsm = GetCurrentDc(managedScope, out dc);
			}
			return Optimizedsm;
		}

		/// <summary>
		/// Get scope management for the scope
		/// </summary>
		/// <param name="scope">Scope to get the scope management of</param>
		/// <returns>Returns the scope management for the input scope</returns>
		public static ScopeManagement GetScopeMgmt(string scope)
		{
			CommonLib.CommonSettings settings = CommonLib.CommonSettings.ConvertXmlToClass(LoadSettings("CommonSettings.xml"));
			// Scope names are matched case-insensitively, so "Corp" and "corp" find the same
			// entry. When no entry matches, the result is null and callers must check it before
			// reading the credentials.
			int indx = settings.Scopes.Keys.ToList().FindIndex(x => x.Equals(scope, StringComparison.OrdinalIgnoreCase));
			if (indx == -1)
			{
				return null;
			}

			var pair = settings.Scopes.ElementAt(indx);
			return pair.Value;
		}


		/// <summary>
		/// Load the corresponding scope managemnt for the input scope
		/// </summary>
		/// <param name="scope">Scope to load scope management for</param>
		/// <returns>The corresponding scope management for the input scope</returns>
		public static ScopeManagement GetCurrentDc(string scope, out string dc)
		{
			dc = string.Empty;
			CommonLib.CommonSettings settings = CommonLib.CommonSettings.ConvertXmlToClass(LoadSettings("CommonSettings.xml"));
			int indx = settings.Scopes.Keys.ToList().FindIndex(x => x.Equals(scope, StringComparison.OrdinalIgnoreCase));
			if (indx == -1)
			{
				return null;
			}
			// ElementAt relies on Keys and the enumeration visiting the entries in the same order,
			// so indx points at the matched pair.
			var pair = settings.Scopes.ElementAt(indx);
			string msg;
			dc = GetConnectedDC(pair.Value, out msg);
			return pair.Value;
		}

		/// <summary>
		/// Get Domian controller in ADNW Management Settings Common
		/// </summary>
		/// <param name="scope">Scope management of domian</param>
		/// <param name="message">Output message of process</param>
		/// <returns></returns>
		public static string GetConnectedDC(ScopeManagement scope, out string message)
		{
			string dc = string.Empty;
			message = string.Empty;
			// The controllers are tried in the order they are listed, and the first one that binds
			// wins. If none binds, or the list is empty, an empty string is returned and message
			// holds the last bind error, if any.
			if (scope.DomainControllers.Count > 0)
			{
				foreach (string d in scope.DomainControllers)
				{
					try
					{
						if (!string.IsNullOrEmpty(d))
						{
							string dcPath = string.Format("LDAP://{0}/{1}", d, scope.Scope);
							using (DirectoryEntry de = new DirectoryEntry(dcPath, scope.Username, scope.Password))
							{
								// Reading NativeObject forces the bind to happen now. Creating a
								// DirectoryEntry alone does not contact the server, so without
								// this line every controller would appear reachable.
								object o = de.NativeObject;

								dc = d;
								// The scope is cached only after a successful bind. A later call
								// to GetOptimizedDC for this scope then skips probing, even if
								// this controller becomes unreachable afterwards.
								ObjectPickerUtilNative.ScopesWithConnectedDC[scope.Scope.ToLower()] = d;
								break;
							}
						}
					}
					catch (Exception ex)
					{
						// A failed bind is recorded and the loop moves on to the next controller.
						// Only the most recent error is kept.
						message = ex.Message;
					}
				}
			}
			return dc;
		}

		/// <summary>
		/// Read the settings file from the given string.
		/// </summary>
		/// <param name="fileName">Configuration file name to read the settings from</param>
		/// <returns>Returns the setting file ready to be converted onto corresponding settings object</returns>
		public static string LoadSettings(string fileName)
		{
			string settingPhy = string.Empty;
			settingPhy = System.IO.Path.Combine(CommonLib.CommonVariables.GetConfigDirectory, fileName);
			if (File.Exists(settingPhy))
				return XElement.Load(settingPhy).ToString();
			else
				return string.Empty;
		}


		/// <summary>
		/// Read the schedule file of the given schedule id.
		/// </summary>
		/// <param name="scheduleId">Id of the schedule</param>
		/// <returns>Returns the schedule file content, or an empty string if it does not exist</returns>
		public static string GetSchedule(string scheduleId)
		{
			string filePath = string.Empty;
			// A schedule file is named after its id, for example id "abc" maps to "abc.xml" in the
			// scheduler directory.
			filePath = System.IO.Path.Combine(GeneralLib.SchedulerUtil.ScheduleUtil.GetSchedulerDir, string.Format("{0}.xml", scheduleId));
			if (File.Exists(filePath))
				return XElement.Load(filePath).ToString();
			else
				return string.Empty;
		}


		/// <summary>
		/// To save schedule
		/// </summary>
		/// <param name="scheduleElt">Schedule string formate</param>
		/// <returns>Return result of process</returns>
		public static bool SaveSchedule(string scheduleElt)
		{
			return GeneralLib.SchedulerUtil.ScheduleUtil.SaveAndStartSchedule(GeneralLib.SchedulerUtil.ASNScheduler.GetSchedulerFromString(scheduleElt));
		}

		/// <summary>
		/// Load all schedules
		/// </summary>
		/// <returns></returns>
		public static List<string> LoadAllConfiguredSchedules()
		{
			List<string> allSchedules = new List<string>();
			// Only the top level of the scheduler directory is scanned. The method throws if the
			// directory does not exist.
			string[] schedulingFiles = Directory.GetFiles(GeneralLib.SchedulerUtil.ScheduleUtil.GetSchedulerDir, "*.xml");
			foreach (string filePath in schedulingFiles)
			{
				try
				{
					// A file that fails to parse is skipped, so the list can be shorter than the
					// number of xml files.
					XElement fileElt = XElement.Load(filePath);
					allSchedules.Add(fileElt.ToString());
				}
				catch
				{

				}
			}
			return allSchedules;
		}


		/// <summary>
		/// Get name from object guid
		/// </summary>
		/// <param name="guids">List of object guids</param>
		/// <param name="managedScope">Managed scope</param>
		/// <returns>List of object names</returns>
		public static List<string> GetNamesFromGuids(List<string> guids, string managedScope, string attribute, bool isCurrentDomain)
		{
			List<string> names = new List<string>();
			string dcName = string.Empty;
			// The out value is the chosen controller name, not a DN. It becomes the server part of
			// the GUID path below.
			ScopeManagement sm = SELNELIAService.ServiceHelpUtil.GetOptimizedDC(managedScope, out dcName);

			foreach (string guid in guids)
			{
				string attrValue = string.Empty;
				try
				{
					// The <GUID=...> form binds by objectGUID, so the object is found even if it
					// was moved or renamed.
					string scopeAdsiPath = isCurrentDomain ? string.Format("LDAP://<GUID={0}>", guid) : string.Format("LDAP://{0}/<GUID={1}>", dcName, guid);

					DirectoryEntry objEntry = isCurrentDomain ? new DirectoryEntry(scopeAdsiPath) : new DirectoryEntry(scopeAdsiPath, sm.Username, sm.Password);
					// Any failure, such as an unknown GUID or a failed bind, drops that GUID
					// silently. The result can therefore be shorter than guids, and positions do
					// not correspond.
					attrValue = objEntry.Properties["name"][0].ToString();

					names.Add(attrValue);

				}
				catch (Exception)
				{

				}
			}
			return names;
		}

		/// <summary>
		/// Remove schedule file
		/// </summary>
		/// <param name="scheduleId">Id of the schedule</param>
		/// <returns></returns>
		public static bool RemoveSchedule(string scheduleId)
		{
			return GeneralLib.SchedulerUtil.ScheduleUtil.RemoveSchedule(scheduleId);
		}

		/// <summary>
		/// Get name from object guid
		/// </summary>
		/// <param name="guid">Object guid</param>
		/// <param name="managedScope">Managed scope</param>
		/// <returns>Object name</returns>
		public static string GetNameFromGuid(string guid, string managedScope, bool isCurrentDomain)
		{
			string attrValue = string.Empty;
			try
			{
				string dcName = string.Empty;
				ScopeManagement sm = new ScopeManagement();
				string scopeAdsiPath = string.Empty;
				DirectoryEntry objEntry = new DirectoryEntry();

				if (!isCurrentDomain)
				{
					sm = SELNELIAService.ServiceHelpUtil.GetOptimizedDC(managedScope, out dcName);
					scopeAdsiPath = string.Format("LDAP://{0}/<GUID={1}>", dcName, guid);
					objEntry = new DirectoryEntry(scopeAdsiPath, sm.Username, sm.Password);
				}
				else
				{
					string connectedServer;
					using (PrincipalContext context = new PrincipalContext(ContextType.Domain))
					{
						// ConnectedServer names the controller the principal context actually
						// reached, so the GUID bind goes to that server.
						connectedServer = context.ConnectedServer;
						scopeAdsiPath = string.Format("LDAP://{0}/<GUID={1}>", connectedServer, guid);
						objEntry = new DirectoryEntry(scopeAdsiPath);
					}
				}

				// Every failure returns an empty string instead of throwing.
				attrValue = objEntry.Properties["name"][0].ToString();
			}
			catch (Exception)
			{

			}

			return attrValue;
		}


		/// <summary>
		/// Get object guid from distinguished name
		/// </summary>
		/// <param name="dn">Distinguished name of the object</param>
		/// <param name="managedScope">Managed scope</param>
		/// <returns>Object guid</returns>
		public static string GetGuidFromDistName(string dn, string managedScope)
		{
			string guid = string.Empty;
			try
			{
				string dcName = string.Empty;
				ScopeManagement sm = SELNELIAService.ServiceHelpUtil.GetOptimizedDC(managedScope, out dcName);


				string scopeAdsiPath = string.Format("LDAP://{0}/{1}", dcName, dn);

				DirectoryEntry objEntry = new DirectoryEntry(scopeAdsiPath, sm.Username, sm.Password);

				// objectGUID is stored as a 16-byte array. The Guid(byte[]) constructor reads it
				// in the same byte order that the <GUID=...> binds above accept.
				guid = new Guid(objEntry.Properties["objectguid"][0] as Byte[]).ToString();
				return guid;
			}
			catch
			{
			}
			return guid;
		}


		/// <summary>
		/// Get distiguish name from objectguid
		/// </summary>
		/// <param name="guids">List of object guids</param>
		/// <param name="managedScope">Managed scope</param>
		/// <returns>List of object distinguish names</returns>
		public static List<string> GetdnsFromGuids(List<string> guids, string managedScope, bool isCurrentDomain)
		{
			string dcName = string.Empty;
			ScopeManagement sm = SELNELIAService.ServiceHelpUtil.GetOptimizedDC(managedScope, out dcName);

			List<string> names = new List<string>();
			// The try is inside the loop, so a GUID that fails (an object since removed) is
			// skipped and the GUIDs after it are still read.
			foreach (string guid in guids)
			{
				try
				{
					string scopeAdsiPath = isCurrentDomain ? string.Format("LDAP://<GUID={0}>", guid) : string.Format("LDAP://{0}/<GUID={1}>", dcName, guid);
					// When sm is null the bind falls back to the caller's credentials, but a
					// non-current-domain path still uses dcName as the server.
					DirectoryEntry objEntry = sm == null ? new DirectoryEntry(scopeAdsiPath) : new DirectoryEntry(scopeAdsiPath, sm.Username, sm.Password);
					names.Add(objEntry.Properties["distinguishedname"][0].ToString());
				}
				catch
				{
				}
			}
			return names;
		}

		/// <summary>
		/// Load schema attributes
		/// </summary>
		/// <param name="type">Type of object</param>
		/// <returns>Attributes list</returns>
		public static List<string> LoadSchemaAttributes(ObjectType type)
		{
			List<string> attrsList = new List<string>();
			ActiveDirectorySchema schema = ActiveDirectorySchema.GetCurrentSchema();
			// FindClass takes the lower-cased enum name as the schema class name, so each
			// ObjectType member must match an AD class name, for example "computer".
			ActiveDirectorySchemaClass schemaClass = schema.FindClass(type.ToString().ToLower());
			foreach (var item in schemaClass.MandatoryProperties)
			{
				attrsList.Add(item.ToString().ToLower());
			}

			foreach (var item in schemaClass.OptionalProperties)
			{
				// Mandatory attributes come first. Optional attributes are added only if not
				// already present, so every name appears once and is lower-cased.
				if (!attrsList.Contains(item.ToString().ToLower()))
				{
					attrsList.Add(item.ToString().ToLower());
				}
			}
			return attrsList;
		}

		#region system management
		/// <summary>
		/// Get the network management data from the selected machine used for report.
		/// </summary>
		/// <param name="feature">Available feature.</param>
		/// <param name="machineName">Selected machine name.</param>
		/// <param name="userName">User name to connect to remote machine.</param>
		/// <param name="password">Password to connect to remote machine.</param>
		/// <param name="isCurrentDomain">Is Current Domain</param>
		/// <param name="progress">Progress bar value change delegate.</param>
		/// <param name="update">To add new record.</param>
		/// <param name="stopped">To stop the operation.</param>
		/// <param name="message">Outputs the process information.</param>
		/// <returns>Returns the data table formed from the available network management.</returns>
		public static DataTable GetNetworkMgtData(AvailableFeatures feature, string machineName,
												  string userName, string managedScope, string password,
												  bool isCurrentDomain, ProgressDelegate progress,
												  AddRecordDelegate update, ref bool stopped,
												  out string message)
		{
			// In the current domain the caller's credentials are passed through unchanged and no
			// scope lookup happens.
			if (isCurrentDomain)
			{
				return ServiceHelperUtilNative.GetNetworkMgtData(feature,
																machineName, userName, managedScope, password, isCurrentDomain,
																progress, update,
																ref stopped, out  message);
			}

			ScopeManagement sm = new ScopeManagement();
			// With no managed scope, sm stays an empty ScopeManagement, so the stored-credential
			// branch passes its empty Username and Password.
			if (!string.IsNullOrEmpty(managedScope))
			{
				// GetScopeMgmt returns null for an unknown scope. The branch below would then
				// throw when it reads sm.Username.
				sm = SELNELIAService.ServiceHelpUtil.GetScopeMgmt(managedScope);
			}

			// Explicit credentials take precedence. The scope's stored account is used only when
			// no user name is given.
			if (string.IsNullOrEmpty(userName))
			{
				return ServiceHelperUtilNative.GetNetworkMgtData(feature,
																  machineName, sm.Username, managedScope, sm.Password, isCurrentDomain,
																  progress, update,
																  ref stopped, out  message);
			}
			else
			{
				return ServiceHelperUtilNative.GetNetworkMgtData(feature,
																machineName, userName, managedScope, password, isCurrentDomain,
																progress, update,
																ref stopped, out  message);
			}
		}

		/// <summary>
		/// Function to start process.
		/// </summary>
		/// <param name="machineName">Machine name.</param>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		/// <param name="managedScope">Scope name</param>
		/// <param name="processPath">Process path.</param>
		/// <param name="message">Message for process start.</param>
		/// <returns>Returns output message.</returns>
		public static string StartProcess(string machineName, string userName, string managedScope, string password,
										 string processPath, bool isCurrentDomain, out string message)
		{
			// Every remote call in this region connects to the root\CIMV2 WMI namespace, which
			// holds the Win32_Process and Win32_Service classes. message reports the connection
			// result, and the returned string reports the action result.
			MachineConnection cn = ServiceHelperUtilNative.GetConnection(machineName, userName, managedScope, password,
																			"\\root\\CIMV2", isCurrentDomain, out message);

			ProcessInfo pInfo = new ProcessInfo(cn);
			return pInfo.StartProcess(processPath);
		}

		/// <summary>
		/// Function to Kill the exe process.
		/// </summary>
		/// <param name="machineName">Machine name.</param>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		/// <param name="managedScope">Scope name</param>
		/// <param name="processName">Exe name.</param>
		/// <param name="message">Message for process Kill.</param>
		/// <returns>Returns output message.</returns>
		public static string KillProcess(string machineName, string userName, string managedScope, string password,
										 string processName, bool isCurrentDomain, out string message)
		{
			MachineConnection cn = ServiceHelperUtilNative.GetConnection(machineName, userName, managedScope, password,
																	 "\\root\\CIMV2", isCurrentDomain, out message);

			ProcessInfo pInfo = new ProcessInfo(cn);
			return pInfo.KillProcess(processName);
		}

		/// <summary>
		/// Function to Change the Service Credentials.
		/// </summary>
		/// <param name="machineName">Machine name.</param>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		/// <param name="managedScope">Scope name</param>
		/// <param name="serviceName">Service name.</param>
		/// <param name="svcAccUser">Service account user.</param>
		/// <param name="svcAccPassword">Service account user password.</param>
		/// <returns>Returns output message.</returns>
		public static string ChangeServiceCredentials(string machineName, string userName, string managedScope, string password,
													  string serviceName, string svcAccUser, string svcAccPassword,
													  bool isCurrentDomain, out string message)
		{
			MachineConnection cn = ServiceHelperUtilNative.GetConnection(machineName, userName, managedScope, password,
																	"\\root\\CIMV2", isCurrentDomain, out message);

			ServiceInfo sInfo = new ServiceInfo(cn);
			return sInfo.ChangeServiceCredentials(serviceName, svcAccUser, svcAccPassword, cn.connectionScope, ConstString.svcFuncQuery);
		}

		/// <summary>
		/// Function to Change the Service start mode.
		/// </summary>
		/// <param name="machineName">Machine name.</param>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		/// <param name="managedScope">Scope name</param>
		/// <param name="serviceName">Service name.</param>
		/// <param name="startMode">Changed start mode.</param>
		/// <param name="message">Message for the connection.</param>
		/// <returns>Returns output message.</returns>
		public static string ChangeStartMode(string machineName, string userName, string managedScope, string password,
												string serviceName, string startMode,
												bool isCurrentDomain, out string message)
		{
			MachineConnection cn = ServiceHelperUtilNative.GetConnection(machineName, userName, managedScope, password,
																			"\\root\\CIMV2", isCurrentDomain, out message);
			ServiceInfo sInfo = new ServiceInfo(cn);
			// startMode must match a StartMode member name exactly, case included. Otherwise
			// Enum.Parse throws ArgumentException.
			return sInfo.ChangeStartMode(serviceName, cn.connectionScope, (StartMode)Enum.Parse(typeof(StartMode), startMode), ConstString.svcFuncQuery);
		}

		/// <summary>
		/// Function to Start the service.
		/// </summary>
		/// <param name="machineName">Machine name.</param>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		/// <param name="managedScope">Scope name</param>
		/// <param name="serviceName">Service name.</param>
		/// <param name="message">Message for service start.</param>
		/// <returns>Returns output message.</returns>
		public static string StartService(string machineName, string userName, string managedScope, string password,
											string serviceName, bool isCurrentDomain, out string message)
		{
			MachineConnection cn = ServiceHelperUtilNative.GetConnection(machineName, userName, managedScope, password,
																		"\\root\\CIMV2", isCurrentDomain, out message);
			ServiceInfo sInfo = new ServiceInfo(cn);
			return sInfo.StartService(serviceName, cn.connectionScope, ConstString.svcFuncQuery);
		}
		#endregion

		#region mad - active directory
		/// <summary>
		/// Interface to do different action on the data table
		/// </summary>
		/// <param name="actionType">action type</param>
		/// <param name="data">DataTable data</param>
		/// <param name="arg">arg</param>
		/// <param name="objType">object type for export</param>
		/// <returns></returns>
		public DataTable DoActions(ADAction actionType, DataTable data, string arg, CommonLib.ObjectType objType, bool isCurrentDomain, string managedScope)
		{
			// isCurrentDomain is not forwarded; only managedScope decides the target.
			return SELNELIAService.ADActionUtil.DoActions(actionType, data, arg, objType, managedScope);
		}
		#endregion

		#region service management
		/// <summary>
		/// Function to Stop service.
		/// </summary>
		/// <param name="machineName">Machine name.</param>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		/// <param name="managedScope">Scope name</param>
		/// <param name="serviceName">Service name.</param>
		/// <param name="message">Message for service start.</param>
		/// <returns>Returns output message.</returns>
		public static string StopService(string machineName, string userName, string managedScope, string password,
											string serviceName, bool isCurrentDomain, out string message)
		{
			MachineConnection cn = ServiceHelperUtilNative.GetConnection(machineName, userName, managedScope, password,
																			"\\root\\CIMV2", isCurrentDomain, out message);
			ServiceInfo sInfo = new ServiceInfo(cn);
			return sInfo.StopService(serviceName, cn.connectionScope, ConstString.svcFuncQuery);
		}

		/// <summary>
		/// Function to Resume service.
		/// </summary>
		/// <param name="machineName">Machine name.</param>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		/// <param name="managedScope">Scope name</param>
		/// <param name="serviceName">Service name.</param>
		/// <param name="message">Message for service start.</param>
		/// <returns>Returns output message.</returns>
		public static string ResumeService(string machineName, string userName, string managedScope, string password,
											string serviceName, bool isCurrentDomain, out string message)
		{
			MachineConnection cn = ServiceHelperUtilNative.GetConnection(machineName, userName, managedScope, password,
																		"\\root\\CIMV2", isCurrentDomain, out message);
			ServiceInfo sInfo = new ServiceInfo(cn);
			return sInfo.ResumeService(serviceName, cn.connectionScope, ConstString.svcFuncQuery);
		}

		/// <summary>
		/// Function to Pause service.
		/// </summary>
		/// <param name="machineName">Machine name.</param>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		/// <param name="managedScope">Scope name</param>
		/// <param name="serviceName">Service name.</param>
		/// <param name="message">Message for service start.</param>
		/// <returns>Returns output message.</returns>
		public static string PauseService(string machineName, string userName, string managedScope, string password,
										  string serviceName, bool isCurrentDomain, out string message)
		{
			MachineConnection cn = ServiceHelperUtilNative.GetConnection(machineName, userName, managedScope, password,
																			"\\root\\CIMV2", isCurrentDomain, out message);
			ServiceInfo sInfo = new ServiceInfo(cn);
			return sInfo.PauseService(serviceName, cn.connectionScope, ConstString.svcFuncQuery);
		}

		/// <summary>
		/// Function to get service properties.
		/// </summary>
		/// <param name="machineName">Machine name.</param>
		/// <param name="userName">User name.</param>
		/// <param name="password">Password.</param>
		/// <param name="managedScope">Scope name</param>
		/// <param name="serviceName">Service name.</param>
		/// <param name="message">Message for service start.</param>
		/// <returns>Returns output message.</returns>
		public static Dictionary<string, string> ServiceProperties(string serviceName, string machineName, string userName,
																   string managedScope, string password,
																   bool isCurrentDomain, out string message)
		{
			MachineConnection cn = ServiceHelperUtilNative.GetConnection(machineName, userName, managedScope, password,
																			"\\root\\CIMV2", isCurrentDomain, out message);
			ServiceInfo sInfo = new ServiceInfo(cn);
			// The columns returned for the service come from the Services entry in the default
			// report column settings. If that file or entry is missing, this line throws.
			CommonLib.FeatureColumnSettings settings = CommonLib.FeatureColumnSettings.GetInstanceFromXmlString(LoadSettings("Default_ReportColumnSettings.xml"));
			Dictionary<string, string> excColumns = settings.AllFeatureColumns[AvailableFeatures.Services];
			return sInfo.ServiceProperties(serviceName, excColumns);
		}
		#endregion
	}
}
