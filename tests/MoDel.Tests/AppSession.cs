using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;
using MoDel.ApiClient;
using MoDel.Headless;
using MoDel.Server;
using MoDel.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;

namespace MoDel.Tests
{
    /// <summary>
    /// The server stand-in in this process and the app started on a new data folder as the headless host
    /// starts it, pointed at that server (the Endpoint preference). Commands go through the host's reader.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "model-app-" + Guid.NewGuid().ToString("N"));
        public MoDelServer Server { get; } = new MoDelServer { Output = null };
        public HeadlessApp App { get; }
        public StringWriter Output { get; } = new StringWriter();

        public AppSession()
        {
            Server.Start(0);
            Preferences.StorageFolder = Folder;
            Preferences.Set("Endpoint", Server.BrokerUrl);
            XamarinBrokerServiceClient.ClearRoutes();
            App = HeadlessApp.Start(Folder, Output);
            // The app sets its mappings up on a background thread at start, which a driver takes longer than to log in.
            SpinWait.SpinUntil(() => { try { return AutoMapper.Mapper.Configuration != null; } catch (InvalidOperationException) { return false; } }, TimeSpan.FromSeconds(30));
        }

        public string Screen => App.Host.Screen.Render();

        /// <summary>Runs the commands one after the other and returns the screen after the last.</summary>
        public string Do(params string[] commands)
        {
            foreach (var command in commands)
                App.Commands.Execute(command);
            return Screen;
        }

        /// <summary>Logs in from the login page of a new data folder (its terms box is shown once).</summary>
        public string LogIn(string username = "driver1", string password = "Passw0rd1") =>
            Do($"type 1 {username}", $"type 2 {password}", "toggle 6", "tap 3", "wait 3");

        /// <summary>Adds a job by its reg and PIN from Home and downloads it; the screen after, back on Home.</summary>
        public string AddJob(string reg, string pin) =>
            Do("tap " + Number(Screen, "add_job.png"), $"type 1 {reg}", $"type 2 {pin}", "tap \"Confirm\"", "wait 2", "tap \"Confirm\"", "wait 3");

        /// <summary>The number the screen gives the first usable line that holds text.</summary>
        public static string Number(string screen, string text) =>
            Regex.Match(screen, @"\[(\d+)\][^\n]*" + Regex.Escape(text)).Groups[1].Value;

        /// <summary>The number of a job's row or card: the line just above its reg plate.</summary>
        public static string RowOf(string screen, string reg) => (int.Parse(Number(screen, "\"" + reg + "\"")) - 1).ToString();

        /// <summary>One value from the app's database (null for a NULL).</summary>
        public object Scalar(string sql)
        {
            using var db = new SqliteConnection($"Data Source={Path.Combine(Folder, "modeldb.sqlite")}");
            db.Open();
            using var cmd = db.CreateCommand();
            cmd.CommandText = sql;
            var value = cmd.ExecuteScalar();
            return value is DBNull ? null : value;
        }

        /// <summary>Lets the app work half a second at a time until done holds, at most the seconds given.</summary>
        public bool WaitFor(Func<bool> done, int seconds = 15)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!done() && DateTime.UtcNow < until) Do("wait 0.5");
            return done();
        }

        /// <summary>As WaitFor, with the queued tasks' retry delays over at each look.</summary>
        public bool RetryUntil(Func<bool> done, int seconds = 15) => WaitFor(() => { RetryDelaysPass(); return done(); }, seconds);

        /// <summary>The queued tasks' retry delays (minutes on the phone) are over now.</summary>
        private static void RetryDelaysPass()
        {
            lock (Tasks)
                foreach (var task in Tasks)
                    task.ExecuteOnTime = DateTime.Now;
        }

        /// <summary>The task runner's queue (the process's, like the runner).</summary>
        private static List<ITaskBase> Tasks =>
            (List<ITaskBase>)typeof(TaskManager).GetField("_tasks", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(TaskManager.Instance)!;

        public void Dispose()
        {
            // The popup stack is the process's, not the app's: the next session starts without this one's popups.
            App.Host.Run(() =>
            {
                foreach (var popup in PopupNavigation.Instance.PopupStack.Reverse())
                    PopupNavigation.Instance.RemovePageAsync(popup, false);
            });
            // So is the network: the next session starts online.
            App.Commands.Execute("online");
            // And the task queue: this session's retries must not run in the next one. A task already running
            // waits for its first and last steps on this session's UI loop, so it may finish before the loop goes.
            lock (Tasks)
                Tasks.Clear();
            App.Commands.Execute("wait 0.5");
            App.Dispose();
            lock (Tasks)
                Tasks.Clear();
            // So are the message subscriptions: view models of this session must not answer the next one's messages.
            typeof(Xamarin.Forms.MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            // And the phone's location: switched on, no fix yet.
            Plugin.Geolocator.CrossGeolocator.Current.IsGeolocationEnabled = true;
            Xamarin.Essentials.Geolocation.SetLocation(null);
            Server.Stop();
            XamarinBrokerServiceClient.ClearRoutes();
        }
    }
}
