/*
 * Tests the jobs on the Home page through an AppSession. The local AddJob opens the add-job popup,
 * types the reg and PIN and confirms, and JobLine reads the server's own line for a reg. Results
 * are checked in the screen text, in local tables through Scalar, and in the server's job list,
 * which names the phone that holds a job. Each test logs in, after pushing jobs on the server in
 * one case, and then answers the first prompt with Yes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MoDel.Views.Popup;
using Rg.Plugins.Popup.Services;
using Xunit;

namespace MoDel.Tests
{
    // The driver's jobs on Home: adding one by reg and PIN, pushed jobs, the PIN check, removal.
    public class JobsTests : IDisposable
    {
        private readonly AppSession _s = new AppSession();

        public void Dispose() => _s.Dispose();

        private string AddJob(string reg, string pin)
        {
            _s.Do("tap " + AppSession.Number(_s.Screen, "add_job.png"));
            // Returns the screen after two seconds, which still shows the popup when the job is
            // refused.
            return _s.Do($"type 1 {reg}", $"type 2 {pin}", "tap \"Confirm\"", "wait 2");
        }

        /// <summary>
        /// First throws if no line of the server's list holds the reg.
        /// </summary>
        private string JobLine(string reg) => _s.Server.Execute("jobs").Split('\n').First(l => l.Contains(reg));

        [Fact]
        public void AddingAJobDueTodayStoresItEncryptedAndListsItUnderTodaysJobs()
        {
            _s.LogIn();
            Assert.Contains("Add a job to get started.", _s.Do("tap \"Yes\"", "wait 1"));
            // The details popup shows today's date as dd/MM/yyyy for a job due today.
            Assert.Contains($"\"{DateTime.Now:dd/MM/yyyy}\"", AddJob("AB12CDE", "1234"));
            var home = _s.Do("tap \"Confirm\"", "wait 3");
            Assert.Contains("You have 1 jobs for delivery.", home);
            Assert.Contains("\"Today's jobs\"", home);
            Assert.DoesNotContain("\"Future jobs\"", home);
            Assert.Contains("\"Documents: 0/2\"", home);
            // The vehicle is encrypted at rest: the flag is 1, EncryptedData is filled and the
            // plain VIN column stays null. Three document rows belong to it.
            Assert.Equal(1L, _s.Scalar("select IsEncryptedInDb from tVehicle2 where Code = 'AB12CDE'"));
            Assert.NotNull(_s.Scalar("select EncryptedData from tVehicle2 where Code = 'AB12CDE'"));
            Assert.Null(_s.Scalar("select VIN from tVehicle2 where Code = 'AB12CDE'"));
            Assert.Equal(3L, _s.Scalar("select count(*) from tDocumentModel d join tVehicle2 v on v.Id = d.VehicleId where v.Code = 'AB12CDE'"));

            // The same job again asks before it overwrites the one on the device.
            AddJob("AB12CDE", "1234");
            Assert.Contains("is already on this device", _s.Do("tap \"Confirm\"", "wait 1"));

            // Search on the reg: none matches, then clear.
            var search = _s.Do("type " + AppSession.Number(_s.Do("tap \"Cancel\"", "wait 1", "tap \"Cancel\""), "entry [Reg. no.]") + " XYZ", "wait 1");
            Assert.Contains("\"No jobs\"", search);
            Assert.Contains("AB12CDE", _s.Do("tap " + AppSession.Number(search, "btn_clear_search.png"), "wait 1"));

            // The banner: no network, then the server down.
            Assert.Contains("Please check your internet connection.", _s.Do("offline", "wait 1"));
            _s.Server.Stop();
            // With the network back and the server stopped, the banner changes to the service
            // message.
            Assert.Contains("The service cannot be reached.", _s.Do("online", "wait 2"));
        }

        [Fact]
        public void AddJobKeepsThePopupWithTheReasonWhenFieldsAreBlankOrTheServerRefuses()
        {
            _s.LogIn();
            _s.Do("tap \"Yes\"", "wait 1");
            // An empty PIN gives the fill-in message, the next two pairs are refused by the server
            // for different reasons, the popup stays open and no vehicle row is written.
            Assert.Contains("Please fill in all fields.", AddJob("AB12CDE", ""));
            Assert.Contains("The vehicle was not found.", _s.Do("type 1 ZZ99ZZZ", "type 2 0000", "tap \"Confirm\"", "wait 2"));
            Assert.Contains("The profile was not found.", _s.Do("type 1 NP22STU", "type 2 4444", "tap \"Confirm\"", "wait 2"));
            Assert.Contains("== AddJobPopupPage", _s.Screen);
            Assert.Equal(0L, _s.Scalar("select count(*) from tVehicle2"));
        }

        [Fact]
        public void PushedJobsShowAsNotLoadedAndDownloadOneThenAll()
        {
            _s.Server.Execute("push driver1 CD34EFG");
            _s.Server.Execute("push driver1 EF56GHI");
            _s.LogIn();
            var home = _s.Do("tap \"Yes\"", "wait 2");
            Assert.Contains("\"CD34EFG\"", home);
            Assert.Contains("\"EF56GHI\"", home);
            // Pushed jobs that are not yet downloaded show no documents counter.
            Assert.DoesNotContain("Documents:", home);

            Assert.Contains("== PushJobDownloadPopupPage", _s.Do("tap " + AppSession.RowOf(home, "CD34EFG")));
            Assert.Contains("== AddJobDetailsPopupPage", _s.Do("tap \"Confirm\"", "wait 2"));
            home = _s.Do("tap \"Confirm\"", "wait 3");
            // Only the downloaded job gets a counter.
            Assert.Single(Regex.Matches(home, "Documents: 0/2"));

            // A job pushed later comes in with pull-to-refresh; download-all takes every pushed job.
            _s.Server.Execute("push driver1 AB12CDE");
            home = _s.Do("tap " + AppSession.Number(home, "refresh (pull down"), "wait 2");
            Assert.Contains("\"AB12CDE\"", home);
            _s.Do("tap " + AppSession.Number(home, "cloud_download_white.png"), "wait 4");
            Assert.Equal(3, Regex.Matches(_s.Screen, "Documents: 0/2").Count);
            // Downloading every pushed job empties the local PushedJob table.
            Assert.Equal(0L, _s.Scalar("select count(*) from PushedJob"));
        }

        [Fact]
        public void APinCheckKeepsItsPopupOnAWrongOrEmptyPinAndClosesOnTheRightOne()
        {
            _s.LogIn();
            _s.Do("tap \"Yes\"", "wait 1");
            AddJob("AB12CDE", "1234");
            _s.Do("tap \"Confirm\"", "wait 3");
            var id = (long)_s.Scalar("select Id from tVehicle2 where Code = 'AB12CDE'");

            // As Home pushes it for a job that is not the driver's own.
            _s.App.Host.Run(() => PopupNavigation.Instance.PushAsync(new PinCodeConfirmationPopupPage(id, "AB12CDE", "car.png", true)));
            // An empty PIN and a wrong one both keep the popup; only 1234, the PIN the job was
            // added with, closes it.
            Assert.Contains("incorrect", _s.Do("tap \"Confirm\"", "wait 1"));
            Assert.Contains("incorrect", _s.Do("type 1 9999", "tap \"Confirm\"", "wait 1"));
            Assert.Contains("== PinCodeConfirmationPopupPage", _s.Screen);
            Assert.DoesNotContain("PinCodeConfirmationPopupPage", _s.Do("type 1 1234", "tap \"Confirm\"", "wait 1"));
        }

        [Fact]
        public void RemovingAJobTakesItsDataOffTheDeviceAndTellsTheServer()
        {
            _s.LogIn();
            _s.Do("tap \"Yes\"", "wait 1");
            AddJob("AB12CDE", "1234");
            var home = _s.Do("tap \"Confirm\"", "wait 3");
            Assert.Contains("on the phone of driver1", JobLine("AB12CDE"));
            var details = _s.Do("tap " + AppSession.RowOf(home, "AB12CDE"), "wait 1");
            Assert.Contains("== JobDetailsPage", details);
            // The GPS icon makes the app open a maps route to the job's address, so the check
            // looks at the screen and the app's output together.
            Assert.Contains("~ another app opens https://www.google.com/maps/dir/?api=1&destination=2+Station+Road%2C+York%2C+YO1+1AA",
                _s.Do("tap " + AppSession.Number(details, "ic_gps_fixed_black.png")) + _s.Output);

            home = _s.Do("tap \"Remove job\"", "tap \"Yes\"", "wait 2");
            Assert.DoesNotContain("AB12CDE", home);
            // Removal marks the vehicle with RemovedAt and keeps its row, removes every document
            // except EXPENSES ones, and the server no longer names a phone for the job.
            Assert.NotNull(_s.Scalar("select RemovedAt from tVehicle2 where Code = 'AB12CDE'"));
            Assert.Equal(0L, _s.Scalar("select count(*) from tDocumentModel d join tForm2 f on f.Id = d.FormId where f.TypeName <> 'EXPENSES'"));
            Assert.DoesNotContain("on the phone of", JobLine("AB12CDE"));
        }
    }
}
