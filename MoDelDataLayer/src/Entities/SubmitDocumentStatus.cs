/*
 * Document submission states, compared by number, with a Display name on most members that gives
 * the locale key to show. Values 0 to 10 and 20 are the base states. The names after them are
 * aliases of those numbers, so comparing with an alias also matches the base state, and 11 to 14
 * are further states. Example: a document at 2 equals Filled, IsSubmitted, TryingToSubmit, Success
 * and Submitted.
 */
using System.ComponentModel.DataAnnotations;

namespace MoDel.DataLayer.Entities
{
    public enum SubmitDocumentStatus
    {
        /// <summary>
        /// New is 0, so it is also the default value of any uninitialised variable of this enum.
        /// </summary>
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
        /// ClosedLocally and its alias MarkAsDeleted carry no Display name, so 20 has no locale key
        /// to look up.
        /// </summary>
        ClosedLocally = 20,

        // The names the forms, tasks and views use for these states; ToString may give either name,
        // so each carries the locale key of the state it names.
        [Display(Name = "document_status_new")]
        NotSubmitted = New,
        [Display(Name = "document_status_editing")]
        InProgress = Editing,
        [Display(Name = "document_status_completed")]
        IsSubmitted = Filled,
        [Display(Name = "document_status_completed")]
        TryingToSubmit = Filled,
        [Display(Name = "document_status_completed")]
        Success = Filled,
        [Display(Name = "document_status_completed")]
        Submitted = Filled,
        /// <summary>
        /// Example: Stopped and PreSubmitting are both 3, the value of Sending.
        /// </summary>
        [Display(Name = "document_status_sending")]
        Stopped = Sending,
        [Display(Name = "document_status_sending")]
        PreSubmitting = Sending,
        [Display(Name = "document_status_sending_pictures")]
        BeingSent = SendingPictures,
        [Display(Name = "document_status_sending_pictures")]
        PreSubmitted = SendingPictures,
        [Display(Name = "document_status_error_resending")]
        Interrupted = ResendingAfterError,
        [Display(Name = "document_status_get_confirmation")]
        Received = GetConfirmation,
        [Display(Name = "document_status_get_confirmation")]
        Uploaded = GetConfirmation,
        [Display(Name = "document_status_confirmed")]
        Submitting = Confirmed,
        [Display(Name = "document_status_sent")]
        UploadingPictures = Sent,
        [Display(Name = "v4_document_status_failed")]
        Error = Failed,
        MarkAsDeleted = ClosedLocally,

        /// <summary>
        /// Values 11 to 13 fill part of the gap between Failed and ClosedLocally and have no
        /// Display name.
        /// </summary>
        FailedAndShouldBeIgnored = 11,
        Canceled = 12,
        CollectionFormCreated = 13,

        /// <summary>
        /// The server has confirmed the document and all it needs; apart from Sent, which the send
        /// task uses while pictures are still to go.
        /// </summary>
        [Display(Name = "document_status_sent")]
        Completed = 14
    }
}
