using System.Collections;
using System.Windows.Input;
using MoDel.Helpers;
using MoDel.Resx;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
    /// <summary>
    /// Picks the server location. Confirm sends the chosen item as a "LocationSelected" message;
    /// the listener applies it and removes the popup.
    /// </summary>
    public class EvironmentPickerViewModel : ViewModelBase
    {
        IList _itemsSource;
        object _selectedItem;

        public EvironmentPickerViewModel(IList itemsSource)
        {
            Title = TextResources.location_selection;
            ItemsSource = itemsSource;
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

        public bool IsConfirmEnabled => SelectedItem != null;

        public ICommand ConfirmCommand => new Command(() =>
        {
            MessagingCenterHelper.Send<EvironmentPickerViewModel, object>(this, "LocationSelected", SelectedItem);
        }, CanExecuteCommand);
    }
}
