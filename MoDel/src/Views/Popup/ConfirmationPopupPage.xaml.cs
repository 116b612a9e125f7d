/*
 * Shows a confirmation popup with a title and a message, optionally as HTML, backed by a view
 * model built in the constructor; the button text and visibility properties read and write that
 * view model directly.
 */
using MoDel.ViewModels.Popup;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmationPopupPage : PopupPageBase
    {
        readonly ConfirmationViewModel _vm;

        /// <summary>
        /// Keeps a fixed order: the view model is built and passed to the base class, then
        /// InitializeComponent loads the XAML, and LoadViewModel runs last.
        /// </summary>
        public ConfirmationPopupPage(string title, string message, bool isHtml = false)
        {
            _vm = new ConfirmationViewModel(title, message, isHtml);
            InitViewModel(_vm);
            InitializeComponent();
            LoadViewModel();
        }

        /// <summary>
        /// The setter writes to the view model, so callers can change labels after construction.
        /// </summary>
        public string ConfirmButtonText
        {
            get => _vm.ConfirmButtonText;
            set => _vm.ConfirmButtonText = value;
        }

        public string CancelButtonText
        {
            get => _vm.CancelButtonText;
            set => _vm.CancelButtonText = value;
        }


        public bool IsConfirmButtonVisible
        {
            get => _vm.IsConfirmButtonVisible;
            set => _vm.IsConfirmButtonVisible = value;
        }

        public bool IsCancelButtonVisible
        {
            get => _vm.IsCancelButtonVisible;
            set => _vm.IsCancelButtonVisible = value;
        }
    }
}
