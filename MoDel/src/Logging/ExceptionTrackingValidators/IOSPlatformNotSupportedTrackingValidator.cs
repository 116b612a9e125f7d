/*
 * Stops tracking of PlatformNotSupportedException, thrown directly or as the immediate inner
 * exception, only on iOS; on other platforms every exception is tracked.
 */
using System;
using Xamarin.Forms;

namespace MoDel.Logging.ExceptionTrackingValidators
{
    public class IOSPlatformNotSupportedTrackingValidator : ITrackingValidator
    {
        public bool ShouldTrackException(Exception e)
        {
            return !(e is PlatformNotSupportedException || e.InnerException is PlatformNotSupportedException) || Device.RuntimePlatform != Device.iOS;
        }
    }
}
