/*
 * A popup page for editing a line of text, built around a view model made from the constructor's
 * arguments; the view model is handed to the base page, the XAML is built, and then the base page
 * loads the view model.
 */
using MoDel.UI.Controls;
using MoDel.UI.Effects;
using MoDel.ViewModels.Popup;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditTextPopupPage : PopupPageBase
    {
        /// <summary>
        /// Set only in the constructor, so it holds the same view model for the page's whole life.
        /// </summary>
        public EditTextViewModel EditTextViewModel { get; private set; }

        public EditTextPopupPage(string title, string message, string editFieldText, string hint, string errorMessage, bool isSelfClosing = false)
        {
            EditTextViewModel = new EditTextViewModel(title, message, editFieldText, hint, errorMessage, isSelfClosing);
            // This runs before InitializeComponent, so the base page has the view model before any
            // XAML is built.
            InitViewModel(EditTextViewModel);

            InitializeComponent();

            LoadViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
