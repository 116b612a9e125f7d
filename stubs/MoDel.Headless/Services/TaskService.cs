// Headless stand-in for the phone (MainActivity's part) on this machine: 004's TaskService and the alarm
// that MainActivity sets for it. "StartBackgroundTask" starts the service at once and sets a repeating
// alarm (every 15 minutes) that starts it again; each start runs TaskManager.Instance.ExecuteTasks unless
// the service already runs it. "StopBackgroundTask" stops the service (a later start runs the queue again)
// and cancels the alarm. The alarm is a timer; the queue runs off the UI thread, as TaskHelper.RunUnattended
// does on the phone.
using System;
using System.Threading;
using System.Threading.Tasks;
using MoDel.Helpers;
using MoDel.Tasks;

namespace MoDel.Headless.Services
{
    public sealed class TaskService : IDisposable
    {
        readonly object _gate = new object();
        readonly Action<string> _print;
        Timer _alarm;
        bool _isRunning;

        public TaskService(Action<string> print)
        {
            _print = print;
        }

        /// <summary>How often the alarm starts the service again (the phone's alarm: 900000 ms).</summary>
        public TimeSpan Interval { get; set; } = TimeSpan.FromMilliseconds(900000);

        /// <summary>How many times the service was started (by the app or the alarm).</summary>
        public int Starts { get; private set; }

        public bool IsAlarmSet
        {
            get { lock (_gate) return _alarm != null; }
        }

        /// <summary>MainActivity's "StartBackgroundTask": StartService, then the repeating alarm.</summary>
        public void Start()
        {
            bool newAlarm;
            lock (_gate)
            {
                newAlarm = _alarm == null;
                _alarm?.Dispose();
                _alarm = new Timer(_ => StartCommand(), null, Interval, Interval);
            }
            if (newAlarm) _print?.Invoke($"background task service started (runs again every {Interval.TotalMinutes:0.##} min)");
            StartCommand();
        }

        /// <summary>MainActivity's "StopBackgroundTask": StopService (OnDestroy) and the alarm cancelled.</summary>
        public void Stop()
        {
            bool had;
            lock (_gate)
            {
                had = _alarm != null || _isRunning;
                _alarm?.Dispose();
                _alarm = null;
                _isRunning = false;
            }
            if (had) _print?.Invoke("background task service stopped");
        }

        /// <summary>TaskService.OnStartCommand: the queue runs once while the service lives.</summary>
        void StartCommand()
        {
            lock (_gate)
            {
                Starts++;
                if (_isRunning) return;
                _isRunning = true;
            }
            // On the thread pool, so the never-ending queue loop is no operation of the UI loop.
            Task.Run(() => TaskHelper.RunUnattended(async () => await TaskManager.Instance.ExecuteTasks()));
        }

        public void Dispose()
        {
            lock (_gate)
            {
                _alarm?.Dispose();
                _alarm = null;
            }
        }
    }
}
