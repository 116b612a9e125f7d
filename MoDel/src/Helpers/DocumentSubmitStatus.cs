using MoDel.DataLayer.Entities;

namespace MoDel.Helpers
{
    /// <summary>
    /// The submit states the vehicle helpers test a document against, as SubmitDocumentStatus
    /// values.
    /// </summary>
    public static class DocumentSubmitStatus
    {
        /// <summary>
        /// The driver has filled the document in; from here on it counts as filed.
        /// </summary>
        public const SubmitDocumentStatus Ok = SubmitDocumentStatus.Filled;

        /// <summary>
        /// The server has the document and all it needs; the last state of a submission.
        /// </summary>
        public const SubmitDocumentStatus Delivered = SubmitDocumentStatus.Completed;
    }
}
