/*
 * Builds the user-data confirmation popup by handing a new ConfirmUserDataViewModel to the base
 * page, inflating the XAML, then asking the base to load it.
 */
using MoDel.ViewModels;
using MoDel.ViewModels.Popup;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmUserDataPopupPage : PopupPageBase
    {
        public ConfirmUserDataPopupPage()
        {
            var viewModel = new ConfirmUserDataViewModel();
            InitViewModel(viewModel);
            InitializeComponent();

            // Loading runs only after the components exist.
            LoadViewModel();
        }
    }
}
