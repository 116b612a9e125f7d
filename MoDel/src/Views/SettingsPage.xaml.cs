using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MoDel.Views;
using MoDel.Localization;

using MoDel.ViewModels;




using MoDel;

using P42.Utils;


namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPageBase
    {
        SettingsView settingsView;

        public SettingsPage()
        {
            // A view model must exist before the panel is built and bound.
            InitViewModel(new DummyViewModel());
            // The binding has no explicit source, so it resolves against the view model's
            // SafeAreaBottom, keeping the panel above the bottom safe area.
            settingsView = new SettingsView(this);
            settingsView.SetBinding(View.MarginProperty, nameof(ViewModelBase.SafeAreaBottom));
            // The XAML's resources are merged before the panel becomes the content: a dictionary
            // loaded from its Source and merged over content with resources of its own fails.
            InitializeComponent();
            Content = settingsView;
        }

        class DummyViewModel : ViewModelBase
        {
            public DummyViewModel()
            {
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            settingsView.OnAppearing();

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            settingsView.OnDisappearing();
        }
    }
}
