/*
 * Reports one device activity to the server, with the user, registration and order numbers fixed
 * when the task is constructed. DoInBackground returns true once AddDeviceActivityAsync completes,
 * and any exception from that call propagates out of it.
 */
using MoDel.ApiClient;
using MoDel.Helpers;
using System;
using System.Threading.Tasks;
using WebModels = www.ralrador.com.MoDel.Entities;

namespace MoDel.Tasks
{
    public class SendDeviceActivityTask
        : TaskBase
    {
        readonly WebModels.DeviceActivityType _activityType;
        readonly string? _userName;
        readonly Guid _userGuid;
        readonly string? _regNo;
        readonly string? _orderNo;
        readonly DateTime _activityTime;
        public SendDeviceActivityTask(WebModels.DeviceActivityType activityType, string? userName, Guid userGuid, string? regNo, string? orderNo)
            : base("Send device activity task")
        {
			_activityType = activityType;
			_userName = userName;
			_userGuid = userGuid;
			_regNo = regNo;
			_orderNo = orderNo;
			_activityTime = DateTime.Now;
        }

		/// <summary>
		/// Not re-enqueued after success; after an error it is re-enqueued with a five-minute
		/// delay, and because the fields are readonly a retry sends the same values.
		/// </summary>
		public override bool ReEnqueueOnSuccess => false;

		public override bool ReEnqueueOnError => true;

		public override TimeSpan ReEnqueueDelay => SEND_INTERVAL;

		/// <summary>
		/// As a static field initializer this is set before any instance exists, so ReEnqueueDelay
		/// can return it even though it is declared below.
		/// </summary>
		private static readonly TimeSpan SEND_INTERVAL = TimeSpan.FromMinutes(5);

		protected override async Task<bool> DoInBackground(params object[] args)
        {
            return await Send();
        }

        async Task<bool> Send()
        {
			await ServiceHelper.Using<XamarinServiceClient>(async client =>
			{
				// No exception is caught here. ActivityTime is the local time captured when the task
				// was created, so a retried activity keeps the original time.
				await client.AddDeviceActivityAsync(new WebModels.DeviceActivity
                {
                    ActivityTime = _activityTime,
                    DeviceNo = App.DeviceId,
    					ActivityType = _activityType,
                    UserGuid = _userGuid,
                    RegNo = _regNo,
                    OrderNo = _orderNo,
                    DriverName = _userName
				});
			});
			return true;
		}
	}
}
