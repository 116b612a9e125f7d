using MoDel.DataLayer.Entities;

namespace MoDel.Helpers
{
    /// <summary>
    /// The stages of filling a form that decide which ordered documents are open, as
    /// SubmitDocumentStatus values.
    /// </summary>
    public static class FormStatus
    {
        /// <summary>
        /// Filling has started.
        /// </summary>
        public const SubmitDocumentStatus Draft = SubmitDocumentStatus.Editing;

        /// <summary>
        /// The form is filled in.
        /// </summary>
        public const SubmitDocumentStatus Finalized = SubmitDocumentStatus.Filled;
    }
}
