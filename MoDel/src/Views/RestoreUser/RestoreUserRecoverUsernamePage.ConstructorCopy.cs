/*
 * Supplies the page's parameterless constructor, which builds its XAML-compiled layout.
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
            // Builds the XAML-declared controls, which don't exist until this runs.
            InitializeComponent();
        }
    }
}
