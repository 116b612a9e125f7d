/*
 * Bindable view state for one document: ids, form data, and a submit status that drives several
 * derived flags. IsErrorStatus, IsFailedStatus, ArePicturesUploading and IsProgressVisible are
 * computed and have no setters, so Status raises their notifications itself. Diagnostics-button
 * visibility depends on FailedAt and on a time held by App. It is re-announced when FailedAt
 * changes or when UpdateDiagnosticsButton is called.
 */
using System;
using MoDel.ViewModels;
using MoDel.DataLayer.Entities;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Models
{
    public class DocumentDescription : BindableViewModelBaseLite
    {
        string _statusText;
        string _uploadingPicturesProgress;
        SubmitDocumentStatus _status;
        bool _isEnabled;
        DateTime? _failedAt;

        public long Id { get; set; }
        
        public Guid Guid { get; set; }

        public string Title { get; set; }

        public string StatusText
        {
            get => _statusText;
            set => SetProperty(ref _statusText, value);
        }

        public string TypeName { get; set; }

        public SubmitDocumentStatus Status
        {
            get => _status;
            // The callback runs on a change, so bound views re-read every flag computed from
            // Status.
            set => SetProperty(ref _status, value, () =>
            {
                OnPropertyChanged(nameof(IsErrorStatus));
                OnPropertyChanged(nameof(IsFailedStatus));
                OnPropertyChanged(nameof(ArePicturesUploading));
                OnPropertyChanged(nameof(IsProgressVisible));
            });
        }

        public bool IsErrorStatus =>
            Status == SubmitDocumentStatus.Interrupted ||
            Status == SubmitDocumentStatus.Failed;

        public bool IsFailedStatus =>
            Status == SubmitDocumentStatus.Failed;

        public bool ArePicturesUploading =>
            Status == SubmitDocumentStatus.UploadingPictures;

        /// <summary>
        /// Compares the enum's underlying number with 3, so this depends on the order of
        /// SubmitDocumentStatus members; reordering or inserting members changes which statuses
        /// show progress.
        /// </summary>
        public bool IsProgressVisible => (int)Status >= 3;

        public string UploadingPicturesProgress
        {
            get => _uploadingPicturesProgress;
            set => SetProperty(ref _uploadingPicturesProgress, value);
        }

        public long FormId { get; set; }

        public long VehicleId { get; set; }

        public bool IsMandatory { get; set; }

        public bool ArePropertiesEncrypted { get; set; }

        public int FormOrder { get; set; }

        public bool IsFinal { get; set; }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        public DateTime? FailedAt
        {
            get => _failedAt;
            set => SetProperty(ref _failedAt, value, () => OnPropertyChanged(nameof(IsDiagnosticsButtonVisible)));
        }

        public DateTime? SubmittedAt { get; set; }

        public bool IsDiagnosticsButtonVisible
        {
            get
            {
                // App state that this object does not observe, which is why the getter re-reads it
                // each time instead of caching it.
                var lastSent = App.GetLastDiagnosticsSent();
                // Visible when App reports no last-sent time, or when the failure is newer than
                // that time. For example, failed 10:05 with last sent 10:00 gives true; no
                // FailedAt with a last-sent time gives false.
                return !lastSent.HasValue || (FailedAt.HasValue && FailedAt.Value > lastSent.Value);
            }
        }

        /// <summary>
        /// Lets callers re-announce the button after App's last-sent time changes, since no setter
        /// here fires for that.
        /// </summary>
        public void UpdateDiagnosticsButton() => 
            OnPropertyChanged(nameof(IsDiagnosticsButtonVisible));
    }
}
