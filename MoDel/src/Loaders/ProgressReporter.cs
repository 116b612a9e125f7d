/*
 * Tracks a progress percentage capped at 100 and publishes every change through MessagingCenter
 * under the id given at construction.
 */
using System;
using Xamarin.Forms;

namespace MoDel.Loaders
{
    public class ProgressReporter
    {
        readonly string _progressSubscriptionId;

        public ProgressReporter(string progressSubscriptionId)
        {
            _progressSubscriptionId = progressSubscriptionId;
        }
        

        /// <summary>
        /// Gets the progress.
        /// </summary>
        /// <value>The progress.</value>
        public int Progress { get; private set; }

        /// <summary>
        /// Increases the progress.
        /// </summary>
        /// <param name="delta">Delta.</param>
        public void IncreaseProgress(int delta)
        {
            int portionOfRemainingSpace = (100 - Progress);
            // Each step covers delta percent of the remaining gap, so progress nears 100 ever more
            // slowly; e.g. at 60 with delta 50, (50*40)/100 = 20 gives 80, and integer division
            // truncates.
            Progress += (delta * portionOfRemainingSpace) / 100;
            if (Progress > 100)
            {
                Progress = 100;
            }

            MessagingCenter.Send(this, _progressSubscriptionId, Progress);
        }

        public void SetProgress(int progress)
        {
            // The value is set directly, and only values above 100 are clamped.
            Progress = progress;
            if (Progress > 100)
            {
                Progress = 100;
            }

            MessagingCenter.Send(this, _progressSubscriptionId, Progress);
        }
    }
}
