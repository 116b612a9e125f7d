/*
 * Constructs the page and loads its XAML layout, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.RestoreUser
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestoreUserRecoverUsernamePage : ContentPageBase
    {
        public RestoreUserRecoverUsernamePage()
        {
            // Creates the XAML-declared controls; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
