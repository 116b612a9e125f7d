/*
 * Code-behind for a XAML-compiled carousel view that attaches a notifications view model, builds
 * its XAML layout, then loads the model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationsView : CarouselContentViewBase
    {
        public NotificationsView (ContentPageBase rootPage) : base (rootPage)
        {
            InitViewModel(new MoDel.ViewModels.NotificationsViewModel());
            // Builds the XAML-declared controls after the view model is attached and before
            // LoadViewModel runs.
            InitializeComponent();
            LoadViewModel();
        }
    }
}
