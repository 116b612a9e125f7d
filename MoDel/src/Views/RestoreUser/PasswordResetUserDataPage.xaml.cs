/*
 * Code-behind for a password-reset page that gives each new instance its own
 * PasswordResetUserDataViewModel and builds its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.UI.MarkupExtensions.DP;
using MoDel.ViewModels.RestoreUser;
using Forms9Patch;
using Microsoft.Extensions.Logging;



namespace MoDel.Views.RestoreUser
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PasswordResetUserDataPage : ContentPageBase
	{
		public PasswordResetUserDataPage()
		{
			// The view model is handed to the base page before InitializeComponent builds the XAML
			// content.
			InitViewModel(new PasswordResetUserDataViewModel());
			InitializeComponent();
		}
	}
}
