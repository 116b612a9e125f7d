using System;
using System.IO;
using System.Linq;
using MoDel.Data;
using MoDel.DataLayer.Entities.Geolocation;
using Xunit;

namespace MoDel.Tests
{
    // The background work: the task runner, the event log upload, the FCM token, device activity and location tracking.
    public class BackgroundTests : IDisposable
    {
        private readonly AppSession _session = new AppSession();
        private readonly StringWriter _serverLog = new StringWriter();

        public BackgroundTests() => _session.Server.Output = TextWriter.Synchronized(_serverLog);

        public void Dispose() => _session.Dispose();

        private static int StoredEvents()
        {
            using var scope = App.CreateScope();
            return scope.GetEventsContext().Events.Count();
        }

        [Fact]
        public void ATokenReachesTheServer()
        {
            _session.LogIn();
            _session.Do("token abc", "wait 1");
            Assert.Contains("token abc", _session.Server.Execute("devices"));
        }

        [Fact]
        public void WhileTheServerIsDownTheTokenWaitsAndTheFailureIsLoggedThenBothGoOutWhenItIsBack()
        {
            _session.LogIn();
            int port = _session.Server.Port;
            _session.Server.Stop();
            _session.Do("token down1", "wait 1");
            Assert.True(StoredEvents() > 0);

            _session.Server.Start(port);
            AppSession.RetryDelaysPass();
            _session.Do("wait 2");
            Assert.Contains("token down1", _session.Server.Execute("devices"));
            Assert.Contains("event(s) received", _serverLog.ToString());
            Assert.Equal(0, StoredEvents());
        }
    }
}
