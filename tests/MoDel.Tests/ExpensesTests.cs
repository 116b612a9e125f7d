/*
 * Takes one job through the expenses and compound stopover tabs with an AppSession whose server
 * log is captured. Tests find controls with Number and RowOf in the returned screen text. They
 * check the result on the screen, in the server's docs and log, and in local rows read with
 * Scalar. The last test stops the server so a check-in is left unsent, then expects it to go out
 * after the next login.
 */
using System;
using System.IO;
using SkiaSharp;
using Xunit;

namespace MoDel.Tests
{
    // Expenses of a job sent with their e-mail recipients; compound stopover check-in / check-out.
    public class ExpensesTests : IDisposable
    {
        private readonly AppSession _s = new AppSession();
        private readonly StringWriter _serverLog = new StringWriter();

        public ExpensesTests() => _s.Server.Output = TextWriter.Synchronized(_serverLog);

        public void Dispose() => _s.Dispose();

        private string LogInWithJob(string reg, string pin)
        {
            _s.LogIn();
            _s.Do("tap \"Yes\"", "wait 1");
            var screen = _s.AddJob(reg, pin);
            // If the job's reg doesn't appear, the app's output becomes the failure message.
            Assert.True(screen.Contains(reg), _s.Output.ToString());
            return screen;
        }

        [Fact]
        public void ExpensesWithAPhotoReachTheServerWithTheRecipientsTheCheckAccepts()
        {
            var screen = _s.Do("tap " + AppSession.Number(LogInWithJob("AB12CDE", "1234"), "tab_expenses.png"));
            Assert.Contains("\"Today's jobs\"", screen);
            // A reg that matches no job empties the list; clearing the search restores it for the
            // steps below.
            var search = _s.Do("type " + AppSession.Number(screen, "entry [Reg. no.]") + " zz");
            Assert.DoesNotContain("AB12CDE", search);
            screen = _s.Do("tap " + AppSession.Number(search, "btn_clear_search.png"));

            // Two expenses: a field of the form and a row added with "+"; the total is read-only and sums them.
            screen = _s.Do("tap " + AppSession.RowOf(screen, "AB12CDE"));
            Assert.Contains("== DataFormPage", screen);
            screen = _s.Do("type " + AppSession.Number(screen, "entry [] \"0,00\"") + " 12,50", "tap \"+\"");
            // The new row's name and amount entries are numbered one after the other, so the
            // amount is row + 1.
            var row = int.Parse(AppSession.Number(screen, "entry [] \"\""));
            screen = _s.Do($"type {row} Hotel", $"type {row + 1} 40");
            // 12,50 plus 40 gives 52,50; the pattern accepts either decimal mark and trailing
            // zeros.
            Assert.Matches("entry \\[\\] \"52[.,]50*\"", screen);
            // A thousands separator stays part of the amount.
            screen = _s.Do($"type {row + 1} 1.040,00");
            // 1.040,00 is read as 1040, so the total becomes 12,50 + 1040 = 1052,50.
            Assert.Matches("entry \\[\\] \"1052[.,]50*\"", screen);

            var photo = Path.Combine(_s.Folder, "receipt.png");
            // Writes a 40 by 30 orange PNG into the session folder, to be handed over by the photo
            // command.
            using (var bitmap = new SKBitmap(40, 30))
            {
                bitmap.Erase(SKColors.Orange);
                File.WriteAllBytes(photo, bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray());
            }
            _s.Do($"photo {photo}", "tap " + AppSession.Number(screen, "ic_add_a_photo.png"), "tap \"Choose image\"", "tap \"Confirm\"");
            Assert.True(_s.WaitFor(() => _s.Screen.Contains("== PhotoEditorPage") && _s.Screen.Contains("\"Remove\"")), _s.Screen);

            screen = _s.Do("back");
            screen = _s.Do("tap " + AppSession.Number(screen, "check_white.png"), "tap \"Confirm\"");
            // The recipients popup starts filled with the driver's own address.
            Assert.Contains("\"driver1@example.test\"", screen);
            // A missing domain gives the error and an empty entry between semicolons keeps the
            // popup open; two valid addresses close it and return to MainPage.
            Assert.Contains("The email address is not valid.", _s.Do("type 1 me@x", "tap \"Yes\""));
            Assert.Contains("== EditTextPopupPage", _s.Do("type 1 a@b.com;;", "tap \"Yes\""));
            Assert.Contains("== MainPage", _s.Do("type 1 a@b.com; c@d.com", "tap \"Yes\"", "wait 1"));

            // The docs text doubles as the failure message.
            Assert.True(_s.WaitFor(() => _s.Server.Execute("docs").Contains("pictures 1/1, e-mail to a@b.com, c@d.com")), _s.Server.Execute("docs"));
            // Submitted expenses leave the list while "Exclude submitted" is on.
            Assert.DoesNotContain("AB12CDE", _s.Do("wait 1"));
            Assert.Contains("AB12CDE", _s.Do("toggle " + AppSession.Number(_s.Screen, "checkbox")));
        }

