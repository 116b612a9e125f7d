using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading.Tasks;
using MoDel.ApiClient;
using MoDel.Framework.Faults;
using MoDel.Server;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Essentials;
using Xunit;

namespace MoDel.Tests
{
    // The app's own WCF clients against the server stand-in started in this process.
    public class ServerTests : IDisposable
    {
        private readonly MoDelServer _server = new MoDelServer { Output = null };

        /// <summary>
        /// Order matters here: the server must be started before its BrokerUrl is stored as
        /// "Endpoint". A fresh Guid folder keeps stored preferences apart between tests, and
        /// clearing routes makes the first call go to this broker.
        /// </summary>
        public ServerTests()
        {
            _server.Start(0);
            Preferences.StorageFolder = Path.Combine(Path.GetTempPath(), "model-tests-" + Guid.NewGuid().ToString("N"));
            Preferences.Set("Endpoint", _server.BrokerUrl);
            XamarinBrokerServiceClient.ClearRoutes();
        }

        /// <summary>
        /// Routes are cleared again so that a later test never finds a URL pointing at this stopped
        /// server.
        /// </summary>
        public void Dispose()
        {
            _server.Stop();
            XamarinBrokerServiceClient.ClearRoutes();
        }

        /// <summary>
        /// An endpoint behavior whose four members do nothing. It fills the parameter that both
        /// clients require without changing the binding, the client runtime or the dispatcher.
        /// </summary>
        private class NoBehavior : IEndpointBehavior
        {
            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }
            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }
            public void Validate(ServiceEndpoint endpoint) { }
        }

        [Fact]
        public async Task ClientFindsAVehicleByRegAndPinThroughTheBrokersRoutes()
        {
            var routes = await XamarinBrokerServiceClient.GetCurrentRoutesAsync(new NoBehavior());
            Assert.StartsWith(_server.BaseUrl, routes.ClientServiceURL);

            var client = await XamarinServiceClient.CreateAsync(new NoBehavior());
            await client.PingAsync();
            var vehicle = await client.GetVehicleAsync("AB12CDE", "1234", DeviceType.Mobile);
            Assert.Equal("AB12CDE", vehicle.Code);
            await Assert.ThrowsAsync<FaultException<NoVehicleFoundFault>>(() => client.GetVehicleAsync("ZZ99ZZZ", "0000", DeviceType.Mobile));
        }
    }
}
