using System;
using System.Management;

namespace CommonLib
{
	/// <summary>
	/// Holds a management scope for one machine and namespace; the scope is created and a connect
	/// is tried when the object is built.
	/// </summary>
	public class MachineConnection
	{
		private string   userName;
		private string   password;
		private string   domain;
		private string  machineName;
		public  ManagementScope connectionScope;

		private ConnectionOptions options;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="wmiNamespace"></param>
		/// <param name="message"></param>
		public MachineConnection(string wmiNamespace, out string message)
		{
			options = ProcessConnectionOptions();

			// Connects to the local computer by its own name rather than ".", so the path has the
			// same form as for a remote machine.
			connectionScope = ConnectionScope(wmiNamespace, System.Environment.MachineName, options, out message);
		}

		/// <summary>
		/// Overloaded constructor
		/// </summary>
		/// <param name="wmiNamespace"></param>
		/// <param name="machineName"></param>
		/// <param name="message"></param>
		public MachineConnection(string wmiNamespace, string machineName, out string message)
		{
			options = ProcessConnectionOptions();
			connectionScope = ConnectionScope(wmiNamespace, machineName, options, out message);
		}

		/// <summary>
		/// Connects as the given account of the domain; a null user name connects with the
		/// caller's own identity.
		/// </summary>
		public MachineConnection(string wmiNamespace, string userName, string password, string domain, string machineName, out string message)
		{
			this.userName = userName;
			this.password = password;
			this.domain = domain;
			this.machineName = machineName;
			options = ProcessConnectionOptions();
			if (!string.IsNullOrEmpty(userName))
			{
				options.Username = string.IsNullOrEmpty(domain) ? userName : domain + "\\" + userName;
				options.Password = password;
			}
			connectionScope = ConnectionScope(wmiNamespace, machineName, options, out message);
		}

		/// <summary>
		/// This function is used to set connection options 
		/// of the current machine.
		/// </summary>
		/// <returns></returns>
		public static ConnectionOptions ProcessConnectionOptions()
		{
			ConnectionOptions o = new ConnectionOptions();
			// Impersonate lets the provider act with the caller's identity, and EnablePrivileges
			// turns on the caller's privileges for the operations that need them.
			o.Impersonation = System.Management.ImpersonationLevel.Impersonate;
			o.Authentication = System.Management.AuthenticationLevel.Default;
			o.EnablePrivileges = true;
			return o;
		}

		/// <summary>
		/// Returns ManagementScope of a particular machine.
		/// </summary>
		/// <param name="wmiNamespace"></param>
		/// <param name="machineName"></param>
		/// <param name="options"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public static ManagementScope ConnectionScope( string  wmiNamespace, 
														string  machineName,
														ConnectionOptions options, out string message)
		{
			ManagementScope connectScope;

			// Empty message means the connect succeeded; any other value is the exception text
			// from the connect attempt.
			message = string.Empty;
			connectScope = new ManagementScope();	

			// The namespace is appended directly after the machine name, so it must begin with a
			// backslash, for example "\root\cimv2" giving "\\SERVER01\root\cimv2".
			connectScope.Path = new ManagementPath(@"\\" + machineName + wmiNamespace);
			connectScope.Options = options;

			try
			{
				// A failed connect does not throw to the caller: the error text goes into message
				// and the scope is still returned, so callers must check message before using the
				// scope.
				connectScope.Connect();
			}
			catch(Exception ee)
			{
				message = ee.Message;
			}

			return connectScope;
		}
	}
}
