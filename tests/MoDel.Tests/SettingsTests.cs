/*
 * Drives the app through an AppSession that has already logged in and confirmed the driver's
 * details, then checks each menu page by its screen text, by what the server wrote to its log, by
 * stored Preferences and by database counts. The constructor sends the server's output into a
 * StringWriter, so a test can assert which server calls were or were not made. Each test builds
 * its own session and Dispose releases it. The location test points the configuration at a second
 * server and restores the file-based configuration in a finally block.
 */
using System;
using System.IO;
using System.Text;
using MoDel.Server;
using PCLAppConfig;
using Xamarin.Essentials;
using Xunit;

namespace MoDel.Tests
{
    // Settings, driver profile, account deletion, status and diagnostics, from the menu after login.
    public class SettingsTests : IDisposable
    {
        private readonly AppSession _s = new AppSession();
        private readonly StringWriter _serverLog = new StringWriter();

        public SettingsTests()
        {
            // Synchronized puts every write behind one lock, so the log can be read by a test
            // while the server may still be writing to it.
            _s.Server.Output = TextWriter.Synchronized(_serverLog);
            _s.LogIn();
            _s.Do("tap 2", "wait 1"); // confirms the driver's details
        }

        public void Dispose() => _s.Dispose();

        /// <summary>
        /// The element numbered 1 is tapped first to reach the menu. The one-second wait lets the
        /// page load before the screen text is returned.
        /// </summary>
        private string Open(string menuItem) => _s.Do("tap 1", $"tap \"{menuItem}\"", "wait 1");

        [Fact]
        public void SwitchesAreUploadedWhenTheScreenIsLeft()
        {
            Open("Settings");
            // The assertions check the state after all four presses. The next line relies on
            // switch 4 being disabled while notifications are off.
            var screen = _s.Do("toggle 3", "toggle 4", "toggle 5", "toggle 3");
            Assert.Contains("[4] switch off (disabled)", screen); // notifications off turns sound off
            _s.Do("back", "wait 1");
            Assert.Contains("driver1: notifications False, sound False, popup True", _serverLog.ToString());
            // The default is true, so a missing key fails the assertion: only a stored false
            // passes.
            Assert.False(Preferences.Get("SettingsNeedUpdload", true));
        }

        [Fact]
        public void AFailedSettingsUploadKeepsTheFlag()
        {
            Open("Settings");
            _s.Do("toggle 5");
            // The server stops before the page is left, so the upload made on leaving fails.
            _s.Server.Stop();
            _s.Do("back", "wait 1");
            // Here the default is false, so only a flag still stored as true passes.
            Assert.True(Preferences.Get("SettingsNeedUpdload", false));
        }

        [Fact]
        public void PickingTheOtherLocationSendsLaterCallsToItsServer()
        {
            // Output is null during Start and the log is attached afterwards, so euLog holds only
            // the calls made once the server is running.
            using var eu = new MoDelServer { Output = null };
            eu.Start(0);
            var euLog = new StringWriter();
            eu.Output = TextWriter.Synchronized(euLog);
            // The configuration is replaced from in-memory XML, with BrokerServiceUrl pointing at
            // the session's server and BrokerServiceinternationalUrl at the second one. Choosing
            // EU stores the latter as the Endpoint.
            ConfigurationManager.Initialise(new MemoryStream(Encoding.UTF8.GetBytes(
                $"<configuration><appSettings><add key=\"BrokerServiceUrl\" value=\"{_s.Server.BrokerUrl}\" />" +
                $"<add key=\"BrokerServiceinternationalUrl\" value=\"{eu.BrokerUrl}\" /></appSettings></configuration>")));
            try
            {
                Assert.Contains("\"Location\" | \"UK\"", Open("Settings"));
                _s.Do("tap \"Location\"", "tap \"EU\"");
                Assert.Contains("\"Location\" | \"EU\"", _s.Do("tap \"Confirm\""));
                Assert.Equal(eu.BrokerUrl, Preferences.Get("Endpoint", ""));

                // The EU stand-in has no session of this login: the upload is refused there, not made at home.
                _s.Do("toggle 5", "back", "wait 1");
                // A call in the EU log and no SaveDriverSettings at home show that later calls go
                // to the new endpoint.
                Assert.Contains("GetCurrentRoute", euLog.ToString());
                Assert.DoesNotContain("SaveDriverSettings", _serverLog.ToString());
            }
            finally
            {
                // Restoring from the portable stream keeps later tests off the in-memory
                // configuration, whose second server is disposed when the using block ends.
                ConfigurationManager.Initialise(PCLAppConfig.FileSystemStream.PortableStream.Current);
            }
        }

