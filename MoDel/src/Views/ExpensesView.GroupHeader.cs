using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FlowListView = DLToolkit.Forms.Controls.FlowListView;

namespace MoDel.Views
{
    public partial class ExpensesView : CarouselContentViewBase
    {
#if CAROUSEL_VIEW_WITHOUT_ROOT_PAGE // a carousel view is made with its root page (ExpensesView.xaml.cs)
        public ExpensesView()
        {
            InitializeComponent();
        }
#endif

        private DataTemplate CreateGroupHeaderTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();

                var label = new Label
                {
                    Margin = new Thickness(15, 10, 0, 0),
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = (Color)FindStaticResource("LightTextColor"),
                    VerticalOptions = LayoutOptions.Start
                };
                // Binds to "Key", so each group item is expected to expose its name through a Key
                // property.
                label.SetBinding(Label.TextProperty, "Key");

                grid.Children.Add(label);
                return grid;
            });
        }

        /// <summary>
        /// Looks in this view's own resources first, then falls back to the application-wide
        /// dictionary. The fallback uses the indexer, so a key found in neither place throws rather
        /// than returning null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            return Application.Current.Resources[key];
        }
    }
}
