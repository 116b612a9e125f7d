using System.ComponentModel.DataAnnotations;

namespace MoDel.DataLayer.Entities
{
    /// <summary>
    /// Display names are locale keys; numbers are persisted, so existing ones must keep their
    /// values.
    /// </summary>
    public enum SubmitDocumentStatus
    {
        [Display(Name = "document_status_new")]
        New = 0,

        [Display(Name = "document_status_editing")]
        Editing = 1,

        [Display(Name = "document_status_completed")]
        Filled = 2,

        [Display(Name = "document_status_sending")]
        Sending = 3,

        [Display(Name = "document_status_sending_pictures")]
        SendingPictures = 4,

        [Display(Name = "document_status_error_resending")]
        ResendingAfterError = 5,

        [Display(Name = "document_status_get_confirmation")]
        GetConfirmation = 6,

        [Display(Name = "document_status_confirmed")]
        Confirmed = 7,

        [Display(Name = "document_status_sent")]
        Sent = 8,

        [Display(Name = "document_status_rejected")]
        Rejected = 9,

        [Display(Name = "v4_document_status_failed")]
        Failed = 10,

        /// <summary>
        /// No Display name is set, so no locale key exists for this status.
        /// </summary>
        ClosedLocally = 20,

        // The names the forms, tasks and views use for these states.
        NotSubmitted = New,
        InProgress = Editing,
        IsSubmitted = Filled,
        TryingToSubmit = Filled,
        Success = Filled,
        Submitted = Filled,
        Stopped = Sending,
        PreSubmitting = Sending,
        BeingSent = SendingPictures,
        PreSubmitted = SendingPictures,
        Interrupted = ResendingAfterError,
        Received = GetConfirmation,
        Uploaded = GetConfirmation,
        Submitting = Confirmed,
        UploadingPictures = Sent,
        Completed = Sent,
        Error = Failed,
        MarkAsDeleted = ClosedLocally,

        FailedAndShouldBeIgnored = 11,
        Canceled = 12,
        CollectionFormCreated = 13
    }
}
