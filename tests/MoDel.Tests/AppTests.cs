/*
 * Starts the app through a new AppSession for each test, reads its screen as text and sends tap
 * and back commands to check the login page, its link out and back, and the login result for a
 * right and a wrong password. The assembly attribute turns off parallel test runs, so sessions
 * from different test classes never run at once.
 */
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MoDel.Tests
{
    // The app started as the headless host starts it, against the server stand-in.
    public class AppTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance of the class per test, so each test gets its own session, and
        /// Dispose ends it.
        /// </summary>
        private readonly AppSession _session = new AppSession();

        public void Dispose() => _session.Dispose();

        [Fact]
        public void StartShowsTheLoginPageAndItsLinksLeadAwayAndBack()
        {
            var login = _session.Screen;
            Assert.Contains("== LoginPage", login);
            Assert.Contains("entry [Username]", login);
            Assert.Contains("entry [Password]", login);
            Assert.Contains("button \"Log in\"", login);

            Assert.Contains("== RestoreUserActionSelectPage", _session.Do("tap \"Having problems logging in?\""));
            Assert.Contains("== LoginPage", _session.Do("back"));
        }

        [Fact]
        public void LoginWithTheRightPasswordReachesTheMainPage()
        {
            var screen = _session.LogIn();
            Assert.Contains("MainPage", screen);
            Assert.Contains("\"Dan\"", screen);
        }

        [Fact]
        public void LoginWithAWrongPasswordStaysWithTheServersMessage()
        {
            var screen = _session.LogIn(password: "wrong");
            Assert.Contains("== LoginPage", screen);
            Assert.Contains("Invalid username or password", screen);
        }
    }
}
