/*
 * Popup page that passes a photo path and picture Guid to an upload view model, then builds its
 * XAML and loads that model.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MoDel.Views.Popup
{
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverProfilePhotoUploadPopupPage : PopupPageBase
    {
        public DriverProfilePhotoUploadPopupPage(string photoPath, Guid profilePictureGuid) : base()
		{
            InitViewModel(new MoDel.ViewModels.Popup.DriverPhotoUploadViewModel(photoPath, profilePictureGuid));
			InitializeComponent ();
			LoadViewModel();
		}
    }
}
