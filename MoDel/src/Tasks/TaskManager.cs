/*
 * Keeps a lock-protected list of pending tasks and a polling loop that runs each task once its
 * ExecuteOnTime has passed. Due tasks are taken out of the list and run one after another. They
 * are put back with a new time only when their result asks for a retry or a repeat after success.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MoDel.Tasks
{
    public class TaskManager
    {
        #region Variables and Properties
		private readonly List<ITaskBase> _tasks = new List<ITaskBase>();

        private static TaskManager _instance;

		public long SLEEP_TIME = 1000;
		public long DEFAULT_DELAY = 300000;
		public int MAX_RETRY_COUNT = 10;

		private bool isRunning = false;
        #endregion

        #region Constructors
		private TaskManager()
		{
		}
		#endregion

		#region Singleton
		private static readonly object _lock = new object();

		public static TaskManager Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (_lock)
					{
						if (_instance == null)
						{
							_instance = new TaskManager();
						}
					}
				}

				return _instance;
			}
		}
        #endregion

        #region Public
		/// <summary>
		/// With addOne, every queued task whose runtime type is T or derives from T is removed
		/// first, so only the new one of that kind remains. For example, two queued T tasks plus a
		/// new one added with addOne leaves just the new one.
		/// </summary>
		public void Add<T>(T task, bool addOne = false) where T : ITaskBase
		{
			lock (_tasks)
			{
				// if there's already a taks queued, remove the old one
				if (addOne)
				{
					for (int i = _tasks.Count - 1; i >= 0; i--)
					{
						ITaskBase queuedTask = _tasks[i];
						if (queuedTask is T)
						{
							_tasks.RemoveAt(i);
						}
					}
				}
				_tasks.Add(task);
			}
		}

		/// <summary>
		/// Works like the other Add, but the caller's predicate picks which queued tasks, of any
		/// type, to remove; a null predicate only appends.
		/// </summary>
		public void Add<T>(T task, Func<ITaskBase, bool> shouldRemoveExistingTask) where T : ITaskBase
		{
			lock (_tasks)
			{
				// if there's already a taks queued, remove the old one
				if (shouldRemoveExistingTask != null)
				{
					for (int i = _tasks.Count - 1; i >= 0; i--)
					{
						ITaskBase queuedTask = _tasks[i];
                        if (shouldRemoveExistingTask(queuedTask))
						{
							_tasks.RemoveAt(i);
						}
					}
				}
				_tasks.Add(task);
			}
		}

		public static void StartBackgroundService()
		{
			var StartBackgroundTask = new StartBackgroundTask();
			MessagingCenter.Send(StartBackgroundTask, "StartBackgroundTask");
		}

        public static void StopBackgroundService()
        {
			var StopBackgroundTask = new StopBackgroundTask();
			MessagingCenter.Send(StopBackgroundTask, "StopBackgroundTask");
        }

        public async Task ExecuteTasks()
        {
            // A second call returns at once while a loop is already active.
            if (isRunning)
                return;
            isRunning = true;
            try
            {
                List<ITaskBase> tasksToExecute = new List<ITaskBase>();
                while (true)
                {
                    var currentTime = DateTime.Now;
                    lock (_tasks)
                    {
                        // Due tasks are moved out of the shared list under the lock, then run
                        // outside it so Add can still be called meanwhile. Because the scan runs
                        // backwards, due tasks run in reverse queue order.
                        for (int i = _tasks.Count-1; i >= 0; i--)
                        {
                            var task = _tasks[i];
                            if (task.ExecuteOnTime <= currentTime)
                            {
                                tasksToExecute.Add(task);
                                _tasks.RemoveAt(i);
                            }
                        }
                    }

                    if (tasksToExecute.Count <= 0)
                    {
                        // Nothing is due, so poll again after 100 ms.
                        await Task.Delay(100);
                        continue;
                    }

                    List<ITaskBase> tasksToRetry = new List<ITaskBase>();
                    foreach (var t in tasksToExecute)
                    {

                        try
                        {
						    var taskInfo = await t.Exec().ConfigureAwait(false);

                            // A task goes back into the list on Retry, or on Success when it asks
                            // for re-runs. For example, a Retry with zero delay is scheduled 30
                            // seconds from now via TaskResult's default.
                            if (taskInfo.Status == TaskResultStatus.Retry ||
                                (taskInfo.Status == TaskResultStatus.Success && taskInfo.Task.ReEnqueueOnSuccess))
                            {
                                t.ExecuteOnTime = DateTime.Now.Add(taskInfo.ReEnqueueDelay);
                                tasksToRetry.Add(t);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A task whose Exec throws was already removed and is not re-added.
                            System.Diagnostics.Debug.WriteLine(ex);
                        }
                    }
                    tasksToExecute.Clear();

                    if (tasksToRetry.Count > 0)
                    {
                        lock (_tasks)
                        {
                            _tasks.AddRange(tasksToRetry);
                        }
                    }
                }
            }
            catch (Exception)
            {
                isRunning = false;
                throw;
            }
        }
        #endregion
    }

    public class TaskResult
    {
		private readonly TimeSpan _reEnqueueDelay;

		public static readonly TimeSpan DEFAULT_REENQUEUE_DELAY = TimeSpan.FromSeconds(30);

		public TaskResult(ITaskBase task, TaskResultStatus status, string message, TimeSpan reEnqueueDelay)
		{
			Task = task;
			Status = status;
			Message = message;
			_reEnqueueDelay = reEnqueueDelay;
		}

		public ITaskBase Task { get; }
		public TaskResultStatus Status { get; }
		public string Message { get; }
		/// <summary>
		/// A zero or negative delay is replaced by DEFAULT_REENQUEUE_DELAY: 5 s stays 5 s, while 0
		/// becomes 30 s.
		/// </summary>
		public TimeSpan ReEnqueueDelay => _reEnqueueDelay <= TimeSpan.Zero ? DEFAULT_REENQUEUE_DELAY : _reEnqueueDelay;
	}
}
