/*
 * Chooses between two note rows. The constructor builds both DataTemplates once, and
 * OnSelectTemplate tests each item and returns one of them. Both templates call CreateNoteCell
 * with a flag, so every row comes from the same code and differs only in side, background colour
 * and an extra origin line.
 */
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;

namespace MoDel.UI.Controls.NotesList
{
    /// <summary>
    /// Picks the row for a note: the note being edited (its FormName is null) is shown on the
    /// right, earlier notes on the left with the form and section they were written in. Both show
    /// the text, then the author and time.
    /// </summary>
    public class NotesTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Made once per selector and returned for every item, so the list only ever sees these two
        /// template instances.
        /// </summary>
        readonly DataTemplate _currentNoteTemplate;
        readonly DataTemplate _historyNoteTemplate;

        public NotesTemplateSelector()
        {
            _currentNoteTemplate = new DataTemplate(() => CreateNoteCell(true));
            _historyNoteTemplate = new DataTemplate(() => CreateNoteCell(false));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Any item that is not a NoteFieldValue2, or one that has a FormName, gets the history
            // row.
            return item is NoteFieldValue2 note && note.FormName == null ? _currentNoteTemplate : _historyNoteTemplate;
        }

        static ViewCell CreateNoteCell(bool isCurrentNote)
        {
            var text = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                LineBreakMode = LineBreakMode.WordWrap
            };
            text.SetBinding(Label.TextProperty, nameof(NoteFieldValue2.Value));

            var author = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.Gray
            };
            author.SetBinding(Label.TextProperty, nameof(NoteFieldValue2.UserName));

            var captureDate = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.Gray
            };
            // Binds through CaptureDate to its DateTime and formats it with the short date and
            // time pattern of the current culture.
            captureDate.SetBinding(Label.TextProperty, new Binding("CaptureDate.DateTime", stringFormat: "{0:g}"));

            var details = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { author, captureDate }
            };

            // Current notes sit at the right with a 40-unit gap on their left; history notes
            // mirror this with the gap on the right.
            var bubble = new StackLayout
            {
                Spacing = 2,
                Padding = new Thickness(10, 6),
                Margin = isCurrentNote ? new Thickness(40, 3, 0, 3) : new Thickness(0, 3, 40, 3),
                HorizontalOptions = isCurrentNote ? LayoutOptions.End : LayoutOptions.Start,
                BackgroundColor = isCurrentNote ? Color.FromHex("#E3F2FD") : Color.FromHex("#F0F0F0"),
                Children = { text, details }
            };

            if (!isCurrentNote)
            {
                var origin = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Color.Gray
                };
                // Joins FormName and SectionName with a slash, so form A and section B show as "A
                // / B".
                origin.SetBinding(Label.TextProperty, new MultiBinding
                {
                    Bindings =
                    {
                        new Binding(nameof(NoteFieldValue2.FormName)),
                        new Binding(nameof(NoteFieldValue2.SectionName))
                    },
                    StringFormat = "{0} / {1}"
                });
                // Inserted at index 0 so the origin line sits above the text and the author line.
                bubble.Children.Insert(0, origin);
            }

            return new ViewCell { View = bubble };
        }
    }
}
