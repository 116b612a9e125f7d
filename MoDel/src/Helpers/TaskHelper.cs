using System;
using System.Threading.Tasks;
using System.Threading;
using MoDel.Logging;

namespace MoDel.Helpers
{
    /// <summary>
    /// A collection of helper functions for task processing when doing asynchronous programming
    /// </summary>
    public class TaskHelper
    {

        /// <summary>
        /// A Fire and forget function ensuring that any exceptions (such as timeout) do not go unhandled
        /// </summary>
        /// <param name="func">
        ///     A function to run and ensure exceptions are handled
        /// </param>
        public static async void RunUnattended(Func<Task> func)
        {
            // async void: the caller cannot await or observe completion; the wrapper keeps
            // exceptions from escaping.
            var finalFunc = wrapWithHandler(func);
            await Task.Run(finalFunc);
        }

        /// <summary>
        /// A Fire and forget function ensuring that any exceptions (such as timeout) do not go unhandled
        /// </summary>
        /// <param name="func">
        ///     A function to run and ensure exceptions are handled
        /// </param> <param name="cancellationToken">
        /// A cancellation token to cancel the task mid processing
        /// </param> 
        public static async void RunUnattended(Func<Task> func, CancellationToken cancellationToken)
        {
            var finalFunc = wrapWithHandler(func);
            // The token only prevents the task from starting; once running, the function is not
            // cancelled by it, and a cancelled start is caught inside this async void method.
            try
            {
                await Task.Run(finalFunc, cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        

        }

        /// <summary>
        /// Every exception from the function is logged at Error level and swallowed, so callers
        /// never see failures.
        /// </summary>
        static Func<Task> wrapWithHandler(Func<Task> func)
        {
            var finalFunc = new Func<Task>(async () =>
            {
                try
                {
                    await func.Invoke();
                }
                catch (Exception e)
                {
                    await EventManager.LogException(e, www.ralrador.com.MoDel.Entities.EventLevel.Error);
                }

            });

            return finalFunc;
        }

    }
}
