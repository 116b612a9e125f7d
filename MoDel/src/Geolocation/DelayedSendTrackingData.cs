using System;
using System.Threading.Tasks;
using MoDel.Tasks;

namespace MoDel.Geolocation
{
    /// <summary>
    /// Sends the tracking data left over when tracking stopped, since no position update will
    /// trigger a send any more. It first runs 5 minutes after it is made, then again every 5
    /// minutes until everything is uploaded.
    /// </summary>
    public class DelayedSendTrackingData : TaskBase
    {
        private static readonly TimeSpan SEND_INTERVAL = TimeSpan.FromMinutes(5);

        private readonly LocationDataSender _locationDataSender = new LocationDataSender();

        public DelayedSendTrackingData()
            : base("Delayed send tracking data task")
        {
            ExecuteOnTime = DateTime.Now.Add(SEND_INTERVAL);
        }

        public override bool ReEnqueueOnSuccess => false;

        public override bool ReEnqueueOnError => true;

        public override TimeSpan ReEnqueueDelay => SEND_INTERVAL;

        protected override async Task<bool> DoInBackground(params object[] args)
        {
            await _locationDataSender.AddToSendableQueue();
            return await _locationDataSender.IsEverythingUploaded();
        }
    }
}
