/*
 * Per-item data for a repeated group of controls: title, comment, damage photo id and image
 * source, tied to an EditingContext. The context is fixed at construction and not exposed. The
 * three constructors cover context only, full values, or copying another instance.
 */
using MoDel.DataForms;
using System;
using Xamarin.Forms;

namespace MoDel.Models
{
    public class RepeaterControlsContext
    {
        private readonly EditingContext _editingContext;

        public RepeaterControlsContext(EditingContext editingContext)
        {
            _editingContext = editingContext;
        }

        public RepeaterControlsContext(EditingContext editingContext, string title, string comment, Guid damagePhotoGuid)
        {
            _editingContext = editingContext;
            Title = title;
            Comment = comment;
            DamagePhotoGuid = damagePhotoGuid;
        }

        /// <summary>
        /// Copies the context reference and the three values but not ImageSource, so the copy
        /// starts with a null image.
        /// </summary>
        public RepeaterControlsContext(RepeaterControlsContext repeaterContext)
        {
            _editingContext = repeaterContext._editingContext;
            Title = repeaterContext.Title;
            Comment = repeaterContext.Comment;
            DamagePhotoGuid = repeaterContext.DamagePhotoGuid;
        }

        public string Title { get; set; }

        public string Comment { get; set; }

        public Guid DamagePhotoGuid { get; set; }

        public ImageSource ImageSource { get; set; }
    }
}
