/*
 * Defines two event-argument types: one carries a document's id, its new submit status and an
 * optional failure time, and the other carries no data.
 */
using System;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;

namespace MoDel.Data
{
    public class DocumentStatusChangedEventArgs
    {
        public long DocumentId { get; set; }
        public SubmitDocumentStatus NewStatus { get; set; }
        public DateTime? FailedAt { get; set; }
    }

    public class DiagnosticsUploadedEventArgs
    { }
}
