using System;

namespace MoDel.Extensions
{
    /// <summary>
    /// Progress of a document's picture upload: the picture now being sent and how many there are.
    /// </summary>
    public class UploadingPicturesEventArgs : EventArgs
    {
        public long DocumentId { get; set; }

        public int CurrentPictureNumber { get; set; }

        public int TotalPicturesNumber { get; set; }
    }
}
