/*
 * Popup page that lists the given items and stores each tapped item as the view model's selected
 * item, while ignoring the hardware back button.
 */
using System.Collections;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.ViewModels.Popup;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnvironmentPickerPopupPage : PopupPageBase
    {
        readonly EvironmentPickerViewModel _vm;

        public EnvironmentPickerPopupPage(IList itemsSource)
        {
            _vm = new EvironmentPickerViewModel(itemsSource);
            // The view model is handed to the base page before the XAML loads, and loaded only
            // afterwards.
            InitViewModel(_vm);
            
            InitializeComponent();

            LoadViewModel();
        }

        void ListView_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var item = e.Item;
            var _vm = (EvironmentPickerViewModel)_viewModel;
            _vm.SelectedItem = item;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so it does not close the popup.
            return true;
        }
    }
}
