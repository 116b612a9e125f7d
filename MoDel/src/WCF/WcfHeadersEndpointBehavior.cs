/*
 * Endpoint behavior that adds a WcfHeadersMessageInspector to the client runtime, so every request
 * sent through the endpoint passes through that inspector. Its binding, dispatch and validation
 * hooks do nothing.
 */
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace MoDel.WCF
{
    public class WcfHeadersEndpointBehavior : IEndpointBehavior
    {
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // GetDeclaredProperty finds only a property declared on the exact runtime type of
            // clientRuntime.
            var property = clientRuntime.GetType().GetTypeInfo().GetDeclaredProperty("MessageInspectors");
            var inspectors = (ICollection<IClientMessageInspector>)property.GetValue(clientRuntime);
            inspectors.Add(new WcfHeadersMessageInspector());
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        { }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        { }

        public void Validate(ServiceEndpoint endpoint)
        { }
    }
}
