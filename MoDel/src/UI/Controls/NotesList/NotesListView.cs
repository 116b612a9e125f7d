using System.Collections;
using System.Linq;
using System.Windows.Input;
using MoDel.Resx;
using Xamarin.Forms;

namespace MoDel.UI.Controls.NotesList
{
    /// <summary>
    /// The list of notes in the notes editor. A tapped note is passed to ItemTappedCommand; each
    /// row offers a "remove" action that passes its note to RemoveItemCommand; ScrollToLastCommand
    /// is handed out so a view model can scroll to the last note.
    /// </summary>
    public class NotesListView : ListView
    {
        public static readonly BindableProperty ItemTappedCommandProperty = BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(NotesListView), null);
        public static readonly BindableProperty RemoveItemCommandProperty = BindableProperty.Create(nameof(RemoveItemCommand), typeof(ICommand), typeof(NotesListView), null);
        public static readonly BindableProperty ScrollToLastCommandProperty = BindableProperty.Create(nameof(ScrollToLastCommand), typeof(ICommand), typeof(NotesListView), null, BindingMode.OneWayToSource);

        public NotesListView() : base(ListViewCachingStrategy.RetainElement)
        {
            ItemTapped += OnItemTapped;
            // Set before any binding, so a OneWayToSource binding hands this command to its source.
            ScrollToLastCommand = new Command(ScrollToLast);
        }

        public ICommand ItemTappedCommand
        {
            get { return (ICommand)GetValue(ItemTappedCommandProperty); }
            set { SetValue(ItemTappedCommandProperty, value); }
        }

        public ICommand RemoveItemCommand
        {
            get { return (ICommand)GetValue(RemoveItemCommandProperty); }
            set { SetValue(RemoveItemCommandProperty, value); }
        }

        public ICommand ScrollToLastCommand
        {
            get { return (ICommand)GetValue(ScrollToLastCommandProperty); }
            set { SetValue(ScrollToLastCommandProperty, value); }
        }

        protected override void SetupContent(Cell content, int index)
        {
            base.SetupContent(content, index);

            var removeItem = new MenuItem
            {
                Text = TextResources.remove,
                IsDestructive = true
            };
            removeItem.SetBinding(MenuItem.CommandProperty, new Binding(nameof(RemoveItemCommand), source: this));
            removeItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
            content.ContextActions.Add(removeItem);
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (ItemTappedCommand?.CanExecute(e.Item) == true)
                ItemTappedCommand.Execute(e.Item);
        }

        void ScrollToLast()
        {
            var last = (ItemsSource as IEnumerable)?.Cast<object>().LastOrDefault();
            if (last != null)
                ScrollTo(last, ScrollToPosition.End, false);
        }
    }
}
