/*
 * Builds a Xamarin.Forms page that gets a fresh RegistrationEnterEmailViewModel and then its
 * compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MoDel.ApiClient;
using MoDel.ViewModels.Registration;
using Microsoft.Extensions.Logging;
using MoDel.UI.Controls;
using Microsoft.Extensions.DependencyInjection;

namespace MoDel.Views.Registration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationEnterEmailPage : ContentPageBase
    {
        public RegistrationEnterEmailPage()
        {
            // The view model is attached before InitializeComponent, so it already exists when the
            // XAML elements are created.
            InitViewModel(new RegistrationEnterEmailViewModel());
            InitializeComponent();
        }
    }
}
