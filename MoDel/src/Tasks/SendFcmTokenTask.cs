/*
 * Registers the stored FCM token for this device with the server, together with the OS type and
 * the current user's name.
 */
using MoDel.ApiClient;
using MoDel.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace MoDel.Tasks
{
    public class SendFcmTokenTask
        : TaskBase
    {
        public SendFcmTokenTask()
            : base("Send FCM token task")
        { }

        public override bool ReEnqueueOnSuccess => false;
        public override bool ReEnqueueOnError => true;
        public override TimeSpan ReEnqueueDelay => SEND_INTERVAL;

        protected override async Task<bool> DoInBackground(params object[] args)
        {
            return await SendToken();
        }

        async Task<bool> SendToken()
        {
			// An empty or whitespace token means there is nothing to send and counts as success;
			// the task is re-enqueued only after an error, five minutes later.
			var token = Preferences.Get("FCMRegistrationToken", "");
            if (string.IsNullOrWhiteSpace(token))
                return true;
            await ServiceHelper.Using<XamarinServiceClient>(async client => 
            {
                await client.UpdateFcmDeviceRegistrationAsync(App.DeviceId, token, App.OsType, App.CurrentIdentity.Username);
            });
            return true;
		}
		private static readonly TimeSpan SEND_INTERVAL = TimeSpan.FromMinutes(5);
	}
}
