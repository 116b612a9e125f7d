/*
 * Metadata for one picture: id, capture date, file name, size, CRC, comment, owning damage id,
 * image key and source. Only IsReadOnly notifies.
 */
using MoDel.ViewModels;
using System;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;

namespace MoDel.Models
{
    public class PictureRecord : BindableViewModelBase
    {
        bool _isReadOnly;

        public Guid Guid { get; set; }

        public DateTimeLocal CaptureDate { get; set; }

        public string FileName { get; set; }

        public string Comment { get; set; }

        public long FileSize { get; set; }

        public uint CRC { get; set; }

        public string DamageId { get; set; }

        public string ImageKey { get; set; }

        public bool IsReadOnly
        {
            get => _isReadOnly;
            set
            {
                // IsPictureCommentEditable is computed as the negation and has no setter of its
                // own, so it must be re-announced whenever IsReadOnly changes.
                SetProperty(ref _isReadOnly, value, () => 
                {
                    OnPropertyChanged(nameof(IsPictureCommentEditable));
                });
            }
        }

        public bool IsPictureCommentEditable => !IsReadOnly;

        public ImageSource ImageSource { get; set; }
    }
}
