/*
 * Checks the app's background work through an AppSession whose server writes its log into a
 * StringWriter. Tests cover a device token sent with the token command, events logged through
 * EventManager that wait in the events store until they are uploaded, the network and security
 * failures that are not logged, and the tracking rows written for an active job. Most tests stop
 * the server or shrink its request limit. They then poll with WaitFor or RetryUntil until the
 * stored event count or the server's reply shows that the work went out.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using MoDel.Data;
using MoDel.DataLayer.Entities.Geolocation;
using MoDel.Framework.Faults;
using MoDel.Logging;
using Xunit;

namespace MoDel.Tests
{
    // The background work: the task runner, the event log upload, the FCM token, device activity and location tracking.
    public class BackgroundTests : IDisposable
    {
        private readonly AppSession _session = new AppSession();
        private readonly StringWriter _serverLog = new StringWriter();

        /// <summary>
        /// Synchronized puts a lock around each write and read, because the server may write from
        /// other threads while the test reads the log.
        /// </summary>
        public BackgroundTests() => _session.Server.Output = TextWriter.Synchronized(_serverLog);

        public void Dispose() => _session.Dispose();

        /// <summary>
        /// Opens a fresh scope on each call so the count reads the current rows; zero after the
        /// server is back means every logged event has gone out.
        /// </summary>
        private static int StoredEvents()
        {
            using var scope = App.CreateScope();
            return scope.GetEventsContext().Events.Count();
        }

        [Fact]
        public void ATokenReachesTheServer()
        {
            _session.LogIn();
            _session.Do("token abc");
            Assert.True(_session.WaitFor(() => _session.Server.Execute("devices").Contains("token abc")));
        }

        [Fact]
        public void WhileTheServerIsDownTheTokenWaitsAndTheFailureIsLoggedThenBothGoOutWhenItIsBack()
        {
            _session.LogIn();
            int port = _session.Server.Port;
            _session.Server.Stop();
            _session.Do("token down1", "wait 1");
            // With the server stopped, sending the token fails, and that failure is stored as at
            // least one event.
            Assert.True(StoredEvents() > 0);

            _session.Server.Start(port);
            // Each retry may log its own failure: the queue is run again until both are out.
            Assert.True(_session.RetryUntil(() => StoredEvents() == 0 && _session.Server.Execute("devices").Contains("token down1")));
            Assert.Contains("event(s) received", _serverLog.ToString());
        }

        [Fact]
        public async Task EventsTooLargeForTheServerInOneRequestGoInHalvedBatches()
        {
            _session.LogIn();
            // Each event carries 600 characters of padding, so twelve of them come to far more
            // than 12000 bytes in one request. The first upload is refused with 413, and the
            // events only get out in smaller batches.
            _session.Server.MaxRequestBytes = 12000;
            for (int i = 0; i < 12; i++)
                await EventManager.LogException(new InvalidOperationException($"event {i} " + new string('x', 600)));
            Assert.True(_session.RetryUntil(() => StoredEvents() == 0, 12));
            Assert.Contains("→ 413", _serverLog.ToString());
        }

        [Fact]
        public async Task NetworkFailuresWhileOfflineAndSecurityFaultsAreNotLogged()
        {
            // The test compares counts before and after rather than from zero, because the session
            // may already have stored events.
            int before = StoredEvents();
            _session.Do("offline");
            await EventManager.LogException(new EndpointNotFoundException("no route while offline"));
            await EventManager.LogException(new Exception("wrapped", new System.Net.Sockets.SocketException()));
            await EventManager.LogException(new FaultException<SecurityFault>(new SecurityFault()));
            Assert.Equal(before, StoredEvents());

            _session.Do("online");
            await EventManager.LogException(new EndpointNotFoundException("no route while online"));
            await EventManager.LogException(new FaultException<SecurityFault>(new SecurityFault()));
            // Online, the route failure is logged while the security fault still is not, so
            // exactly one event is added.
            Assert.Equal(before + 1, StoredEvents());
        }

        [Fact]
        public void APositionOfAnActiveJobIsStoredEncryptedAndQueuedAndGpsOffIsNotified()
        {
            _session.Server.Execute("update EF56GHI SendJobActive=false");
            _session.LogIn("driver2", "Passw0rd2");
            _session.Do("tap \"Yes\"", "wait 1");
            _session.AddJob("EF56GHI", "2468");
            // Activated by hand; the activation finds no fix within its five seconds and is queued without one.
            _session.Do("tap " + AppSession.RowOf(_session.Screen, "EF56GHI"), "wait 1", "tap \"OK\"", "tap \"Activate\"", "tap \"Yes\"");
            Assert.True(_session.WaitFor(() => 1L.Equals(_session.Scalar($"select count(*) from tTrackingData where Type = {(int)ActivityType.JobActive} and TrackingActivityId <> 0"))));
            Assert.Contains("location service started", _session.Output.ToString());

            _session.Do("gps 52.4 -1.51");
            // The fix given by the gps command is stored only in encrypted form, and a JobLocation
            // tracking row that points to it and to the activity waits as Pending.
            Assert.True(_session.WaitFor(() => 1L.Equals(_session.Scalar("select count(*) from tLocationData where EncryptedLocation is not null"))));
            Assert.Equal(1L, _session.Scalar($"select count(*) from tTrackingData where Type = {(int)ActivityType.JobLocation} and LocationDataId <> 0 and TrackingActivityId <> 0 and Status = {(int)TrackingDataStatus.Pending}"));

            _session.Do("gps off");
            // Turning GPS off during tracking raises the tracking timeout notification, which is
            // matched in the app's output by its id and title.
            Assert.True(_session.WaitFor(() => _session.Output.ToString().Contains("notification 12: \"Tracking timeout\"")));
        }
    }
}
