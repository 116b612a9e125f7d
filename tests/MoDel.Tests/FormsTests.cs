using System;
using System.IO;
using System.Linq;
using Xunit;

namespace MoDel.Tests
{
    // A job's documents: the data forms page by page with their checks, damage on the flat car, photos, the
    // signature, copy data, and the submission to the server.
    public class FormsTests : IDisposable
    {
        private readonly AppSession _s = new AppSession();
        private readonly string _photo = Path.Combine(Path.GetTempPath(), "model-photo-" + Guid.NewGuid().ToString("N") + ".png");

        public FormsTests() => File.WriteAllBytes(_photo, Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAgAAAAICAIAAABLbSncAAAAEUlEQVR42mM4ISeHFTEMLQkAkL9BAc9woTwAAAAASUVORK5CYII="));

        public void Dispose()
        {
            _s.Dispose();
            File.Delete(_photo);
        }

        /// <summary>Taps the first usable line that holds the text (an image's name, a label).</summary>
        private string Tap(string text, string wait = "wait 1") => _s.Do("tap " + AppSession.Number(_s.Screen, text), wait);

        private string Next() => Tap("chevron_right_white.png");

        /// <summary>Logs in, downloads AB12CDE and opens its details.</summary>
        private void OpenJob()
        {
            _s.LogIn();
            _s.Do("tap \"Yes\"", "wait 1");
            _s.AddJob("AB12CDE", "1234");
            _s.Do("tap " + AppSession.RowOf(_s.Screen, "AB12CDE"), "wait 1");
        }

        /// <summary>Signs the handover page and finishes the document; back on the job's details.</summary>
        private string SignAndFinish(string name)
        {
            _s.Do($"type {AppSession.Number(_s.Screen, "entry [Name]")} {name}", "draw " + AppSession.Number(_s.Screen, "signature pad"));
            Tap("check_white.png");
            Assert.True(_s.WaitFor(() => _s.Screen.Contains("Have you finished filling in")), _s.Screen);
            _s.Do("tap \"Confirm\"");
            Assert.True(_s.WaitFor(() => _s.Screen.Contains("== JobDetailsPage")), _s.Screen);
            return _s.Do("wait 1");
        }

        /// <summary>The Collection form from its first page to the handover, with a damage and its photo.</summary>
        private void FillCollectionUpToHandover()
        {
            var page = _s.Do("tap \"Collection\"", "wait 1");
            var mileage = AppSession.Number(page, "entry [] \"\"");
            Assert.Contains("This field is required.", Next());
            _s.Do($"type {mileage} abc");
            Assert.Contains("Please enter a number.", Next());
            _s.Do($"type {mileage} 12345", $"pick {AppSession.Number(page, "time ")} 09:00", $"toggle {AppSession.Number(page, "checkbox [ ]")}");

            // The flat car: a region, a part in it, the damage from the tree, and the camera's picture of it.
            page = Next();
            Assert.Contains("flat car", page);
            var car = AppSession.Number(page, "flat car");
            _s.Do($"photo {_photo}", $"draw {car} 0.3,0.5", "wait 1", $"draw {car} 0.5,0.5", "wait 1", "tap \"Scratch\"", "tap \"Deep\"", "tap \"Confirm\"");
            Assert.True(_s.WaitFor(() => _s.Screen.Contains("Left rear door: Scratch - Deep")), _s.Screen);
            _s.Do($"type {AppSession.Number(_s.Screen, "editor [Add a comment]")} Deep scratch", "back", "wait 1");
            Assert.Contains("\"Scratch - Deep\" | \"Left rear door\" | \"1\"", _s.Screen);
            _s.Do($"photo {_photo}");
            Tap("tap: image ic_add_a_photo.png");
            Assert.True(_s.WaitFor(() => _s.Screen.Contains("insert_photo_black.png")), _s.Screen);

            // Every region is looked at; one left without damage is confirmed.
            for (int i = 0; i < 10 && !_s.Screen.Contains("\"Extras\""); i++)
                if (Next().Contains("This area contains no damages."))
                    _s.Do("tap \"Yes\"", "wait 1");
            _s.Do("tap \"3/4\"", $"pick {AppSession.Number(_s.Screen, "picker")} Good", $"toggle {AppSession.Number(_s.Screen, "checkbox [ ]")}");

            Next();
            Assert.Contains("This field is required.", Tap("check_white.png"));
            _s.Do("tap \"Yes\"");
        }

        [Fact]
        public void FillingTheCollectionChecksEachPageKeepsTheDamageAndMarksTheDocumentCompletedAndReadOnly()
        {
            OpenJob();
            FillCollectionUpToHandover();

            // A change on an earlier page clears the signature taken after it.
            _s.Do("draw " + AppSession.Number(_s.Screen, "signature pad"));
            Tap("chevron_left_white.png");
            _s.Do($"pick {AppSession.Number(_s.Screen, "picker")} Poor");
            Assert.Contains("The signatures have been cleared.", Next());
            Assert.Contains("signature pad (empty)", _s.Do("tap \"Close\"", "wait 1"));

            var details = SignAndFinish("Carla Collins");
            Assert.Contains("\"Collection\" | \"Completed\"", details);
            Assert.Contains("\"Delivery\" | \"New\"", details);
            Assert.Contains("\"Submit\" (disabled)", details);
            Assert.Equal(2L, _s.Scalar("select SubmitStatus from tDocumentModel d join tForm2 f on f.Id = d.FormId where f.TypeName = 'COLLECTION'"));
            Assert.Contains("\"Documents: 1/2\"", _s.Do("back", "wait 1"));

            // Opened again, the finished document can't be changed.
            _s.Do("tap " + AppSession.RowOf(_s.Screen, "AB12CDE"), "wait 1");
            Assert.Contains("entry [] \"12345\" (disabled)", _s.Do("tap \"Collection\"", "wait 1"));
        }

        [Fact]
        public void SubmittingWithTheServerDownFailsTheRowsThenRetrySendsValuesAndPicturesUntilTheJobIsComplete()
        {
            OpenJob();
            FillCollectionUpToHandover();
            SignAndFinish("Carla Collins");

            // Delivery takes the mileage from the Collection.
            _s.Do("tap \"Delivery\"", "wait 1");
            Tap("baseline_file_copy_black.png");
            Assert.Contains("entry [] \"12345\"", _s.Do("tap \"Collection\"", "tap \"Confirm\"", "wait 1"));

            // A receiver clears the comment (the form's Clean event); the snackbar's undo brings it back.
            _s.Do("tap \"Optional\"", "type 1 Left at the gate", "tap \"Confirm\"");
            Assert.Contains("This field was removed: Comments", _s.Do($"type {AppSession.Number(_s.Screen, "entry [Optional]")} Bob"));
            Assert.Contains("link \"Left at the gate\"", _s.Do("tap \"UNDO\"", "wait 1"));
            Next();
            Assert.Contains("\"Delivery\" | \"Completed\"", SignAndFinish("Dave Dee"));

            int port = _s.Server.Port;
            _s.Server.Stop();
            _s.Do("tap \"Submit\"", "tap \"Yes\"");
            _s.WaitFor(() => _s.Screen.Split("button \"Retry\"").Length == 3);
            var details = _s.Screen;
            Assert.Matches(@"""Collection""\s+""Failed""\s+\[\d+\] button ""Retry""", details);
            Assert.Matches(@"""Delivery""\s+""Failed""\s+\[\d+\] button ""Retry""", details);

            _s.Server.Start(port);
            _s.Do("tap \"Retry\"", "wait 2");
            _s.RetryUntil(() => _s.Server.Execute("docs").Split('\n').Count(l => l.Contains(" Complete ")) == 2, 16);
            var docs = _s.Server.Execute("docs");
            Assert.Matches(@"Collection .* Complete +fields 11, pictures 2/2", docs);
            Assert.Matches(@"Delivery .* Complete +fields 5,", docs);
            Assert.DoesNotContain("AB12CDE", _s.Do("back", "wait 1"));
        }
    }
}
