using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using MoDel.Helpers;
using MoDel.Models;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
    /// <summary>
    /// Picks one entry from a list that may be a tree of ListMenuItems: a node with children opens
    /// its level, and Back returns to the level above. The answer goes out as a
    /// "DropdownPickerClosed" message, true on confirm and false on cancel. Cancel always closes
    /// the popup; confirm closes it only when the caller does not close it itself.
    /// </summary>
    public class DropdownPickerViewModel : ViewModelBase
    {
        public const string DropdownPickerClosed = "DropdownPickerClosed";

        readonly IList _rootItemsSource;
        readonly bool _closeManually;

        IList _itemsSource;
        object _selectedItem;
        ListMenuItem _parent;

        public DropdownPickerViewModel(IList itemsSource, object selectedItem, bool closeManually)
        {
            _rootItemsSource = itemsSource;
            _closeManually = closeManually;
            ItemsSource = itemsSource;
            SelectedItem = selectedItem;
        }

        public IList ItemsSource
        {
            get => _itemsSource;
            set => SetProperty(ref _itemsSource, value);
        }

        public object SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value, () => OnPropertyChanged(nameof(IsConfirmEnabled)));
        }

        /// <summary>
        /// The node whose children are shown; null on the top level.
        /// </summary>
        public ListMenuItem Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value, () => OnPropertyChanged(nameof(HasParent)));
        }

        public bool HasParent => Parent != null;

        /// <summary>
        /// A list of ListMenuItems gives the tapped item itself as the choice; any other list gives
        /// the item's Tag.
        /// </summary>
        public bool IsTypedItemsSource => _rootItemsSource is IEnumerable<ListMenuItem>;

        public bool IsConfirmEnabled => SelectedItem != null;

        public ICommand BackNavigationCommand => new Command(() =>
        {
            if (Parent == null)
                return;

            var grandParent = Parent.Parent;
            SelectedItem = null;
            ItemsSource = grandParent != null ? (IList)grandParent.Children : _rootItemsSource;
            Parent = grandParent;
        });

        public ICommand ConfirmCommand => new Command(AsyncCommand(async () =>
        {
            MessagingCenterHelper.Send(this, DropdownPickerClosed, true);
            if (!_closeManually)
                await CloseView();
        }), CanExecuteCommand);

        public ICommand CancelCommand => new Command(AsyncCommand(async () =>
        {
            MessagingCenterHelper.Send(this, DropdownPickerClosed, false);
            await CloseView();
        }), CanExecuteCommand);
    }
}
