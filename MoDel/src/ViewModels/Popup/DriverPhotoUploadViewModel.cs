/*
 * Uploads one driver photo and reports its progress in the popup. Opening the popup runs
 * LoadAsync, which calls Upload. Upload keeps an encrypted local copy of the file, sends it to the
 * server, and turns progress messages into a percentage bar. When it ends, it leaves either the
 * success flag or the error flag set. The busy flags and the success flag re-announce the two
 * enabled properties the buttons depend on, so Cancel stays disabled while work runs and Confirm
 * waits for success.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using MoDel.Data;
using MoDel.Loaders;
using MoDel.Logging;
using MoDel.Resx;
using MoDel.Security;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
    /// <summary>
    /// Uploads the driver's new profile photo as soon as the popup opens. The photo is stored
    /// encrypted with the UTF-8 bytes of the identity's SecHash, the key the profile page decrypts
    /// it with, and sent under its new Guid. Confirm (after a successful upload) and Close both
    /// send "DriverProfilePhotoUpdated" with the current identity; the listener saves the profile
    /// only when IsSuccessMessageVisible is set.
    /// </summary>
    public class DriverPhotoUploadViewModel : ViewModelBase
    {
        /// <summary>
        /// The reporter is created with this id, and the subscription in Upload listens on the same
        /// id, so the two must stay equal.
        /// </summary>
        const string progressId = "DriverPhotoUploadProgress";

        readonly string _photoPath;
        /// <summary>
        /// The same Guid names the local encrypted file and the uploaded picture.
        /// </summary>
        readonly Guid _profilePictureGuid;

        bool _isActivityIndicatorVisible;
        bool _isProgressVisible;
        bool _isErrorVisible;
        bool _isSuccessMessageVisible;
        float _progress;
        string _progressText;
        string _errorDetails;

        public DriverPhotoUploadViewModel(string photoPath, Guid profilePictureGuid)
        {
            Title = TextResources.add_photo;
            _photoPath = photoPath;
            _profilePictureGuid = profilePictureGuid;
        }

        public bool IsActivityIndicatorVisible
        {
            get => _isActivityIndicatorVisible;
            // UpdateButtons re-announces IsCancellationEnabled and IsConfirmationEnabled, because
            // both are computed from this flag.
            set => SetProperty(ref _isActivityIndicatorVisible, value, UpdateButtons);
        }

        public bool IsProgressVisible
        {
            get => _isProgressVisible;
            set => SetProperty(ref _isProgressVisible, value, UpdateButtons);
        }

        public float Progress
        {
            get => _progress;
            set => SetProperty(ref _progress, value);
        }

        public string ProgressText
        {
            get => _progressText;
            set => SetProperty(ref _progressText, value);
        }

        public bool IsErrorVisible
        {
            get => _isErrorVisible;
            set => SetProperty(ref _isErrorVisible, value);
        }

        public string ErrorDetails
        {
            get => _errorDetails;
            set => SetProperty(ref _errorDetails, value, () => OnPropertyChanged(nameof(IsErrorDetailsVisible)));
        }

        /// <summary>
        /// Computed only; the ErrorDetails setter raises its change.
        /// </summary>
        public bool IsErrorDetailsVisible => !string.IsNullOrEmpty(ErrorDetails);

        public bool IsSuccessMessageVisible
        {
            get => _isSuccessMessageVisible;
            set => SetProperty(ref _isSuccessMessageVisible, value, UpdateButtons);
        }

        /// <summary>
        /// Closing is possible whenever nothing is being uploaded.
        /// </summary>
        public bool IsCancellationEnabled => !IsActivityIndicatorVisible && !IsProgressVisible;

        public bool IsConfirmationEnabled => IsSuccessMessageVisible;

        /// <summary>
        /// Each read builds a new Command; Confirm and Cancel differ only in which enabled property
        /// the view binds them to.
        /// </summary>
        public ICommand ConfirmCommand => new Command(AsyncCommand(Close), CanExecuteCommand);

        public ICommand CancelCommand => new Command(AsyncCommand(Close), CanExecuteCommand);

        public override async Task LoadAsync()
        {
            await Upload();
        }

        async Task Upload()
        {
            // The spinner shows until the first progress report arrives and swaps it for the bar.
            IsActivityIndicatorVisible = true;
            var reporter = new ProgressReporter(progressId);
            // Subscribes before any work starts, so no report is missed. A report of 42 gives
            // Progress 0.42 and ProgressText "42%".
            MessagingCenter.Subscribe<ProgressReporter, int>(this, progressId, (pSender, progress) =>
            {
                if (IsActivityIndicatorVisible)
                {
                    IsActivityIndicatorVisible = false;
                    IsProgressVisible = true;
                }
                Progress = progress / 100f;
                ProgressText = $"{progress}%";
            });

            try
            {
                var identity = App.CurrentIdentity;
                var key = new UTF8Encoding().GetBytes(identity.SecHash);
                var storage = App.GetService<EncryptedBinaryStorage>();
                // If reading the file or saving the copy throws, the upload is never started and
                // the catch below handles it.
                await storage.SaveBytes(new FileId(_profilePictureGuid), File.ReadAllBytes(_photoPath), key, false);

                var uploader = new BitmapUploader();
                // The upload is authorised with the current identity's Guid and SecurityKey, and
                // sends its progress to the reporter.
                await uploader.UploadPicture(_profilePictureGuid, DocumentBinaryType.UserProfile, identity.Guid, identity.SecurityKey, reporter);

                // The uploader logs a failed transfer instead of throwing, so a photo that was not
                // sent in full counts as a failure.
                if (reporter.Progress < 100)
                    throw new IOException($"Profile photo {_profilePictureGuid} was not uploaded");

                // Set only after the save, the upload and the completeness check have all passed;
                // through UpdateButtons this enables Confirm.
                IsSuccessMessageVisible = true;
            }
            catch (Exception e)
            {
                // Logging is awaited before the error text is shown.
                await EventManager.LogException(e);
                ErrorDetails = TextResources.upload_of_photo_failed;
                IsErrorVisible = true;
            }
            finally
            {
                // Runs on success and on failure alike. Unsubscribing stops a late report from
                // bringing the bar back, and clearing both busy flags re-enables Cancel.
                MessagingCenter.Unsubscribe<ProgressReporter, int>(this, progressId);
                IsActivityIndicatorVisible = false;
                IsProgressVisible = false;
            }
        }

        async Task Close()
        {
            // Sent before the view closes, with the identity rather than the upload result.
            MessagingCenter.Send(this, "DriverProfilePhotoUpdated", App.CurrentIdentity);
            await CloseView();
        }

        void UpdateButtons()
        {
            OnPropertyChanged(nameof(IsCancellationEnabled));
            OnPropertyChanged(nameof(IsConfirmationEnabled));
        }
    }
}
