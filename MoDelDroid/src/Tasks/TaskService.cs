/*
 * Runs the shared TaskManager work as a started Android service. The first OnStartCommand sets a
 * static flag and launches ExecuteTasks without waiting for it. Later start requests return at
 * once while the flag is set, and only OnDestroy clears it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using MoDel.Helpers;
using MoDel.Tasks;

namespace MoDel.Droid.Tasks
{
    [Service]
    public class TaskService : Service
    {
        private static bool _isRunning = false;

        public override IBinder OnBind(Intent intent)
        {
            return null; // Return null since this is a started service
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // The flag is static, so it blocks a second run even if the system builds a new
            // service instance before OnDestroy has run.
            if (!_isRunning)
            {
                _isRunning = true;

                TaskHelper.RunUnattended(async () =>
                {
                    await TaskManager.Instance.ExecuteTasks();
                });
            }

            return StartCommandResult.Sticky; // Restart the service if it gets killed
        }

        public override void OnDestroy()
        {
            _isRunning = false;

            base.OnDestroy();
        }
    }
}
