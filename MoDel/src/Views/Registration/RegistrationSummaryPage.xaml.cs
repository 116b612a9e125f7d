/*
 * Registration summary page that gives each new instance its own fresh view model and then loads
 * its compiled XAML.
 */
using MoDel.ViewModels.Registration;

using Forms9Patch;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.Localization;

namespace MoDel.Views.Registration
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RegistrationSummaryPage : ContentPageBase
	{
		public RegistrationSummaryPage()
		{
			// The view model reaches the base class before InitializeComponent builds the XAML
			// elements.
			InitViewModel(new RegistrationSummaryViewModel());
			InitializeComponent();
		}
	}
}
