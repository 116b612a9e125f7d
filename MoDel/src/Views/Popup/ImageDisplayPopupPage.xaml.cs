/*
 * Popup page that builds its view model from an optional photo id and CapturedPhoto, hands it to
 * the base page, builds the layout, then loads the view model.
 */
using System;
using MoDel.ViewModels.Popup;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageDisplayPopupPage : PopupPageBase
    {
        readonly ImageDisplayPopupViewModel _vm;

        public ImageDisplayPopupPage(Guid? photoGuid)
        {
            _vm = new ImageDisplayPopupViewModel(photoGuid, CapturedPhoto);
            InitViewModel(_vm);

            InitializeComponent();

            LoadViewModel();
        }
    }
}
