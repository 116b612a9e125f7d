/*
 * Builds a photo-picker view model, hands it to the base page before the XAML loads, then loads
 * it, and copies each tapped list item into that view model's selection.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.ViewModels.Popup;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoPickerPopupPage : PopupPageBase
    {
        readonly PhotoPickerViewModel _vm;
        public PhotoPickerPopupPage()
        {
            _vm = new PhotoPickerViewModel();
            InitViewModel(_vm);

            InitializeComponent();

            LoadViewModel();
        }

        void ListView_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var tappedItem = e.Item;
            var vm = (PhotoPickerViewModel)_viewModel;
            // The tapped item is passed on as a plain object, without checks.
            vm.SelectedItem = tappedItem;
        }

    }
}
