/*
 * Loading popup whose colour setter goes through SetProperty and which ignores the back button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPopupPage : PopupPageBase
    {
        public LoadingPopupPage()
        {
            InitializeComponent();
        }

        System.Drawing.Color _color = System.Drawing.Color.White;
        public System.Drawing.Color Color
        {
            get => _color;
            set => this.SetProperty(ref _color, value);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the popup is not closed by it.
            return true;
        }
    }
}
