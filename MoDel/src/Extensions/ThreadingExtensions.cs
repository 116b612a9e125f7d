/*
 * Wraps a WaitHandle in a Task: a one-shot thread-pool wait completes the task when signalled, and
 * the registration is then released.
 */
using System.Threading;
using System.Threading.Tasks;

namespace MoDel.Extensions
{
    public static class ThreadingExtensions
    {
        /// <summary>
        /// Completes when the event is signalled, without holding a thread while waiting.
        /// </summary>
        public static Task WaitOneAsync(this WaitHandle waitHandle)
        {
            // Continuations run asynchronously, so code awaiting the task does not run inline on
            // the wait callback's thread.
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            RegisteredWaitHandle registration = null;
            registration = ThreadPool.RegisterWaitForSingleObject(waitHandle, (state, timedOut) =>
            {
                completion.TrySetResult(true);
            }, null, Timeout.Infinite, true);
            // Unregisters once the task completes; registration is already assigned by then.
            completion.Task.ContinueWith(_ => registration.Unregister(null), TaskScheduler.Default);
            return completion.Task;
        }
    }
}
