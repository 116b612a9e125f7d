// Headless stand-in for the phone's main (UI) thread on this machine: one dedicated thread with a
// single-threaded SynchronizationContext runs posted work and timers, so Device.BeginInvokeOnMainThread,
// Device.StartTimer and the continuations of async/await in UI code all come back to it, as on Android's
// main looper. RunUntilIdle lets callers (the `wait` command, tests) wait until nothing is left to do.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace MoDel.Headless
{
    public sealed class UiLoop : IDisposable
    {
        sealed class LoopTimer
        {
            public TimeSpan Due, Interval;
            public Func<bool> Callback;
            public bool Repeating; // it has fired and asked to run again
        }

        readonly object _gate = new object();
        readonly Queue<Action> _queue = new Queue<Action>();
        readonly List<LoopTimer> _timers = new List<LoopTimer>();
        readonly Stopwatch _clock = Stopwatch.StartNew();
        readonly Thread _thread;
        bool _stopped, _busy, _idleHookDone;
        int _operations; // async void methods started on this loop and not finished yet

        /// <summary>Raised on the loop thread for an exception that escaped posted work, a timer or an async void method.</summary>
        public event Action<Exception> UnhandledException;

        /// <summary>Runs on the loop thread each time the queue drains (before the loop counts as idle); it may post more work.</summary>
        public event Action Idle;

        /// <summary>How many async operations wait for the user (open dialogs): they do not keep the loop busy.</summary>
        public int UserWaits { get; set; }

        /// <summary>Popups that show controls, which an operation may be waiting on; only a settle counts them.</summary>
        public int PopupWaits { get; set; }

        public SynchronizationContext Context { get; }

        public UiLoop(string name = "UI loop")
        {
            Context = new LoopContext(this);
            _thread = new Thread(Run) { Name = name, IsBackground = true };
            _thread.Start();
        }

        public bool IsLoopThread => Thread.CurrentThread == _thread;

        public TimeSpan Now => _clock.Elapsed;

        /// <summary>Queues work for the loop thread (never runs it inline). Dropped once the loop is disposed.</summary>
        public void Post(Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            lock (_gate)
            {
                if (_stopped) return;
                _queue.Enqueue(action);
                _idleHookDone = false;
                Monitor.PulseAll(_gate);
            }
        }

        /// <summary>Calls callback on the loop thread every interval while it returns true (Device.StartTimer).</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            if (callback == null) throw new ArgumentNullException(nameof(callback));
            if (interval < TimeSpan.Zero) interval = TimeSpan.Zero;
            lock (_gate)
            {
                _timers.Add(new LoopTimer { Due = Now + interval, Interval = interval, Callback = callback });
                Monitor.PulseAll(_gate);
            }
        }

        /// <summary>Runs action on the loop thread and waits for it; its exception is rethrown here. Inline on the loop thread.</summary>
        public void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        public T Invoke<T>(Func<T> func)
        {
            if (IsLoopThread) return func();
            lock (_gate)
                if (_stopped) throw new ObjectDisposedException(nameof(UiLoop));
            T result = default;
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { result = func(); }
                    catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error?.Throw();
            return result;
        }

        /// <summary>
        /// Lets the loop run (in real time) until it is idle: no queued work, no async void operation still
        /// running (other than those waiting for the user), and no timer due before the deadline. Returns
        /// false when the deadline came first. Call it from any thread but the loop's.
        /// settle: the screen after a command is wanted as soon as the command's own work is done, so
        /// timers that already fired and run again (an animation, a clock) don't keep the loop busy, and
        /// operations may also be waiting for a popup that asks the user something.
        /// </summary>
        public bool RunUntilIdle(TimeSpan max, bool settle = false)
        {
            if (IsLoopThread) throw new InvalidOperationException("RunUntilIdle would wait for itself on the UI loop thread.");
            var deadline = Now + max;
            lock (_gate)
            {
                while (true)
                {
                    bool timerDue = false;
                    foreach (var t in _timers)
                        if (t.Due <= deadline && !(settle && t.Repeating)) { timerDue = true; break; }
                    if (_queue.Count == 0 && !_busy && _idleHookDone && _operations - UserWaits - (settle ? PopupWaits : 0) <= 0 && !timerDue)
                        return true;
                    var left = deadline - Now;
                    if (left <= TimeSpan.Zero) return false;
                    Monitor.Wait(_gate, left < TimeSpan.FromMilliseconds(50) ? left : TimeSpan.FromMilliseconds(50));
                }
            }
        }

        public void Dispose()
        {
            lock (_gate)
            {
                _stopped = true;
                Monitor.PulseAll(_gate);
            }
        }

        void Run()
        {
            SynchronizationContext.SetSynchronizationContext(Context);
            while (true)
            {
                Action work = null;
                LoopTimer timer = null;
                bool runIdleHook = false;
                lock (_gate)
                {
                    _busy = false;
                    Monitor.PulseAll(_gate);
                    while (work == null && timer == null && !runIdleHook)
                    {
                        if (_stopped) return;
                        if (_queue.Count > 0) { work = _queue.Dequeue(); break; }
                        var now = Now;
                        TimeSpan? next = null;
                        foreach (var t in _timers)
                        {
                            if (t.Due <= now && (timer == null || t.Due < timer.Due)) timer = t;
                            if (next == null || t.Due < next) next = t.Due;
                        }
                        if (timer != null) break;
                        if (!_idleHookDone) { _idleHookDone = true; runIdleHook = true; break; }
                        var wait = next.HasValue ? next.Value - now : TimeSpan.FromMilliseconds(500);
                        Monitor.Wait(_gate, wait > TimeSpan.FromMilliseconds(500) ? TimeSpan.FromMilliseconds(500) : wait);
                    }
                    _busy = true;
                    if (timer != null) _timers.Remove(timer);
                    if (work != null || timer != null) _idleHookDone = false;
                }

                try
                {
                    if (work != null) work();
                    else if (timer != null)
                    {
                        if (timer.Callback())
                            lock (_gate)
                            {
                                timer.Due = Now + timer.Interval;
                                timer.Repeating = true;
                                _timers.Add(timer);
                            }
                    }
                    else Idle?.Invoke();
                }
                catch (Exception ex)
                {
                    Report(ex);
                }
            }
        }

        void Report(Exception ex)
        {
            var handler = UnhandledException;
            if (handler == null) Console.Error.WriteLine("Unhandled exception on the UI loop: " + ex);
            else
                try { handler(ex); }
                catch (Exception inner) { Console.Error.WriteLine("UnhandledException handler failed: " + inner); }
        }

        sealed class LoopContext : SynchronizationContext
        {
            readonly UiLoop _loop;
            public LoopContext(UiLoop loop) { _loop = loop; }
            public override void Post(SendOrPostCallback d, object state) => _loop.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => _loop.Invoke(() => d(state));
            public override SynchronizationContext CreateCopy() => this;

            public override void OperationStarted()
            {
                lock (_loop._gate) _loop._operations++;
            }

            public override void OperationCompleted()
            {
                lock (_loop._gate)
                {
                    _loop._operations--;
                    Monitor.PulseAll(_loop._gate);
                }
            }
        }
    }
}