        [Fact]
        public void ProfileSaveRefusesABadEmailThenSavesTheFirstWordAsTheFirstNameAndTheRestAsTheLastName()
        {
            Open("Driver profile");
            // The bad email stops the save before any server call, so UpdateUser must not be
            // logged.
            var screen = _s.Do("type 3 Daniel Driverson Extra", "type 5 driver@@x", "tap \"Save\"");
            Assert.Contains("The email address is not valid.", screen);
            Assert.Contains("== DriverProfilePage", screen);
            Assert.DoesNotContain("UpdateUser", _serverLog.ToString());

            _s.Do("tap 7");
            Assert.Contains("~ clipboard: ", _s.Output.ToString());
            screen = _s.Do("type 5 dan@example.test", "tap \"Save\"", "wait 1");
            Assert.Contains("== MainPage", screen);
            // The three typed words come back as one name. "Daniel" is the first name and
            // "Driverson Extra" is the last name, joined in the listing.
            Assert.Contains("driver1      Daniel Driverson Extra <dan@example.test>", _s.Server.Execute("users"));
        }

        [Fact]
        public void ANewProfilePhotoIsUploadedAndShownDecryptedNextTime()
        {
            var photo = Path.Combine(_s.Folder, "face.png");
            File.WriteAllBytes(photo, Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
            Open("Driver profile");
            _s.Do($"photo {photo}", "tap 2", "tap \"Save\"");
            // The success message appears only after the upload completes, so the test waits for
            // it.
            _s.WaitFor(() => _s.Screen.Contains("Your profile photo has been updated."));
            Assert.Contains("Your profile photo has been updated.", _s.Screen);
            Assert.Contains("== MainPage", _s.Do("tap \"Confirm\"", "wait 1"));
            Assert.Contains("profile photo of driver1 stored", _serverLog.ToString());

            var screen = Open("Driver profile");
            // A StreamImageSource means the image is fed from bytes, not loaded by address.
            Assert.Contains("image-button (StreamImageSource)", screen);
            Assert.DoesNotContain("internet", screen);
        }

        [Fact]
        public void DeletingTheAccountNeedsTheRightEmailAndRemovesTheJobsAndTheCachedLogin()
        {
            // One stored job lets the test show that deletion empties tVehicle2.
            _s.AddJob("AB12CDE", "1234");
            Assert.Equal(1L, _s.Scalar("select count(*) from tVehicle2"));
            Open("Driver profile");
            Assert.Contains("The email address is not valid.", _s.Do("tap \"Delete account\"", "type 1 abc", "tap \"Yes\""));
            // A well-formed but wrong address leaves the user on the profile page and keeps the
            // cached login.
            var screen = _s.Do("type 1 wrong@example.test", "tap \"Yes\"", "wait 1");
            Assert.Contains("== DriverProfilePage", screen);
            Assert.NotEqual("", Preferences.Get("CachedUser_driver1", ""));

            // A username edited on screen and not saved does not keep the cached login.
            screen = _s.Do("type 4 driverX", "tap \"Delete account\"", "type 1 driver1@example.test", "tap \"Yes\"", "wait 1");
            Assert.Contains("== LoginPage", screen);
            Assert.Equal("", Preferences.Get("LastUserToken", ""));
            Assert.Equal("", Preferences.Get("LastUserGuid", ""));
            Assert.Equal("", Preferences.Get("CachedUser_driver1", ""));
            Assert.Equal(0L, _s.Scalar("select count(*) from tVehicle2"));
            Assert.Equal(0L, _s.Scalar("select count(*) from tDocumentModel"));
            // The login fails with the old password, so the account is gone from the server as
            // well as from the phone.
            Assert.Contains("Invalid username or password", _s.Do("type 2 Passw0rd1", "tap \"Log in\"", "wait 1"));
        }

        [Fact]
        public void StatusPageShowsTheDriverAndTheServersStatus()
        {
            var screen = Open("Status");
            Assert.Contains("row: \"Username\" | \"driver1\"", screen);
            Assert.Contains("row: \"Server status\" | \"Ok\"", screen);
            Assert.Contains("row: \"Errors\" | \"0\"", screen);
        }

        [Fact]
        public void DiagnosticsFromTheMenuReachTheServerWithTheLogAndTheEventDatabase()
        {
            Open("Diagnostics");
            Assert.Contains("Diagnostics sent", _s.Do("wait 1"));
            var received = _s.Server.Execute("diagnostics");
            Assert.Contains("model.log", received);
            Assert.Contains("model_events_db.sqlite", received);
            // The recorded send time is set only after diagnostics have gone out.
            Assert.NotNull(App.GetLastDiagnosticsSent());
        }
    }
}
