/*
 * Builds a compiled-XAML page around whichever RequestCodeViewModelBase subtype the caller
 * supplies.
 */
using MoDel.ViewModels;
using MoDel.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestCodePage : ContentPageBase
    {
        public RequestCodePage(RequestCodeViewModelBase viewModel)
        {
            // The view model is handed over before InitializeComponent creates the XAML elements.
            InitViewModel(viewModel);
            InitializeComponent();
        }
    }
}
