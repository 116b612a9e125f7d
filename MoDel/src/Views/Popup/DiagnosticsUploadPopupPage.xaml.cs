/*
 * Builds the diagnostics upload popup page by giving the base page a new view model.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.ViewModels.Popup;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagnosticsUploadPopupPage : PopupPageBase
    {
        public DiagnosticsUploadPopupPage()
        {
            // The view model is supplied before the XAML components are built and loaded only
            // afterwards.
            InitViewModel(new DiagnosticsUploadViewModel());
            InitializeComponent();
            LoadViewModel();
        }
    }
}
