/*
 * Schedulable unit of work: ExecuteOnTime holds when Exec should run, and the ReEnqueue flags with
 * ReEnqueueDelay cover queueing it again after an error or success. TaskResultStatus adds Retry
 * beside Success and Failure.
 */
using System;
using System.Threading.Tasks;

namespace MoDel.Tasks
{
    public enum TaskResultStatus
    {
        Success = 0,
        Failure = 1,
        Retry = 2
    }

    public interface ITaskBase
    {
        string Description { get; }
        DateTime ExecuteOnTime { get; set; }
        bool ReEnqueueOnError { get; }
        bool ReEnqueueOnSuccess { get; }
        TimeSpan ReEnqueueDelay { get; }

        event EventHandler BeforeExecute;
        event EventHandler AfterExecute;

        Task<TaskResult> Exec();
    }
}
