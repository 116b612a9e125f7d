// Stand-in for XF.Material (MaterialDialog), written for this machine: the package is not served here.
// SnackbarAsync hands the snackbar to the static SnackbarShown event (for the host to show) and
// completes as a snackbar does: false once its duration has passed or it is dismissed, true if the
// host reports that its action button was pressed first.
using System;
using System.Threading.Tasks;

namespace XF.Material.Forms.UI.Dialogs
{
    public interface IMaterialDialog
    {
        /// <summary>Shows a snackbar; the result tells whether its action button was pressed.</summary>
        Task<bool> SnackbarAsync(string message, string actionButtonText, int msDuration);
    }

    public class MaterialDialog : IMaterialDialog
    {
        public static IMaterialDialog Instance { get; } = new MaterialDialog();

        /// <summary>Raised for every snackbar shown, on the caller's thread.</summary>
        public static event EventHandler<SnackbarEventArgs> SnackbarShown;

        public async Task<bool> SnackbarAsync(string message, string actionButtonText, int msDuration)
        {
            var snackbar = new SnackbarEventArgs(message, actionButtonText, msDuration);
            SnackbarShown?.Invoke(this, snackbar);

            var finished = await Task.WhenAny(snackbar.Outcome, Task.Delay(Math.Max(0, msDuration))).ConfigureAwait(false);
            if (finished != snackbar.Outcome)
                snackbar.Dismiss();
            return await snackbar.Outcome.ConfigureAwait(false);
        }
    }

    public class SnackbarEventArgs : EventArgs
    {
        readonly TaskCompletionSource<bool> _outcome =
            new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        public SnackbarEventArgs(string message, string actionButtonText, int msDuration)
        {
            Message = message;
            ActionButtonText = actionButtonText;
            Duration = msDuration;
        }

        public string Message { get; }

        public string ActionButtonText { get; }

        /// <summary>How long the snackbar stays, in milliseconds.</summary>
        public int Duration { get; }

        /// <summary>True once the snackbar is gone (timed out, dismissed or its action pressed).</summary>
        public bool IsClosed => _outcome.Task.IsCompleted;

        internal Task<bool> Outcome => _outcome.Task;

        /// <summary>For the host: the user pressed the action button. False if already closed.</summary>
        public bool PressAction() => _outcome.TrySetResult(true);

        /// <summary>For the host: the snackbar went away without its action. False if already closed.</summary>
        public bool Dismiss() => _outcome.TrySetResult(false);
    }
}
