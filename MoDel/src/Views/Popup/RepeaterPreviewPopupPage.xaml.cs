/*
 * Popup page that wraps the given repeater controls context in a RepeaterPreviewViewModel, builds
 * its compiled XAML, then loads that view model only after the controls exist.
 */
using MoDel.Data;
using MoDel.Localization;
using MoDel.ViewModels.Popup;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Popup;


[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RepeaterPreviewPopupPage : PopupPageBase
{
    public RepeaterPreviewPopupPage(Models.RepeaterControlsContext repeaterControlsContext)
    {
        InitViewModel(new RepeaterPreviewViewModel(repeaterControlsContext));
        
        InitializeComponent();
        LoadViewModel();
    }
}
