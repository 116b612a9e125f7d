/*
 * Builds the registration introduction page from compiled XAML, attaching a new
 * RegistrationIntroductionViewModel through the base class's InitViewModel before
 * InitializeComponent loads the XAML content.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MoDel.ViewModels.Registration;
using MoDel.ViewModels;

namespace MoDel.Views.Registration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationIntroductionPage : ContentPageBase
    {
        public RegistrationIntroductionPage()
        {
            InitViewModel(new RegistrationIntroductionViewModel());
            InitializeComponent();
        }
    }
}
