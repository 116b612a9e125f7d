/*
 * Stops tracking of connection failures while the device lacks internet access. These are
 * endpoint-not-found, web and socket exceptions, thrown directly or as the immediate inner
 * exception, plus a NullReferenceException raised in the broker channel's GetCurrentRouteAsync.
 * The same errors are tracked when internet access is available, and so is any other exception.
 * Connectivity is read when validation runs, not when the error occurred.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Xamarin.Essentials;

namespace MoDel.Logging.ExceptionTrackingValidators
{
    public class OfflineTrackingValidator : ITrackingValidator
    {
        public bool ShouldTrackException(Exception e)
        {
            var endPointNotFoundException = e is EndpointNotFoundException || e.InnerException is EndpointNotFoundException;
            var webException = e is WebException || e.InnerException is WebException;
            var socketException = e is SocketException || e.InnerException is SocketException;
            // Only a directly thrown NullReferenceException is matched here, by searching its
            // stack trace text.
            var xamarinBrokerServiceGetCurrentRouteAsyncNullReferenceException = e is NullReferenceException && e.StackTrace.Contains("XamarinBrokerServiceChannel.GetCurrentRouteAsync");

            if ((
                endPointNotFoundException ||
                webException ||
                socketException ||
                xamarinBrokerServiceGetCurrentRouteAsyncNullReferenceException) && 
                Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                    return false;
            }

            return true;
        }
    }
}
