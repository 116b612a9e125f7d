// Stand-in for Xamarin.Essentials (MainThread), written for this machine: the served package
// throws NotImplementedInReferenceAssembly here. Work for the main thread is posted through
// Xamarin.Forms.Device, whose platform services the host provides, so the host's UI loop runs it;
// on the main thread itself it runs at once.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static bool IsMainThread => !Device.IsInvokeRequired;

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            if (IsMainThread)
                action();
            else
                Device.BeginInvokeOnMainThread(action);
        }

        public static Task InvokeOnMainThreadAsync(Action action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            return Run<object>(() =>
            {
                action();
                return Task.FromResult<object>(null);
            });
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            if (func == null)
                throw new ArgumentNullException(nameof(func));
            return Run(() => Task.FromResult(func()));
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            if (funcTask == null)
                throw new ArgumentNullException(nameof(funcTask));
            return Run<object>(async () =>
            {
                await funcTask().ConfigureAwait(false);
                return null;
            });
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            if (funcTask == null)
                throw new ArgumentNullException(nameof(funcTask));
            return Run(funcTask);
        }

        private static Task<T> Run<T>(Func<Task<T>> funcTask)
        {
            if (IsMainThread)
            {
                // On the main thread, a throwing Action or Func<T> gives a faulted task here.
                // Xamarin.Essentials runs it directly, so the exception comes out of the call
                // itself.
                try
                {
                    return funcTask();
                }
                catch (Exception e)
                {
                    return Task.FromException<T>(e);
                }
            }

            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    done.TrySetResult(await funcTask());
                }
                catch (Exception e)
                {
                    done.TrySetException(e);
                }
            });
            return done.Task;
        }
    }
}
