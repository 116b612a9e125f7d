/*
 * Reports analytics through the IAnalyticsTracker from DependencyService: either a plain event by
 * id, or the count of vehicle rows with no RemovedAt, tagged with the current identity's Guid.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using MoDel.CrossPlatformServices;
using Xamarin.Forms;

namespace MoDel.Helpers
{
    public class AnalyticsHelper
    {
        public void SendCurrentJobAmount()
        {
            using (var scope = App.CreateScope())
            {
                var context = Data.ContextFactory.GetDataContext(scope);

                // IgnoreQueryFilters drops any model-level filters, so only the RemovedAt check
                // decides which rows are counted.
                var alljobs = context.AllVehicles.IgnoreQueryFilters().Where(x => x.RemovedAt == null).ToArray();
                DependencyService.Get<IAnalyticsTracker>().TrackEvent(
                    "current_job_amount",
                    new Dictionary<string, string>()
                    {
                        { "user_id", App.CurrentIdentity.Guid.ToString() },
                        { "amount", alljobs.Length.ToString() },
                    }
                    );
            }
        }

        public void SendEvent(string eventId)
        {
            DependencyService.Get<IAnalyticsTracker>().TrackEvent(eventId);
        }

    }
}
