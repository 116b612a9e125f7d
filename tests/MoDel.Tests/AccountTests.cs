/*
 * Drives the app through its text commands against the in-process server and checks the screen
 * text that each step returns. Commands name items by the numbers the rendered screen gives them,
 * or by a quoted label. Codes that the driver would receive are read back from the server with
 * LastCodeFor and typed in. Some tests then ask the server directly whether an old or new password
 * authenticates.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using MoDel.Framework.Faults;
using www.ralrador.com.MoDel.Entities;
using Xunit;

namespace MoDel.Tests
{
    // Registration, username recovery and password reset from the login page, and the password change from the
    // driver profile, through the app's pages against the server stand-in.
    public class AccountTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test has its own data folder, server
        /// and app. Dispose ends them all, so no test sees another's registrations or password
        /// changes.
        /// </summary>
        private readonly AppSession _s = new AppSession();

        // The code pages run a 3-minute resend timer that the host counts as work under way: each command there
        // would wait the whole settle time.
        public AccountTests() => _s.App.Host.Options.Settle = TimeSpan.FromSeconds(1);

        /// <summary>
        /// AppSession's teardown also resets the process-wide popups, network, task queue, message
        /// subscriptions and location for the next test.
        /// </summary>
        public void Dispose() => _s.Dispose();

        /// <summary>
        /// Logs in on the server outside the app's UI. A SecurityFault counts as a refusal, and any
        /// other failure fails the test.
        /// </summary>
        private async Task<bool> ServerAuthenticates(string username, string password)
        {
            var client = await XamarinServiceClient.CreateAsync(App.GetXamarinServiceBehaviour());
            try
            {
                await client.AuthenticateUserAsync(username, password, "en-GB", PDAClientOSType.Android, "test");
                return true;
            }
            catch (FaultException<SecurityFault>)
            {
                return false;
            }
        }

        /// <summary>
        /// The expected length comes from the page shipped in the app assembly, so the check
        /// follows any change to its wording. An unknown resource name gives a null stream, and the
        /// StreamReader constructor throws.
        /// </summary>
        private static string Shipped(string resource)
        {
            using var reader = new StreamReader(typeof(App).Assembly.GetManifestResourceStream(resource));
            return $"web (html, {reader.ReadToEnd().Length} chars)";
        }

        [Fact]
        public void RegistrationFromTheLoginPageGivesADriverWhoCanLogIn()
        {
            // The numbers are the items of each registration screen in turn, so a layout change on
            // any page shifts them. No country is picked, so the phone is read under the default
            // UK code.
            _s.Do("tap 5", "tap 1", "type 1 Jane", "type 2 Tester", "type 2 07700900123", "tap 7",
                "type 1 jane@example.test", "type 1 jane.t", "type 1 Secret12");
            // The privacy and terms pages each show their shipped page with Next disabled until
            // the commands after them act on it.
            var privacy = _s.Do("type 2 Secret12");
            Assert.Contains(Shipped("MoDel.Resources.PrivacyPolicy.PrivacyPolicy.html"), privacy);
            Assert.Contains("button \"Next\" (disabled)", privacy);
            var terms = _s.Do("tap 1", "tap 3");
            Assert.Contains(Shipped("MoDel.Resources.TermsAndConditions.TermsAndConditions.html"), terms);
            Assert.Contains("button \"Next\" (disabled)", terms);

            var code = _s.Do("tap 1", "tap 3", "tap 1");
            Assert.Contains("== RequestCodePage", code);
            Assert.Contains("button \"Next\" (disabled)", code);
            // 000000 is expected to be refused, which keeps the code page and shows the error.
            Assert.Contains("The code is not valid.", _s.Do("type 1 000000"));

            var summary = _s.Do("type 1 " + _s.Server.LastCodeFor("jane.t"));
            Assert.Contains("== RegistrationSummaryPage", summary);
            // 07700900123 typed under UK shows as +447700900123: the leading 0 gives way to +44.
            foreach (var shown in new[] { "\"Jane Tester\"", "\"jane@example.test\"", "\"+447700900123\"", "\"jane.t\"" })
                Assert.Contains(shown, summary);

            Assert.Contains("== LoginPage", _s.Do("tap 5"));
            // Leaving the login page shows that the new account logs in. Jane then shows as the
            // driver's first name.
            Assert.DoesNotContain("== LoginPage", _s.LogIn("jane.t", "Secret12"));
            Assert.Contains("\"Jane\"", _s.Screen);
        }

        [Fact]
        public void RegistrationStepsRefuseWhatTheirRulesForbid()
        {
            var name = _s.Do("tap 5", "tap 1", "tap 3");
            Assert.Contains("Please enter your first name.", name);
            Assert.Contains("Please enter your last name.", name);

            _s.Do("type 1 Jane", "type 2 Tester");
            // 12345 has 5 digits, under the 10 that UK needs. 12345678901 has 11, over Italy's 10.
            // 12345678 has 8, inside France's 8 to 10, so only that one moves on to the email
            // step.
            Assert.Contains("The phone number is not valid.", _s.Do("type 2 12345", "tap 7"));            // UK: 10 to 11 digits
            Assert.Contains("The phone number is not valid.", _s.Do("pick 1 IT (+39)", "type 2 12345678901", "tap 7")); // IT: 9 to 10
            Assert.Contains("== RegistrationEnterEmailPage", _s.Do("pick 1 FR (+33)", "type 2 12345678", "tap 7"));  // others: 8 to 10

            Assert.Contains("The email address is not valid.", _s.Do("type 1 abc@"));
            // driver1 already exists on the server: it is AppSession's default login.
            Assert.Contains("This username is already taken.", _s.Do("type 1 jane@example.test", "type 1 driver1"));
            // 123 matches its confirmation, so this refusal is for length alone.
            Assert.Contains("The password is too short.", _s.Do("type 1 jane.r", "type 1 123", "type 2 123"));
            Assert.Contains("The passwords do not match.", _s.Do("type 1 Secret12", "type 2 Secret13"));
            Assert.Contains("== RegistrationPrivacyPolicyPage", _s.Do("type 2 Secret12"));
        }

        [Fact]
        public void UsernameRecoveryTextsTheUsernameOfTheDriverFound()
        {
            Assert.Contains("Please enter your first name.", _s.Do("tap 4", "tap 2", "tap 5"));
            Assert.Contains("The driver was not found.",
                _s.Do("type 1 Dan", "type 2 Driver", "type 3 07700900001", "type 4 nobody@example.test"));

            // Only the email differs from the refused try, so the lookup needs the email to agree
            // with the driver's record as well as the name and phone.
            var sent = _s.Do("type 4 driver1@example.test");
            Assert.Contains("Request username", sent);
            // The outbox holds what the server sent; the username must travel by SMS.
            Assert.Contains(_s.Server.Outbox, m => m.Kind == "SMS" && m.Text.Contains("driver1"));
            Assert.Contains("== LoginPage", _s.Do("tap 1"));
        }

        [Fact]
        public async Task PasswordResetWithTheSentCodeReplacesTheOldPassword()
        {
            // A username with an address that is not its own is refused. Typing the right address
            // into field 2 moves on to the code page.
            Assert.Contains("The driver was not found.", _s.Do("tap 4", "tap 1", "type 1 driver1", "type 2 other@example.test"));
            Assert.Contains("== RequestCodePage", _s.Do("type 2 driver1@example.test"));
            Assert.Contains("The reset code is not valid.", _s.Do("type 1 000000"));

            Assert.Contains("== PasswordResetNewPasswordPage", _s.Do("type 1 " + _s.Server.LastCodeFor("driver1")));
            Assert.Contains("The password is too short.", _s.Do("type 1 abc", "type 2 abc"));
            Assert.Contains("== LoginPage", _s.Do("type 1 NewPass1", "type 2 NewPass1"));

            Assert.DoesNotContain("== LoginPage", _s.LogIn("driver1", "NewPass1"));
            // The old password now fails on the server itself.
            Assert.False(await ServerAuthenticates("driver1", "Passw0rd1"));
        }

        [Fact]
        public async Task ProfilePasswordChangeGoesThroughItsThreePanes()
        {
            _s.LogIn();
            // The quoted taps pick items by their label, so these steps do not depend on
            // numbering.
            _s.Do("tap \"Yes\"", "wait 1", "tap 1", "tap \"Driver profile\"", "tap \"Reset password\"");
            Assert.Contains("The email address is not valid.", _s.Do("type 1 driver1", "type 2 abc@", "tap 4"));
            // The three panes stay on one page. The wait after each submission lets the server
            // answer before the next pane's field is looked for.
            Assert.Contains("entry [Reset code]", _s.Do("type 2 driver1@example.test", "tap 4", "wait 1"));
            Assert.Contains("The reset code is not valid.", _s.Do("type 1 000000", "tap 3", "wait 1"));

            Assert.Contains("entry [Confirm password]", _s.Do("type 1 " + _s.Server.LastCodeFor("driver1"), "tap 3", "wait 1"));
            Assert.Contains("The passwords do not match.", _s.Do("type 1 Profile9", "type 2 Profile8", "tap 3"));
            Assert.Contains("== DriverProfilePage", _s.Do("type 2 Profile9", "tap 3", "wait 1"));

            Assert.True(await ServerAuthenticates("driver1", "Profile9"));
            // Together with the check before it, this shows that the password was replaced, not
            // added.
            Assert.False(await ServerAuthenticates("driver1", "Passw0rd1"));
        }
    }
}
