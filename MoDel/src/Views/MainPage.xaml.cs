/*
 * Creates the main page's view model with a reference to the page, registers it, builds the XAML,
 * then loads the view model.
 */
using MoDel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using MoDel.UI.Effects;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPageBase
    {
        public enum TabType
        {
            Home, Notifications, Expenses, Messages, CompoundStopover, Settings
        }

        public MainPage()
        {
            MainPageViewModel vm = new MainPageViewModel(this);
            InitViewModel(vm);
            InitializeComponent();
            LoadViewModel();
        }

        protected override bool IsPageTracked()
        {
            // This page always reports false to the base page's tracking check.
            return false;
        }
    }
}
