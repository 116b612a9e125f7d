/*
 * Wraps a page's content in a two-row grid with a footer below it. The element's XAML content
 * lands in Body, and BodyChanged moves it into a holder in the star-sized row. The footer, in the
 * auto-sized row, stacks the busy indicator over the action button. Every child binds to the
 * container's own properties with the container as source, so later changes to the title, command,
 * flags or margins reach them without further code.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// The frame of the registration and restore pages: the page's own content fills the top, and
    /// a footer below it holds the action button (ActionTitle, running ActionButtonCommand while
    /// IsActionEnabled) and a busy indicator shown while IsLoading. ShowFooter hides the whole
    /// footer. ContainerMargin spaces the whole frame from the page edges, ContentMargin the
    /// content inside it.
    /// </summary>
    [ContentProperty(nameof(Body))]
    public class RegistrationContainer : ContentView
    {
        /// <summary>
        /// Setting Body replaces the holder's content through BodyChanged; the body is never added
        /// to the grid directly.
        /// </summary>
        public static readonly BindableProperty BodyProperty = BindableProperty.Create(nameof(Body), typeof(View), typeof(RegistrationContainer), null, propertyChanged: BodyChanged);
        public static readonly BindableProperty ActionTitleProperty = BindableProperty.Create(nameof(ActionTitle), typeof(string), typeof(RegistrationContainer), null);
        public static readonly BindableProperty ActionButtonCommandProperty = BindableProperty.Create(nameof(ActionButtonCommand), typeof(ICommand), typeof(RegistrationContainer), null);
        /// <summary>
        /// Defaults to true, so the button stays enabled until a page turns it off.
        /// </summary>
        public static readonly BindableProperty IsActionEnabledProperty = BindableProperty.Create(nameof(IsActionEnabled), typeof(bool), typeof(RegistrationContainer), true);
        public static readonly BindableProperty IsLoadingProperty = BindableProperty.Create(nameof(IsLoading), typeof(bool), typeof(RegistrationContainer), false);
        /// <summary>
        /// Defaults to true; false hides the indicator and the button together, through the
        /// footer's visibility binding.
        /// </summary>
        public static readonly BindableProperty ShowFooterProperty = BindableProperty.Create(nameof(ShowFooter), typeof(bool), typeof(RegistrationContainer), true);
        public static readonly BindableProperty ContainerMarginProperty = BindableProperty.Create(nameof(ContainerMargin), typeof(Thickness), typeof(RegistrationContainer), default(Thickness));
        public static readonly BindableProperty ContentMarginProperty = BindableProperty.Create(nameof(ContentMargin), typeof(Thickness), typeof(RegistrationContainer), default(Thickness));

        /// <summary>
        /// Stays in row 0 for the container's lifetime, so Body can change without rebuilding the
        /// grid.
        /// </summary>
        readonly ContentView _bodyHolder;

        public RegistrationContainer()
        {
            _bodyHolder = new ContentView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The holder's margin follows ContentMargin rather than the body's own margin, so a
            // body keeps any margin it sets itself.
            _bodyHolder.SetBinding(MarginProperty, new Binding(nameof(ContentMargin), source: this));

            var busyIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(nameof(IsLoading), source: this));
            // One flag drives both spinning and visibility, so the indicator takes space only
            // while loading.
            busyIndicator.SetBinding(IsVisibleProperty, new Binding(nameof(IsLoading), source: this));

            var actionButton = new ButtonEx
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // A dynamic resource, so the style is looked up by key and follows if that resource is
            // replaced.
            actionButton.SetDynamicResource(StyleProperty, "ConfirmationButtonStyle");
            actionButton.SetBinding(Button.TextProperty, new Binding(nameof(ActionTitle), source: this));
            actionButton.SetBinding(Button.CommandProperty, new Binding(nameof(ActionButtonCommand), source: this));
            // The Button also disables itself when its bound command's CanExecute returns false.
            actionButton.SetBinding(IsEnabledProperty, new Binding(nameof(IsActionEnabled), source: this));

            var footer = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(16, 8, 16, 16),
                Children = { busyIndicator, actionButton }
            };
            footer.SetBinding(IsVisibleProperty, new Binding(nameof(ShowFooter), source: this));

            var layout = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            // The outer margin sits on the grid, so it moves the body and the footer together.
            layout.SetBinding(MarginProperty, new Binding(nameof(ContainerMargin), source: this));
            // Row 0 is star-sized and takes the height the footer leaves; row 1 sizes to the
            // footer.
            layout.Children.Add(_bodyHolder, 0, 0);
            layout.Children.Add(footer, 0, 1);

            Content = layout;
        }

        /// <summary>
        /// The page's own content, shown above the footer.
        /// </summary>
        public View Body
        {
            get { return (View)GetValue(BodyProperty); }
            set { SetValue(BodyProperty, value); }
        }

        public string ActionTitle
        {
            get { return (string)GetValue(ActionTitleProperty); }
            set { SetValue(ActionTitleProperty, value); }
        }

        public ICommand ActionButtonCommand
        {
            get { return (ICommand)GetValue(ActionButtonCommandProperty); }
            set { SetValue(ActionButtonCommandProperty, value); }
        }

        public bool IsActionEnabled
        {
            get { return (bool)GetValue(IsActionEnabledProperty); }
            set { SetValue(IsActionEnabledProperty, value); }
        }

        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }

        public bool ShowFooter
        {
            get { return (bool)GetValue(ShowFooterProperty); }
            set { SetValue(ShowFooterProperty, value); }
        }

        public Thickness ContainerMargin
        {
            get { return (Thickness)GetValue(ContainerMarginProperty); }
            set { SetValue(ContainerMarginProperty, value); }
        }

        public Thickness ContentMargin
        {
            get { return (Thickness)GetValue(ContentMarginProperty); }
            set { SetValue(ContentMarginProperty, value); }
        }

        /// <summary>
        /// A null body empties the holder; any earlier body is simply replaced.
        /// </summary>
        static void BodyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((RegistrationContainer)bindable)._bodyHolder.Content = (View)newValue;
        }
    }
}
