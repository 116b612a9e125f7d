using System;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Threading;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;
using PCLAppConfig;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using Nito.AsyncEx;
using System.CodeDom.Compiler;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Essentials;

namespace MoDel.ApiClient
{
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	public class XamarinBrokerServiceClient : ClientBase<XamarinBrokerService>, XamarinBrokerService
	{
		IAsyncResult XamarinBrokerService.BeginServerStatus(string appVersion, PDAClientOSType osType, System.AsyncCallback callback, object asyncState) => base.Channel.BeginServerStatus(appVersion, osType, callback, asyncState);
		string XamarinBrokerService.EndServerStatus(IAsyncResult result) => base.Channel.EndServerStatus(result);

		IAsyncResult XamarinBrokerService.BeginSendEvents(PdaClientEvent2[] events, System.AsyncCallback callback, object asyncState) => base.Channel.BeginSendEvents(events, callback, asyncState);
		void XamarinBrokerService.EndSendEvents(IAsyncResult result) => base.Channel.EndSendEvents(result);

		IAsyncResult XamarinBrokerService.BeginGetCurrentRoute(string appVersion, PDAClientOSType osType, string osVersion, System.AsyncCallback callback, object asyncState) => base.Channel.BeginGetCurrentRoute(appVersion, osType, osVersion, callback, asyncState);
		CurrentRoutes XamarinBrokerService.EndGetCurrentRoute(IAsyncResult result) => base.Channel.EndGetCurrentRoute(result);

		IAsyncResult XamarinBrokerService.BeginTestDownload(System.AsyncCallback callback, object asyncState) => base.Channel.BeginTestDownload(callback, asyncState);
		byte[] XamarinBrokerService.EndTestDownload(IAsyncResult result) => base.Channel.EndTestDownload(result);

		IAsyncResult XamarinBrokerService.BeginTestUpload(byte[] data, System.AsyncCallback callback, object asyncState) => base.Channel.BeginTestUpload(data, callback, asyncState);
		void XamarinBrokerService.EndTestUpload(IAsyncResult result) => base.Channel.EndTestUpload(result);

		IAsyncResult XamarinBrokerService.BeginCheckForUpdate(string version, PDAClientOSType osType, string osVersion, System.AsyncCallback callback, object asyncState) => base.Channel.BeginCheckForUpdate(version, osType, osVersion, callback, asyncState);
		ClientVersion XamarinBrokerService.EndCheckForUpdate(IAsyncResult result) => base.Channel.EndCheckForUpdate(result);

		private static readonly AsyncLock _mutex = new AsyncLock();
		private static CurrentRoutes _currentRoutes = null;

		public XamarinBrokerServiceClient()
		{
		}

		public XamarinBrokerServiceClient(string endpointConfigurationName)
			: base(endpointConfigurationName)
		{
		}

		public XamarinBrokerServiceClient(string endpointConfigurationName, string remoteAddress)
			: base(endpointConfigurationName, remoteAddress)
		{
		}

		public XamarinBrokerServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
			: base(endpointConfigurationName, remoteAddress)
		{
		}

		public XamarinBrokerServiceClient(Binding binding, EndpointAddress remoteAddress)
			: base(binding, remoteAddress)
		{
		}

		public string ServerStatus(string appVersion, PDAClientOSType osType)
		{
			return base.Channel.ServerStatus(appVersion, osType);
		}

		public Task<string> ServerStatusAsync(string appVersion, PDAClientOSType osType)
		{
			return base.Channel.ServerStatusAsync(appVersion, osType);
		}

		public void SendEvents(PdaClientEvent2[] events)
		{
			base.Channel.SendEvents(events);
		}

		public Task SendEventsAsync(PdaClientEvent2[] events)
		{
			return Channel.SendEventsAsync(events);
		}

		public CurrentRoutes GetCurrentRoute(string appVersion, PDAClientOSType osType, string osVersion)
		{
			return base.Channel.GetCurrentRoute(appVersion, osType, osVersion);
		}

		public Task<CurrentRoutes> GetCurrentRouteAsync(string appVersion, PDAClientOSType osType, string osVersion)
		{
			return base.Channel.GetCurrentRouteAsync(appVersion, osType, osVersion);
		}

		public byte[] TestDownload()
		{
			return base.Channel.TestDownload();
		}

		public Task<byte[]> TestDownloadAsync()
		{
			return base.Channel.TestDownloadAsync();
		}

		public void TestUpload(byte[] data)
		{
			base.Channel.TestUpload(data);
		}

		public Task TestUploadAsync(byte[] data)
		{
			return base.Channel.TestUploadAsync(data);
		}

		public ClientVersion CheckForUpdate(string version, PDAClientOSType osType, string osVersion)
		{
			return base.Channel.CheckForUpdate(version, osType, osVersion);
		}

		public Task<ClientVersion> CheckForUpdateAsync(string version, PDAClientOSType osType, string osVersion)
		{
			return base.Channel.CheckForUpdateAsync(version, osType, osVersion);
		}
		
		public static XamarinBrokerServiceClient Create(IEndpointBehavior endpointBehaviour)
		{
			var url = Preferences.Get("Endpoint", ConfigurationManager.AppSettings["BrokerServiceUrl"]);
			var endpoint = new EndpointAddress(url);
			var binding = CreateBinding();
			var client = new XamarinBrokerServiceClient(binding, endpoint);
			client.Endpoint.EndpointBehaviors.Add(endpointBehaviour);
			client.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(90);

			return client;
		}

		public static async Task<CurrentRoutes> GetCurrentRoutesAsync(IEndpointBehavior endpointBehaviour, CancellationToken cancellationToken = default(CancellationToken))
		{
			using (await _mutex.LockAsync())
			{
				if (_currentRoutes != null)
					return _currentRoutes;

				var client = Create(endpointBehaviour);
				using (cancellationToken.Register(() => client.Abort()))
				{
					_currentRoutes = await client.GetCurrentRouteAsync(MoDel.ApiClient.Shared.DeviceInfo.VersionNumber, MoDel.ApiClient.Shared.DeviceInfo.OsType, MoDel.ApiClient.Shared.DeviceInfo.OsVersion);
				}
			}
			return _currentRoutes;
		}

		public static void ClearRoutes()
		{
			_currentRoutes = null;
		}

		private static BasicHttpBinding CreateBinding()
		{
			var binding = new BasicHttpBinding();
			binding.Name = "basicHttpBinding";
			binding.MaxBufferSize = int.MaxValue;
			binding.MaxReceivedMessageSize = 2147483647L;

			binding.SendTimeout = binding.OpenTimeout = binding.ReceiveTimeout = new TimeSpan(0, 0, 30);

			return binding;
		}

		protected override XamarinBrokerService CreateChannel()
		{
			return new XamarinBrokerServiceChannel(this);
		}

		private class XamarinBrokerServiceChannel : ChannelBase<XamarinBrokerService>, XamarinBrokerService
		{
			public async Task<CurrentRoutes> GetCurrentRouteAsync(string version, PDAClientOSType osType, string osVersion)
			{
				return await Task.Factory.FromAsync<string, PDAClientOSType, string, CurrentRoutes>(new Func<string, PDAClientOSType, string, AsyncCallback, object, IAsyncResult>(this.BeginGetCurrentRoute), new Func<IAsyncResult, CurrentRoutes>(this.EndGetCurrentRoute), version, osType, osVersion, TaskCreationOptions.None);
			}

			public async Task<ClientVersion> CheckForUpdateAsync(string version, PDAClientOSType osType, string osVersion)
			{
				return await Task.Factory.FromAsync<string, PDAClientOSType, string, ClientVersion>(new Func<string, PDAClientOSType, string, AsyncCallback, object, IAsyncResult>(this.BeginCheckForUpdate), new Func<IAsyncResult, ClientVersion>(this.EndCheckForUpdate), version, osType, osVersion, TaskCreationOptions.None);
			}

			public async Task SendEventsAsync(PdaClientEvent2[] events)
			{
				await Task.Factory.FromAsync<PdaClientEvent2[]>(new Func<PdaClientEvent2[], AsyncCallback, object, IAsyncResult>(this.BeginSendEvents), new Action<IAsyncResult>(this.EndSendEvents), events, TaskCreationOptions.None);
			}

			public async Task<string> ServerStatusAsync(string appVersion, PDAClientOSType osType)
			{
				return await Task.Factory.FromAsync<string, PDAClientOSType, string>(new Func<string, PDAClientOSType, AsyncCallback, object, IAsyncResult>(this.BeginServerStatus), new Func<IAsyncResult, string>(this.EndServerStatus), appVersion, osType, TaskCreationOptions.None);
			}

			public async Task TestUploadAsync(byte[] data)
			{
				await Task.Factory.FromAsync<byte[]>(new Func<byte[], AsyncCallback, object, IAsyncResult>(this.BeginTestUpload), new Action<IAsyncResult>(this.EndTestUpload), data, TaskCreationOptions.None);
			}

			public async Task<byte[]> TestDownloadAsync()
			{
				return await Task.Factory.FromAsync<byte[]>(new Func<AsyncCallback, object, IAsyncResult>(this.BeginTestDownload), new Func<IAsyncResult, byte[]>(this.EndTestDownload), null, TaskCreationOptions.None);
			}

			public XamarinBrokerServiceChannel(ClientBase<XamarinBrokerService> client) : base(client) {}

			public string ServerStatus(string appVersion, PDAClientOSType osType)
			{
				IAsyncResult asyncResult = this.BeginInvoke("ServerStatus", new object[]
				{
					appVersion,
					osType
				}, null, null);
				asyncResult.AsyncWaitHandle.WaitOne();
				return (string)this.EndInvoke("ServerStatus", new object[]
				{
					appVersion,
					osType
				}, asyncResult);
			}

			public IAsyncResult BeginServerStatus(string appVersion, PDAClientOSType osType, AsyncCallback callback, object asyncState)
			{
				IAsyncResult result = this.BeginInvoke("ServerStatus", new object[]
				{
					appVersion,
					osType
				}, callback, asyncState);
				return result;
			}

			public string EndServerStatus(IAsyncResult result)
			{
				return (string)this.EndInvoke("ServerStatus", new object[2], result);
			}

			public void SendEvents(PdaClientEvent2[] events)
			{
				IAsyncResult asyncResult = this.BeginInvoke("SendEvents", new object[]
				{
					events
				}, null, null);
				asyncResult.AsyncWaitHandle.WaitOne();
				this.EndInvoke("SendEvents", new object[]
				{
					events
				}, asyncResult);
			}

			public IAsyncResult BeginSendEvents(PdaClientEvent2[] events, AsyncCallback callback, object asyncState)
			{
				IAsyncResult result = this.BeginInvoke("SendEvents", new object[]
				{
					events
				}, callback, asyncState);
				return result;
			}

			public void EndSendEvents(IAsyncResult result)
			{
				this.EndInvoke("SendEvents", new object[1], result);
			}

			public CurrentRoutes GetCurrentRoute(string appVersion, PDAClientOSType osType, string osVersion)
			{
				IAsyncResult asyncResult = this.BeginInvoke("GetCurrentRoute", new object[]
				{
					appVersion,
					osType,
					osVersion
				}, null, null);
				asyncResult.AsyncWaitHandle.WaitOne();
				return (CurrentRoutes)this.EndInvoke("GetCurrentRoute", new object[]
				{
					appVersion,
					osType,
					osVersion
				}, asyncResult);
			}

			public IAsyncResult BeginGetCurrentRoute(string appVersion, PDAClientOSType osType, string osVersion, AsyncCallback callback, object asyncState)
			{
				IAsyncResult result = this.BeginInvoke("GetCurrentRoute", new object[]
				{
					appVersion,
					osType,
					osVersion
				}, callback, asyncState);
				return result;
			}

			public CurrentRoutes EndGetCurrentRoute(IAsyncResult result)
			{
				return (CurrentRoutes)this.EndInvoke("GetCurrentRoute", new object[3], result);
			}

			public byte[] TestDownload()
			{
				IAsyncResult asyncResult = this.BeginInvoke("TestDownload", new object[0], null, null);
				asyncResult.AsyncWaitHandle.WaitOne();
				return (byte[])this.EndInvoke("TestDownload", new object[0], asyncResult);
			}

			public IAsyncResult BeginTestDownload(AsyncCallback callback, object asyncState)
			{
				IAsyncResult result = this.BeginInvoke("TestDownload", new object[0], callback, asyncState);
				return result;
			}

			public byte[] EndTestDownload(IAsyncResult result)
			{
				return (byte[])this.EndInvoke("TestDownload", new object[0], result);
			}

			public void TestUpload(byte[] data)
			{
				IAsyncResult asyncResult = this.BeginInvoke("TestUpload", new object[]
				{
					data
				}, null, null);
				asyncResult.AsyncWaitHandle.WaitOne();
				this.EndInvoke("TestUpload", new object[]
				{
					data
				}, asyncResult);
			}

			public IAsyncResult BeginTestUpload(byte[] data, AsyncCallback callback, object asyncState)
			{
				IAsyncResult result = this.BeginInvoke("TestUpload", new object[]
				{
					data
				}, callback, asyncState);
				return result;
			}

			public void EndTestUpload(IAsyncResult result)
			{
				this.EndInvoke("TestUpload", new object[1], result);
			}

			public ClientVersion CheckForUpdate(string version, PDAClientOSType osType, string osVersion)
			{
				IAsyncResult asyncResult = this.BeginInvoke("CheckForUpdate", new object[]
				{
					version,
					osType,
					osVersion
				}, null, null);
				asyncResult.AsyncWaitHandle.WaitOne();
				return (ClientVersion)this.EndInvoke("CheckForUpdate", new object[]
				{
					version,
					osType,
					osVersion
				}, asyncResult);
			}

			public IAsyncResult BeginCheckForUpdate(string version, PDAClientOSType osType, string osVersion, AsyncCallback callback, object asyncState)
			{
				IAsyncResult result = this.BeginInvoke("CheckForUpdate", new object[]
				{
					version,
					osType,
					osVersion
				}, callback, asyncState);
				return result;
			}

			public ClientVersion EndCheckForUpdate(IAsyncResult result)
			{
				return (ClientVersion)this.EndInvoke("CheckForUpdate", new object[3], result);
			}
		}
	}
}
