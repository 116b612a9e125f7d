using System;
using System.Linq;
using MoDel.Server;
using Xunit;

namespace MoDel.Tests
{
    // Login, account verification, the main screen's menu, session timeout and the forced return to login
    // (J01, J02, J31, J32, J33, B09, B13), from the app's start against the server stand-in.
    public class LoginTests : IDisposable
    {
        private readonly AppSession _s = new AppSession();
        private MoDelServer _restarted;

        public void Dispose()
        {
            _s.Dispose();
            _restarted?.Stop();
        }

        // The first login on a device asks once to confirm the driver's data; Yes leads to the main page.
        private string LogInToMainPage(string password = "Passw0rd1")
        {
            Assert.Contains("== ConfirmUserDataPopupPage", _s.LogIn(password: password));
            return _s.Do("tap \"Yes\"", "wait 1");
        }

        [Fact]
        public void LoginRefusesEmptyFieldsUntickedTermsAndALockedAccount()
        {
            Assert.Contains("Please fill in all fields.", _s.Do("tap 3"));
            Assert.Contains("Please agree with the terms and conditions.", _s.Do("type 1 driver1", "type 2 Passw0rd1", "tap 3"));

            var screen = _s.Do("type 1 blocked", "type 2 Passw0rd4", "toggle 6", "tap 3", "wait 1");
            Assert.Contains("== LoginPage", screen);
            Assert.Contains("This user has been locked by an administrator.", screen);
        }

        [Fact]
        public void AnAccountNotYetActivatedIsVerifiedWithTheCodeTheServerSent()
        {
            var screen = _s.LogIn("newdriver", "Passw0rd3");
            Assert.Contains("== LoginVerificationPopupPage", screen);

            screen = _s.Do("type 1 000000", "tap \"Confirm\"", "wait 1");
            Assert.Contains("The code is not valid.", screen);
            Assert.Contains("== LoginVerificationPopupPage", screen);

            var code = _s.Server.Outbox.Last(m => m.Username == "newdriver").Code;
            screen = _s.Do($"type 1 {code}", "tap \"Confirm\"", "wait 2");
            Assert.Contains("== ConfirmUserDataPopupPage (popup over MainPage)", screen);
            Assert.Contains("\"Nick\"", screen);
        }

        [Fact]
        public void NotConfirmingTheDataOpensTheDriverProfile()
        {
            _s.LogIn();
            var screen = _s.Do("tap \"No\"", "wait 1");
            Assert.Contains("== DriverProfilePage", screen);
            Assert.Contains("\"Dan Driver\"", screen);
        }

        [Fact]
        public void TheMenuLogsOutAndClosesTheApp()
        {
            LogInToMainPage();
            Assert.Contains("== LoginPage", _s.Do("tap 1", "tap \"Log out\""));

            // The data was confirmed at the first login: this time the main page comes straight.
            var screen = _s.Do("type 2 Passw0rd1", "tap 3", "wait 1");
            Assert.Contains("== MainPage", screen);
            Assert.DoesNotContain("ConfirmUserDataPopupPage", screen);

            _s.Do("tap 1", "tap \"Exit\"");
            Assert.True(_s.App.Closed);
        }

        [Fact]
        public void OfflineTheAccountCachedAtTheLastOnlineLoginOpensWithItsPasswordOnly()
        {
            LogInToMainPage();
            _s.Do("tap 1", "tap \"Log out\"", "offline");

            Assert.Contains("Please check your internet connection.", _s.Do("type 2 wrong", "tap 3"));

            var screen = _s.Do("type 2 Passw0rd1", "tap 3");
            Assert.Contains("== SimpleMessagePopup (popup over MainPage)", screen);
            Assert.Contains("\"Hi, Dan Driver\"", _s.Do("tap \"OK\""));
        }

        [Fact]
        public void AfterASessionTimeoutInTheBackgroundOnlyTheRightPasswordGoesOn()
        {
            LogInToMainPage();
            Assert.Contains("== DriverProfilePage", _s.Do("tap 1", "tap \"Driver profile\"", "wait 1"));

            _s.Do("sleep");
            // The phone stays in the background longer than the password lasts.
            var hash = MoDel.App.CurrentIdentity.PasswordHash;
            typeof(MoDel.Security.PasswordHash).GetProperty("Expiration")
                .SetValue(hash, hash.Expiration - MoDel.App.PasswordExpirationTime);

            var screen = _s.Do("resume");
            Assert.Contains("== PasswordConfirmationPopupPage", screen);
            screen = _s.Do("type 1 wrong", "tap \"Confirm\"");
            Assert.Contains("== PasswordConfirmationPopupPage", screen);
            Assert.Contains("== DriverProfilePage", _s.Do("type 1 Passw0rd1", "tap \"Confirm\"", "wait 1"));
        }

        [Fact]
        public void ASecurityFaultDuringASyncPutsTheLoginPageBack()
        {
            LogInToMainPage();
            // The server restarts on the same port and knows the session no more.
            var port = _s.Server.Ports[0];
            _s.Server.Stop();
            _restarted = new MoDelServer { Output = null };
            _restarted.Start(port);

            Assert.Contains("== LoginPage", _s.Do("sleep", "resume", "wait 1"));
            // Once: the stale session is not tried again in the background, so what the driver types stays.
            _s.Do("type 2 secret");
            _s.RetryUntil(() => !_s.Screen.Contains("entry [Password] \"••••••\""), 5);
            Assert.Contains("entry [Password] \"••••••\"", _s.Screen);
        }
    }
}
