/*
 * Registration page for entering a username, giving each instance a new view model before building
 * its XAML layout.
 */
using MoDel.ViewModels.Registration;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Registration
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RegistrationEnterUsernamePage : ContentPageBase
	{
		public RegistrationEnterUsernamePage()
		{
			// The view model is handed over before InitializeComponent runs.
			InitViewModel(new RegistrationEnterUsernameViewModel());
			InitializeComponent();
		}
	}
}
