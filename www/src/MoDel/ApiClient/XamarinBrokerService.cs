/*
 * Declares the WCF contract of the broker: six operations, each in a blocking form, a Task form
 * and a Begin/End pair. The three forms of one operation share the same Action and ReplyAction
 * strings, so whichever one a caller uses, the same request goes out and the same reply is
 * awaited. Client and server match only through these strings and the parameter names. Changing
 * one of them in a single form would split that operation.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.ApiClient
{
	/// <summary>
	/// Contract of the broker that XamarinBrokerServiceClient calls: the routes to the services, the
	/// server status, the client version check and the upload of the app's events. Named like
	/// XamarinService (namespace http://tempuri.org, actions http://tempuri.org/IMoDel&lt;Contract&gt;/&lt;Operation&gt;).
	/// </summary>
	[ServiceContract(Namespace = "http://tempuri.org", ConfigurationName = "XamarinBrokerService")]
	public interface XamarinBrokerService
	{
		/// <summary>
		/// Blocks the calling thread until the reply arrives or the call fails, so on a UI thread
		/// the Task form below is the one to use.
		/// </summary>
		[OperationContract(
			Action = "http://tempuri.org/IMoDelXamarinBrokerService/ServerStatus",
			ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/ServerStatusResponse")]
		string ServerStatus(string appVersion, PDAClientOSType osType);

		/// <summary>
		/// The Task completes with the reply string, or faults with the exception the channel
		/// raised, such as a FaultException.
		/// </summary>
		[OperationContract(
			Action = "http://tempuri.org/IMoDelXamarinBrokerService/ServerStatus",
			ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/ServerStatusResponse")]
		Task<string> ServerStatusAsync(string appVersion, PDAClientOSType osType);

		/// <summary>
		/// Not one-way: with a ReplyAction and the default IsOneWay of false, the caller waits for
		/// an empty reply, and server faults reach it.
		/// </summary>
		[OperationContract(
			Action = "http://tempuri.org/IMoDelXamarinBrokerService/SendEvents",
			ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/SendEventsResponse")]
		void SendEvents(PdaClientEvent2[] events);

		[OperationContract(
			Action = "http://tempuri.org/IMoDelXamarinBrokerService/SendEvents",
			ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/SendEventsResponse")]
		Task SendEventsAsync(PdaClientEvent2[] events);

		/// <summary>
		/// The reply fills ClientServiceURL, BinaryDataUploadUrl and ImageDownloadURL in member
		/// order 0, 1, 2; any member the reply lacks stays null.
		/// </summary>
		[OperationContract(
			Action = "http://tempuri.org/IMoDelXamarinBrokerService/GetCurrentRoute",
			ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/GetCurrentRouteResponse")]
		CurrentRoutes GetCurrentRoute(string appVersion, PDAClientOSType osType, string osVersion);

		[OperationContract(
			Action = "http://tempuri.org/IMoDelXamarinBrokerService/GetCurrentRoute",
			ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/GetCurrentRouteResponse")]
		Task<CurrentRoutes> GetCurrentRouteAsync(string appVersion, PDAClientOSType osType, string osVersion);

		/// <summary>
		/// The whole array arrives in one buffered reply, so its size is bounded by the binding's
		/// received-message limit.
		/// </summary>
		[OperationContract(
			Action = "http://tempuri.org/IMoDelXamarinBrokerService/TestDownload",
			ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/TestDownloadResponse")]
		byte[] TestDownload();

		[OperationContract(
			Action = "http://tempuri.org/IMoDelXamarinBrokerService/TestDownload",
			ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/TestDownloadResponse")]
		Task<byte[]> TestDownloadAsync();

		/// <summary>
		/// The whole array goes out in one request message, so its size is bounded by the message
		/// limit on the receiving side.
		/// </summary>
		[OperationContract(
			Action = "http://tempuri.org/IMoDelXamarinBrokerService/TestUpload",
			ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/TestUploadResponse")]
		void TestUpload(byte[] data);

		[OperationContract(
			Action = "http://tempuri.org/IMoDelXamarinBrokerService/TestUpload",
			ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/TestUploadResponse")]
		Task TestUploadAsync(byte[] data);

		/// <summary>
		/// The parameter is named version, not appVersion; WCF names the body elements after the
		/// parameters, so renaming any parameter changes the message. ClientVersion declares no
		/// data members, so whatever the reply holds ends up in its ExtensionData.
		/// </summary>
		[OperationContract(
			Action = "http://tempuri.org/IMoDelXamarinBrokerService/CheckForUpdate",
			ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/CheckForUpdateResponse")]
		ClientVersion CheckForUpdate(string version, PDAClientOSType osType, string osVersion);

		[OperationContract(
			Action = "http://tempuri.org/IMoDelXamarinBrokerService/CheckForUpdate",
			ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/CheckForUpdateResponse")]
		Task<ClientVersion> CheckForUpdateAsync(string version, PDAClientOSType osType, string osVersion);
	
		/// <summary>
		/// With AsyncPattern true, WCF pairs BeginX with the unattributed EndX by name. The End
		/// call must receive the IAsyncResult from its own Begin to return the result or rethrow
		/// the fault.
		/// </summary>
		[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinBrokerService/ServerStatus", ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/ServerStatusResponse")]
		System.IAsyncResult BeginServerStatus(string appVersion, PDAClientOSType osType, System.AsyncCallback callback, object asyncState);
		string EndServerStatus(System.IAsyncResult result);

		[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinBrokerService/SendEvents", ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/SendEventsResponse")]
		System.IAsyncResult BeginSendEvents(PdaClientEvent2[] events, System.AsyncCallback callback, object asyncState);
		void EndSendEvents(System.IAsyncResult result);

		[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinBrokerService/GetCurrentRoute", ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/GetCurrentRouteResponse")]
		System.IAsyncResult BeginGetCurrentRoute(string appVersion, PDAClientOSType osType, string osVersion, System.AsyncCallback callback, object asyncState);
		CurrentRoutes EndGetCurrentRoute(System.IAsyncResult result);

		[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinBrokerService/TestDownload", ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/TestDownloadResponse")]
		System.IAsyncResult BeginTestDownload(System.AsyncCallback callback, object asyncState);
		byte[] EndTestDownload(System.IAsyncResult result);

		[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinBrokerService/TestUpload", ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/TestUploadResponse")]
		System.IAsyncResult BeginTestUpload(byte[] data, System.AsyncCallback callback, object asyncState);
		void EndTestUpload(System.IAsyncResult result);

		/// <summary>
		/// The parameters come in the same order and under the same names as the blocking
		/// CheckForUpdate, so the request body is identical.
		/// </summary>
		[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinBrokerService/CheckForUpdate", ReplyAction = "http://tempuri.org/IMoDelXamarinBrokerService/CheckForUpdateResponse")]
		System.IAsyncResult BeginCheckForUpdate(string version, PDAClientOSType osType, string osVersion, System.AsyncCallback callback, object asyncState);
		ClientVersion EndCheckForUpdate(System.IAsyncResult result);
	}
}
