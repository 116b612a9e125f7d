using System;
using System.Linq;
using MoDel.ViewModels;
using Xunit;

namespace MoDel.Tests
{
    // Push messages as the server stand-in sends them, handed to the app by the host's `push`
    // (FCMMessagingService → ProcessNotificationDataTask), the notifications tab and the chat.
    public class PushTests : IDisposable
    {
        private readonly AppSession _s = new AppSession();

        public void Dispose() => _s.Dispose();

        /// <summary>The screen (or what `of` gives) once it shows the text: the task queue runs off the UI loop.</summary>
        private string Until(string text, int seconds = 15, Func<string> of = null)
        {
            of ??= () => _s.Screen;
            _s.WaitFor(() => of().Contains(text), seconds);
            Assert.Contains(text, of());
            return of();
        }

        /// <summary>The last message the server stand-in sent by FCM, as the phone receives it.</summary>
        private string PushLast() => _s.Do("push " + _s.Server.Outbox.Last(m => m.Kind == "FCM").Text);

        private void LogIn()
        {
            _s.LogIn();
            _s.Do("tap \"Yes\"");
            Until("tab_home");
        }

        private void DownloadPushedJob()
        {
            _s.Server.PushJob("driver1", "AB12CDE");
            PushLast();
            Until("AB12CDE");
            _s.Do("tap \"tab_notifications\"");
            Until("has been assigned");
            _s.Do("tap \"has been assigned\"", "tap \"Confirm\"");
            Until("AddJobDetailsPopupPage");
            _s.Do("tap \"Confirm\"");
            Until("No notifications", 30);
        }

        [Fact]
        public void APushedJobReachesHomeTheNotificationsListAndItsBadge()
        {
            LogIn();
            _s.Server.PushJob("driver1", "AB12CDE");
            PushLast();

            var home = Until("You have 1 jobs");
            Assert.Contains("tab_notifications.png | \"1\"", home);
            Assert.Contains("~ snackbar \"New job\"", _s.Output.ToString());
            Until(" read ", of: () => _s.Server.Execute("pushes"));

            _s.Do("tap \"tab_notifications\"");
            Until("Job AB12CDE has been assigned to you.");
            var popup = _s.Do("tap \"has been assigned\"");
            Assert.Contains("== PushJobDownloadPopupPage", popup);
            Assert.Contains("button \"Confirm\"", popup);
            // Looked at: the badge goes.
            Assert.DoesNotContain("tab_notifications.png | \"1\"", _s.Do("tap \"Cancel\""));
        }

        [Fact]
        public void ARemovedJobIsClosedOnThePhoneAndItsNoticeGoesWithOk()
        {
            LogIn();
            DownloadPushedJob();
            Until("tab_messages.png | \"1\"");
            _s.Server.RemoveJob("AB12CDE", "reassigned");
            PushLast();

            Until("The job AB12CDE has been reassigned.");
            Assert.DoesNotContain("on the phone of", _s.Server.Execute("jobs").Split('\n').First(l => l.Contains("AB12CDE")));
            Assert.Contains("You have 0 jobs", _s.Do("tap \"tab_home\""));
            // The closed job's unread message no longer counts on the tab bar.
            Until("no count", of: () => _s.Screen.Contains("tab_messages.png | ") ? "" : "no count");

            _s.Do("tap \"tab_notifications\"");
            var popup = _s.Do("tap \"has been reassigned\"");
            Assert.Contains("\"Job reassigned\"", popup);
            Assert.Contains("No notifications", _s.Do("tap \"Ok\""));
        }

        [Fact]
        public void AChatMessageGoesToTheServerAndTheOfficesReplyArrivesByPush()
        {
            LogIn();
            DownloadPushedJob();
            _s.Do("tap \"tab_messages\"");
            Until("Ford Focus");
            var chat = _s.Do("tap \"Ford Focus\"");
            Assert.Contains("== VehicleChatPage", chat);
            Assert.Contains("\"Office\" | \"The keys are at reception.\"", chat);

            // An empty message sends nothing.
            _s.Do("tap \"chevron_right_white\"");
            Assert.Single(_s.Server.Execute("messages").Split('\n'));

            _s.Do($"type {Number("entry [Message]")} Arrived at gate", "tap \"chevron_right_white\"");
            Until("\"Dan Driver\" | \"Arrived at gate\"");
            Until("Dan Driver: Arrived at gate", of: () => _s.Server.Execute("messages"));

            _s.Server.SendMessage("AB12CDE", "Gate code is 4711");
            PushLast();
            Until("\"Office\" | \"Gate code is 4711\"");
            var messages = _s.App.Host.Run(() =>
            {
                var main = Xamarin.Forms.Application.Current.MainPage;
                var page = ((main as Xamarin.Forms.MasterDetailPage)?.Detail ?? main).Navigation.NavigationStack.Last();
                return ((VehicleChatViewModel)page.BindingContext).Messages.ToList();
            });
            Assert.Equal(new[] { false, true, false }, messages.Select(m => m.IsMyMessage));

            // Read in the chat: no count on the list or the tab bar.
            var list = _s.Do("back");
            Assert.DoesNotContain("tab_messages.png | ", list);

            // A new message counts alone: the ones read stay read when the day is fetched again.
            _s.Server.SendMessage("AB12CDE", "Ring the bell");
            PushLast();
            Until("tab_messages.png | \"");
            Assert.Contains("tab_messages.png | \"1\"", _s.Screen);
            Assert.Equal(1L, _s.Scalar("SELECT COUNT(*) FROM tChatMessage WHERE IsViewed = 0"));
        }

        /// <summary>The number the screen gives the element shown as the text.</summary>
        private string Number(string shown)
        {
            var line = _s.Screen.Split('\n').First(l => l.Contains(shown));
            return line.Substring(line.IndexOf('[') + 1, line.IndexOf(']') - line.IndexOf('[') - 1);
        }
    }
}
