using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.Localization;
using MoDel.Shared.Extensions;
using MoDel.UI.Controls;

namespace MoDel.Views
{
    public partial class HomeView : CarouselContentViewBase
    {
#if CAROUSEL_VIEW_WITHOUT_ROOT_PAGE // a carousel view is made with its root page (HomeView.xaml.cs)
        public HomeView()
        {
            InitializeComponent();
        }
#endif

        private DataTemplate CreateGroupHeaderTemplate()
        {
            // The factory runs once per header, so each header gets its own label and repeats the
            // lookup.
            return new DataTemplate(() =>
            {
                var grid = new Grid();

                var label = new Label
                {
                    Margin = new Thickness(15, 10, 0, 0),
                    FontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = (Color)FindStaticResource("LightTextColor"),
                    VerticalOptions = LayoutOptions.Start
                };
                // Each group must expose a Key property to supply the header text.
                label.SetBinding(Label.TextProperty, "Key");

                grid.Children.Add(label);
                return grid;
            });
        }

        private object FindStaticResource(string key)
        {
            // View resources take precedence over app-wide ones; a key missing from both makes the
            // app-level indexer throw.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
