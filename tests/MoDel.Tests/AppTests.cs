using System;
using System.IO;
using MoDel.Headless;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MoDel.Tests
{
    // The app started as the headless host starts it, driven through the host's screen and commands.
    public class AppTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "model-app-" + Guid.NewGuid().ToString("N"));
        private readonly HeadlessApp _app;

        public AppTests()
        {
            _app = HeadlessApp.Start(_folder, TextWriter.Null);
        }

        public void Dispose()
        {
            _app.Dispose();
        }

        private string Screen => _app.Host.Screen.Render();

        [Fact]
        public void StartShowsTheLoginPageAndItsLinksLeadAwayAndBack()
        {
            var login = Screen;
            Assert.Contains("== LoginPage", login);
            Assert.Contains("entry [Username]", login);
            Assert.Contains("entry [Password]", login);
            Assert.Contains("button \"Log in\"", login);

            _app.Commands.Execute("tap \"Having problems logging in?\"");
            Assert.Contains("== RestoreUserActionSelectPage", Screen);
            _app.Commands.Execute("back");
            Assert.Contains("== LoginPage", Screen);
        }
    }
}
