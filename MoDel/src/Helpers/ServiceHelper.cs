/*
 * Runs calls against WCF-style service clients and classifies connection failures. Both Using
 * overloads create a client, pass it to the caller's delegate, then close or abort it and dispose
 * it. The two app clients are built through their factories and any other client through its
 * parameterless constructor. CheckServiceReachable first checks device connectivity, then pings
 * through Using and passes any exception to CheckExceptionServiceUnreachable, which maps it to a
 * ServiceStatus.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Net;
using System.Xml;
using System.Threading.Tasks;
using Xamarin.Essentials;
using MoDel.ApiClient;

namespace MoDel.Helpers
{
    /// <summary>
    /// A collection of web services helper functions
    /// </summary>
    public class ServiceHelper
    {
        /// <summary>
        /// Connect to a web service, call a function on the service, and disconnect from the service
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public static async Task Using<TService>(Func<TService, Task> action)
        where TService : ICommunicationObject, IDisposable, new()
        {
            ICommunicationObject service;

            // The typeof comparison picks the creation path: the two app clients are built by
            // their factories with behaviours supplied by App, rather than through new().
            if (typeof(TService) == typeof(XamarinServiceClient))
            {
                service = await XamarinServiceClient.CreateAsync(App.GetXamarinServiceBehaviour());
            }
            else if (typeof(TService) == typeof(XamarinBrokerServiceClient))
            {
                service = XamarinBrokerServiceClient.Create(App.GetXamarinBrokerServiceBehaviour());
            }
            else
            {
                service = new TService();
            }
            bool success = false;

            try
            {
                await action((TService)service);
                // A faulted channel is not closed, and success stays false so the finally block
                // aborts it. No exception is raised in that case, so the call still returns
                // normally.
                if (service.State != CommunicationState.Faulted)
                {
                    service.Close();
                    success = true;
                }

            }
            catch (Exception)
            {
                // Rethrows the exception unchanged. The finally block still aborts the client when
                // the action or Close threw, because success is set only after Close returns.
                throw;
            }
            finally
            {
                if (!success)
                {
                    service.Abort();
                }
                ((IDisposable)service).Dispose();
            }
        }

        /// <summary>
        /// Connect to a web service, call a function on the service, and disconnect from the service
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public static async Task<TResult> Using<TService, TResult>(Func<TService, Task<TResult>> action)
            where TService : ICommunicationObject, IDisposable, new()
        {
            ICommunicationObject service;
            if (typeof(TService) == typeof(XamarinServiceClient))
            {
                service = await XamarinServiceClient.CreateAsync(App.GetXamarinServiceBehaviour());
            }
            else if (typeof(TService) == typeof(XamarinBrokerServiceClient))
            {
                service = XamarinBrokerServiceClient.Create(App.GetXamarinBrokerServiceBehaviour());
            }
            else
            {
                service = new TService();
            }
            bool success = false;
            try
            {
                TResult result = await action((TService)service);
                // Teardown matches the untyped overload. On a faulted channel the result is still
                // returned after the abort.
                if (service.State != CommunicationState.Faulted)
                {
                    service.Close();
                    success = true;
                }
                return result;
            }

            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (!success)
                {
                    service.Abort();
                }
                ((IDisposable)service).Dispose();
            }
        }


        public enum ServiceStatus
        {
            Reachable,
            NoNetwork,
            Unreachable,
            OtherFail
        }

        public static async Task<ServiceStatus> CheckServiceReachable()
        {
            // Any access level other than full Internet, such as constrained or local-only access,
            // reports NoNetwork without trying the service.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet) return ServiceStatus.NoNetwork;
            try
            {
                await Using<XamarinServiceClient>(async (client) => { await client.PingAsync(); });
                return ServiceStatus.Reachable;
            }
            catch (Exception e)
            {
                return CheckExceptionServiceUnreachable(e);
            }
        }

        public static ServiceStatus CheckExceptionServiceUnreachable(Exception e)
        {
            var isXmlHttpError = e is XmlException && e.Message.StartsWith("For security reasons DTD is prohibited in this XML document");
            var isEndpointNotFoundError = e is EndpointNotFoundException;
             
            // Trace: an XmlException whose message starts with the DTD text gives Unreachable, and
            // an EndpointNotFoundException gives NoNetwork. Anything else, including an
            // XmlException with another message, gives OtherFail.
            return isXmlHttpError || isEndpointNotFoundError
                ? isXmlHttpError?ServiceStatus.Unreachable : ServiceStatus.NoNetwork
                : ServiceStatus.OtherFail;
        }
    }
}
