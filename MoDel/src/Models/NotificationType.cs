/*
 * Notification kinds with fixed values 0 to 2: job, message and job removal.
 */
namespace MoDel.Models
{
    public enum NotificationType
    {
        Job = 0,
        Message = 1,
        RemoveJob = 2
    }
}
