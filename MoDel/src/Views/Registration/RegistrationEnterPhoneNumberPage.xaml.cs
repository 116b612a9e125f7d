/*
 * Sets up a compiled XAML page that creates its own view model, hands it to the base page, then
 * loads its markup.
 */
namespace MoDel.Views.Registration
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationEnterPhoneNumberPage : ContentPageBase
    {
        public RegistrationEnterPhoneNumberPage()
        {
			// Runs before InitializeComponent, so the view model is in place before the XAML is
			// loaded.
			InitViewModel(new MoDel.ViewModels.Registration.RegistrationEnterPhoneNumberViewModel());
            InitializeComponent();
        }
    }
}
