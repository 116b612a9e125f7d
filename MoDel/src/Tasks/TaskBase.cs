/*
 * Runs one unit of background work in three phases: hooks on the main thread, then DoInBackground,
 * then post hooks on the main thread. Exec blocks on a queue after posting each hook phase. As a
 * result, the work starts only after the pre hooks finish, and the result is built only after the
 * post hooks finish. The outcome and the re-enqueue properties become a TaskResult that
 * TaskManager uses to decide on another run.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using MoDel;
using MoDel.Logging;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Tasks
{
	public abstract class TaskBase : ITaskBase
	{
		#region Variables and Properties
		public virtual string Description { get; }

		public virtual DateTime ExecuteOnTime { get; set; }

		public virtual bool ReEnqueueOnError => false;

		public virtual bool ReEnqueueOnSuccess => false;

        public virtual bool CancelRequested { get; private set; }

		public virtual TimeSpan ReEnqueueDelay => TimeSpan.Zero;

		public event EventHandler BeforeExecute;
		public event EventHandler AfterExecute;

		/// <summary>
		/// Each main-thread hook phase adds one token in its finally block, and WaitSync takes
		/// exactly one, so every posted phase is paired with one wait.
		/// </summary>
		private readonly BlockingCollection<object> _syncQueue = new BlockingCollection<object>();
        private readonly BlockingCollection<object> _resultQueue = new BlockingCollection<object>();
        #endregion

        #region Constructor
		protected TaskBase(string description)
		{
			Description = description;
		}
        #endregion

        #region Public
		protected abstract Task<bool> DoInBackground(params object[] args);

		public async Task<TaskResult> Exec()
		{
			// call pre methods
			OnPreExecuteImpl();

			// wait for the pre methods to complete
			WaitSync();

			// execute the task and wait; a throw counts as a failure, so ReEnqueueOnError decides
			// whether the task runs again
			bool success;
			try
			{
				// DoInBackground is called with no arguments, so args is always empty here.
				success = await DoInBackground();
			}
			catch (Exception e)
			{
				await EventManager.LogException(e, EventLevel.Warning, $"Task '{Description}' failed");
				success = false;
			}

            try
            {
                // call post methods
                OnPostExecuteImpl(success);

                // wait for the post methods to complete
                WaitSync();

                // return the task result
                return CreateTaskResult(success);
            }
            finally
            {
                _resultQueue.Add(new object());
            }
		}

		protected virtual void OnPreExecute()
		{
		}

		protected virtual void OnPostExecute(bool result)
		{
		}
        #endregion

        #region Private Implementation
		private void OnPreExecuteImpl()
		{
			App.BeginInvokeOnMainThread(async () =>
			{
				try
				{
					try
					{
						BeforeExecute?.Invoke(this, EventArgs.Empty);

						OnPreExecute();
					}
					catch (Exception e)
					{
						var threadName = Thread.CurrentThread.Name;
						var message = $"Failed executing {nameof(OnPreExecute)} for task '{Description}'; thread: {threadName}";
						await EventManager.LogException(e, EventLevel.Warning, message);
					}
				}
				finally
				{
					// Runs even when a hook throws, so Exec's WaitSync still gets its token after
					// a failed pre hook.
					_syncQueue.Add(new object());
				}
			});
		}

		private void OnPostExecuteImpl(bool result)
		{
			App.BeginInvokeOnMainThread(async () =>
			{
				try
				{
					try
					{
						AfterExecute?.Invoke(this, EventArgs.Empty);

						OnPostExecute(result);
					}
					catch (Exception e)
					{
						var threadName = Thread.CurrentThread.Name;
						var message = $"Failed executing {nameof(OnPostExecute)} for task '{Description}'; thread: {threadName}";
						await EventManager.LogException(e, EventLevel.Warning, message);
					}
				}
				finally
				{
					_syncQueue.Add(new object());
				}
			});
		}

		/// <summary>
		/// Blocks the calling thread until a hook phase signals. If Take throws, the error is
		/// logged synchronously and the wait is retried, so this method returns only after a token
		/// is consumed.
		/// </summary>
		private void WaitSync()
		{
			while (true)
			{
				try
				{
					_syncQueue.Take();
					return;
				}
				catch (Exception e)
				{
					var threadName = Thread.CurrentThread.Name;
					var message = $"Task sync interrupted; thread: {threadName}";
					EventManager.LogException(e, EventLevel.Error, message).Wait();
				}
			}
		}

		/// <summary>
		/// Success gives Success. Failure gives Retry when ReEnqueueOnError is set and Failure
		/// otherwise. The delay is passed through only when a re-run is intended; otherwise Zero is
		/// passed, which TaskResult reports as its 30-second default.
		/// </summary>
		private TaskResult CreateTaskResult(bool success)
		{
			TaskResult result;
			if (success)
			{
				var message = Description + " completed successfully";
				result = ReEnqueueOnSuccess
							 ? new TaskResult(this, TaskResultStatus.Success, message, ReEnqueueDelay)
							 : new TaskResult(this, TaskResultStatus.Success, message, TimeSpan.Zero);
			}
			else
			{
				var message = Description + " failed";
				result = ReEnqueueOnError
							 ? new TaskResult(this, TaskResultStatus.Retry, message, ReEnqueueDelay)
							 : new TaskResult(this, TaskResultStatus.Failure, message, TimeSpan.Zero);
			}
			return result;
		}
        #endregion
	}
}
