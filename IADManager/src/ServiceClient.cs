namespace IADManager
{
	using System;
	using System.ServiceModel;

	public class ServiceClient : IDisposable
	{
		public IAdnwManager AdMgrInterface;

		// Mono turns a timeout into whole milliseconds in an int, so TimeSpan.MaxValue turns negative
		// on x86-64 and every call fails: the longest timeout that fits is used, here and by the service.
		public static readonly TimeSpan LongestTimeout = TimeSpan.FromMilliseconds(Int32.MaxValue);

		public ServiceClient(string hostName, string port)
		{
			AdMgrInterface = GetInterface<IAdnwManager>(
				string.Empty,
				string.Empty,
				string.Empty,
				new Uri(string.Format("net.tcp://{0}:{1}/AdMgmt", hostName, port)));
		}

		void IDisposable.Dispose()
		{
			Clean();
			GC.SuppressFinalize(this);
		}

		public void Clean()
		{
			try
			{
				if (null != AdMgrInterface)
				{
					((IClientChannel)AdMgrInterface).Close();
					AdMgrInterface = null;
				}
			}
			catch (Exception)
			{
			}
		}

		public static T GetInterface<T>(string domainName, string userName, string password, Uri uri)
		{
			NetTcpBinding oBind = new NetTcpBinding();

            oBind.MaxReceivedMessageSize = Int32.MaxValue;
            oBind.MaxBufferPoolSize = Int32.MaxValue;

            // Mono's NetTcpBinding has no reliable session (null); the rest of the binding stays.
            if (oBind.ReliableSession != null)
            {
                oBind.ReliableSession.Enabled = true;
                oBind.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
            }
            oBind.ReceiveTimeout = LongestTimeout;
            oBind.SendTimeout = LongestTimeout;
            oBind.ReaderQuotas.MaxDepth = 100;
            oBind.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            oBind.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            oBind.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;

            oBind.Security.Mode = SecurityMode.Transport;
			oBind.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;

			EndpointAddress oAdd = new EndpointAddress(uri);
			ChannelFactory<T> oFactory = new ChannelFactory<T>(oBind, oAdd);

			oFactory.Credentials.SupportInteractive = false;
			T oProxy = oFactory.CreateChannel();
			((IContextChannel)oProxy).OperationTimeout = LongestTimeout;
			return (oProxy);
		}
	}
}
