/*
 * Hosts a view backed by MessagesViewModel and, while shown, makes the Android window resize for
 * the soft keyboard, switching back to panning when hidden.
 */
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagesView : CarouselContentViewBase
    {
        public MessagesView(ContentPageBase rootPage) : base(rootPage)
        {
            // The view model is attached before the XAML is built and loaded only afterwards.
            InitViewModel(new ViewModels.MessagesViewModel());
            InitializeComponent();
            LoadViewModel();

        }
        public override void OnAppearing()
        {
            base.OnAppearing();

            // This Android setting is application-wide, so Resize shrinks the window above the
            // keyboard for every page until reset.
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>(),
                        Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);

        }
        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Restores Pan so other pages are not left resizing when the keyboard opens.
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>(),
                        Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Pan);

        }
    }
}
