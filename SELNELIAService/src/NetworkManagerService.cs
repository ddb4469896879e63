/*
 * Runs as a Windows service that hosts AdManagementService over net.tcp. OnStart reads the TCP
 * port from ServiceSettings.xml in the config directory and passes it to StartService, which
 * builds a new host on localhost with raised limits and Windows transport security, opens it, then
 * runs ServiceHelpUtil.ServiceStartupConfiguration. StartService and OnStop share the productHost
 * field, and each closes whatever host it holds.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using CommonLib;

namespace SELNELIAService;

public class NetworkManagerService : ServiceBase
{
	private IContainer components;

	private ServiceHost productHost;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
		components = new Container();
		base.ServiceName = ConstString.WindowsServiceName;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public NetworkManagerService()
	{
		InitializeComponent();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnStart(string[] args)
	{
		ServiceSettings serviceSettings = ServiceSettings.Load(System.IO.Path.Combine(CommonVariables.GetConfigDirectory, "ServiceSettings.xml"));
		StartService(serviceSettings.TcpPort.ToString());
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void StartService(string port)
	{
		// Closes an earlier host before the field is replaced, so calling StartService again does
		// not leave the old listener open and unreferenced.
		if (null != productHost)
		{
			productHost.Close();
		}
		Uri baseAddress = new Uri(string.Format("net.tcp://localhost:{0}/AdMgmt", port));
		productHost = new ServiceHost(typeof(AdManagementService), baseAddress);
		// Setting all three throttles to int.MaxValue lifts WCF's default caps on concurrent
		// calls, instances and sessions.
		ServiceThrottlingBehavior serviceThrottlingBehavior = new ServiceThrottlingBehavior();
		serviceThrottlingBehavior.MaxConcurrentCalls = int.MaxValue;
		serviceThrottlingBehavior.MaxConcurrentInstances = int.MaxValue;
		serviceThrottlingBehavior.MaxConcurrentSessions = int.MaxValue;
		productHost.Description.Behaviors.Add(serviceThrottlingBehavior);
		NetTcpBinding netTcpBinding = new NetTcpBinding();
		netTcpBinding.MaxReceivedMessageSize = int.MaxValue;
		netTcpBinding.MaxBufferPoolSize = int.MaxValue;
		// Mono's NetTcpBinding has no reliable session (null); the rest of the binding stays.
		if (netTcpBinding.ReliableSession != null)
		{
			netTcpBinding.ReliableSession.Enabled = true;
			netTcpBinding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
		}
		netTcpBinding.ReceiveTimeout = IADManager.ServiceClient.LongestTimeout;
		netTcpBinding.SendTimeout = IADManager.ServiceClient.LongestTimeout;
		// Nesting depth of incoming XML stays capped at 100, while the other reader quotas and
		// message sizes are opened to int.MaxValue.
		netTcpBinding.ReaderQuotas.MaxDepth = 100;
		netTcpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
		netTcpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
		netTcpBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
		// Clients must authenticate with Windows credentials over a secured transport.
		netTcpBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;
		netTcpBinding.Security.Mode = SecurityMode.Transport;
		productHost.AddServiceEndpoint(typeof(IADManager.IAdnwManager), netTcpBinding, "");
		productHost.OpenTimeout = TimeSpan.FromMinutes(3.0);
		productHost.CloseTimeout = TimeSpan.FromSeconds(3.0);
		// Open comes after every behavior and endpoint is added, because the host description
		// cannot change once it is open.
		productHost.Open();
		ServiceHelpUtil.ServiceStartupConfiguration();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnStop()
	{
		// The host is null if StartService never got as far as creating it.
		if (null != productHost)
		{
			productHost.Close();
		}
	}
}
