/*
 * Page code-behind that hands a new RegistrationEnterNameViewModel to the base class, then builds
 * its compiled XAML layout.
 */
using MoDel.ViewModels.Registration;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Registration
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RegistrationEnterNamePage : ContentPageBase
	{
		public RegistrationEnterNamePage()
        {
			InitViewModel(new RegistrationEnterNameViewModel());
			InitializeComponent();
        }
	}
}