        [Fact]
        public void CheckOutAndCheckInFromTheFormReachTheServerOnceTheFormIsValid()
        {
            var screen = _s.Do("tap " + AppSession.Number(LogInWithJob("EF56GHI", "2468"), "tab_compound_stopover.png"));
            // Field 2 empty, a non-numeric mileage and no signature show all three errors at once.
            screen = _s.Do("tap " + AppSession.RowOf(screen, "EF56GHI"), "tap \"Check out\"", "type 3 12a", "tap \"Submit\"");
            Assert.Contains("This field is required.", screen);
            Assert.Contains("Only whole numbers are allowed.", screen);
            Assert.Contains("A signature is required.", screen);

            // The pad must be empty after clearing, so the second drawing is the one submitted.
            screen = _s.Do("type 2 Compound A", "type 3 12345", "draw 4", "tap \"CLEAR SIGNATURE\"");
            Assert.Contains("signature pad (empty)", screen);
            // The job tracks its location: checking out turns tracking on.
            Assert.Contains("Location tracking is now enabled.", _s.Do("draw 4", "tap \"Submit\""));
            _s.Do("tap \"OK\"", "wait 1");
            // Paused 0 means tracking is on; after the later check-in the same column reads 1.
            Assert.Equal(0L, _s.Scalar("select Paused from tActiveVehicle"));

            // Checking in and keeping the job pauses its tracking.
            _s.Do("tap " + AppSession.RowOf(_s.Screen, "EF56GHI"), "tap \"Check in\"", "type 2 Yard B", "type 3 12500", "draw 4", "tap \"Submit\"");
            _s.Do("tap \"Keep job\"");
            Assert.True(_s.WaitFor(() => _s.Screen.Contains("Location tracking is now disabled.")));
            _s.Do("tap \"OK\"");
            Assert.Equal(1L, _s.Scalar("select Paused from tActiveVehicle"));

            Assert.True(_s.WaitFor(() => _serverLog.ToString().Contains("CheckIn EF56GHI at 'Yard B', mileage 12500")), _serverLog.ToString());
            Assert.Contains("CheckOut EF56GHI at 'Compound A', mileage 12345", _serverLog.ToString());
            // Both records must reach status 2 and keep a stored signature of at least 100
            // characters.
            Assert.True(_s.WaitFor(() => 0L.Equals(_s.Scalar("select count(*) from tCheckInOut where Status <> 2 or length(EncodedSignature) < 100"))));
        }

        [Fact]
        public void ACheckInTheServerMissedGoesAgainAfterTheNextLogin()
        {
            var screen = _s.Do("tap " + AppSession.Number(LogInWithJob("AB12CDE", "1234"), "tab_compound_stopover.png"));
            var port = _s.Server.Port;
            _s.Server.Stop();
            _s.Do("tap " + AppSession.RowOf(screen, "AB12CDE"), "tap \"Check in\"", "type 2 Yard E", "type 3 500", "draw 4", "tap \"Submit\"", "tap \"Keep job\"", "wait 2");
            // Status 0: the check-in stays on the device after the failed send.
            Assert.Equal(0L, _s.Scalar("select Status from tCheckInOut"));

            _s.Server.Start(port);
            // Opens the menu, logs out and logs in again with the password in field 2; this login
            // sends the waiting check-in.
            _s.Do("tap 1", "tap \"Log out\"", "wait 1", "type 2 Passw0rd1", "tap \"Log in\"", "wait 3");
            Assert.True(_s.WaitFor(() => _serverLog.ToString().Contains("CheckIn AB12CDE at 'Yard E', mileage 500")), _serverLog.ToString());
            Assert.True(_s.WaitFor(() => 2L.Equals(_s.Scalar("select Status from tCheckInOut"))));
        }
    }
}
