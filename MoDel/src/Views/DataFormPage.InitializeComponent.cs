/*
 * Builds the page's visual tree in code rather than from XAML. It loads a style dictionary from an
 * embedded XAML file, lays a gradient behind a vertical stack of header, body and footer, and
 * binds nearly every text, image, visibility flag and command to paths on the binding context.
 * InitializeComponent has to set Resources before it calls the three Create methods, because
 * GetResource looks in the page dictionary first and only then in the application's. Translation
 * and screen-width markup extensions are evaluated once, at build time, through ProvideValue and a
 * minimal service provider.
 */
using System;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MoDel.Localization;
using MoDel.UI.Controls;
using MoDel.UI.MarkupExtensions.DP;

namespace MoDel.Views
{
    public partial class DataFormPage : ContentPageBase, IDataFormView
    {
        /// <summary>
        /// Shown only while IsExclusiveMode is true. It shares a grid cell with ScrollView, so the
        /// two overlap and their visibility bindings decide which one is seen.
        /// </summary>
        private StackLayout ExclusiveControlsContainer;
        /// <summary>
        /// Wraps only ControlsContainer. The exclusive container sits outside it and does not
        /// scroll.
        /// </summary>
        private ScrollView ScrollView;
        /// <summary>
        /// Kept in a field rather than a local, so any member of the partial class can reach the
        /// scrollable stack after the page is built.
        /// </summary>
        private StackLayout ControlsContainer;

        /// <summary>
        /// Recomputed on every access. Each call asks the platform for the Medium named size for a
        /// Label, and the header and body labels share that one size.
        /// </summary>
        private static double MediumFontSize => Device.GetNamedSize(NamedSize.Medium, typeof(Label));

        /// <summary>
        /// The page dictionary merges DefaultStyles and is assigned before any Create call, so
        /// style and color lookups in those calls can find its keys. The gradient is added to
        /// rootGrid before mainLayout; grid children in the same cell draw in the order they are
        /// added, so the gradient stays behind everything. mainLayout's margin is bound to
        /// SafeAreaStatusBarWithSoftKeys, which keeps header, body and footer clear of that inset.
        /// </summary>
        private void InitializeComponent()
        {
            var defaultStyles = new ResourceDictionary();
            defaultStyles.SetAndLoadSource(
                new Uri("Styles/DefaultStyles.xaml;assembly=MoDel", UriKind.RelativeOrAbsolute),
                "Views/Styles/DefaultStyles.xaml",
                typeof(DataFormPage).GetTypeInfo().Assembly,
                null);
            var pageResources = new ResourceDictionary();
            pageResources.MergedDictionaries.Add(defaultStyles);
            Resources = pageResources;
            EnableBackButtonOverride = true;

            var rootGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            rootGrid.Children.Add(new GradientView { Style = GetResource<Style>("EllipticGradientStyle") });

            var mainLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            mainLayout.SetBinding(View.MarginProperty, "SafeAreaStatusBarWithSoftKeys");
            mainLayout.Children.Add(CreateHeader());
            mainLayout.Children.Add(CreateBody());
            mainLayout.Children.Add(CreateFooter());
            rootGrid.Children.Add(mainLayout);

            Content = rootGrid;
        }

        /// <summary>
        /// Returns a vertical stack: vehicle info (logo, registration row, title, required date)
        /// above a snackbar.
        /// </summary>
        private View CreateHeader()
        {
            // The right margin of -10 pushes the logo 10 units past the right edge of
            // vehicleInfoLayout, which has 16-unit side margins.
            var logoLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 6, -10, 0)
            };
            // EndAndExpand places the logo at the right end of its stack.
            logoLayout.Children.Add(new Image
            {
                Source = "modelnew_small.png",
                HorizontalOptions = LayoutOptions.EndAndExpand
            });

            var vehicleTypeImage = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0)
            };
            // The vehicle-type icon has no fixed source and comes entirely from the binding.
            vehicleTypeImage.SetBinding(Image.SourceProperty, "Vehicle.VehicleTypeImageWhite");

            var regNoLabel = new Label
            {
                Style = GetResource<Style>("TextLabelTruncatedStyle"),
                FontSize = MediumFontSize,
                Margin = new Thickness(0, 6, 0, 6),
                HorizontalOptions = LayoutOptions.Center
            };
            regNoLabel.SetBinding(Label.TextProperty, "Vehicle.RegNo");

            // A fixed WidthRequest of 150 caps the registration text. Longer values rely on the
            // truncating label style.
            var regNoFrame = new Forms9Patch.Frame
            {
                HasShadow = true,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = GetResource<Color>("RegnoBackgroundColor"),
                HorizontalOptions = LayoutOptions.Start,
                OutlineColor = Color.FromHex("#999999"),
                OutlineRadius = 2f,
                OutlineWidth = 1f,
                WidthRequest = 150,
                Content = regNoLabel
            };
            // The corner radius is set through the Forms9Patch ContentView bindable property
            // rather than through an initializer property.
            regNoFrame.SetValue(Forms9Patch.ContentView.BorderRadiusProperty, 3f);
            // Tapping anywhere on the registration frame runs OpenFactoryOptionsCommand.
            var factoryOptionsTap = new TapGestureRecognizer();
            factoryOptionsTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenFactoryOptionsCommand");
            regNoFrame.GestureRecognizers.Add(factoryOptionsTap);

            var orderLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                TextColor = GetResource<Color>("LightTextColor"),
                FontSize = MediumFontSize,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            // The translated "v4_order" text is used as the binding's format string. If it
            // translates to "Order {0}" and OrderNo is 42, the label shows "Order 42".
            var orderFormat = (string)ProvideValue(new TranslateExtension { Text = "v4_order" }, orderLabel, Label.TextProperty);
            orderLabel.SetBinding(Label.TextProperty, "Vehicle.OrderNo", stringFormat: orderFormat);

            // The top margin of -5 pulls the registration row up toward the logo.
            var vehicleLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, -5, 0, 0)
            };
            vehicleLayout.Children.Add(vehicleTypeImage);
            vehicleLayout.Children.Add(regNoFrame);
            vehicleLayout.Children.Add(orderLabel);

            var titleLabel = new Label
            {
                TextColor = GetResource<Color>("LightTextColor"),
                FontSize = MediumFontSize
            };
            titleLabel.SetBinding(Label.TextProperty, "Vehicle.Title");

            // The label is made of three spans: the bound caption, a literal ": ", and the bound
            // value. A caption "Due" with value "X" renders as "Due: X".
            var requiredDateCaption = new Span();
            requiredDateCaption.SetBinding(Span.TextProperty, "Vehicle.RequiredDateLabel");
            var requiredDateValue = new Span();
            requiredDateValue.SetBinding(Span.TextProperty, "Vehicle.RequiredDate");
            var requiredDateText = new FormattedString();
            requiredDateText.Spans.Add(requiredDateCaption);
            requiredDateText.Spans.Add(new Span { Text = ": " });
            requiredDateText.Spans.Add(requiredDateValue);

            var requiredDateLabel = new Label
            {
                TextColor = GetResource<Color>("LightTextColor"),
                FontSize = MediumFontSize,
                FormattedText = requiredDateText
            };

            var vehicleInfoLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(16, 0, 16, 0)
            };
            vehicleInfoLayout.Children.Add(logoLayout);
            vehicleInfoLayout.Children.Add(vehicleLayout);
            vehicleInfoLayout.Children.Add(titleLabel);
            vehicleInfoLayout.Children.Add(requiredDateLabel);

            // The two OneWayToSource bindings push the snackbar's own open and close commands into
            // the binding context, so the bound side can show or hide it. It starts closed, and
            // its button runs UndoChangesCommand.
            var snackbar = new Snackbar
            {
                ButtonBackgroundColor = GetResource<Color>("SnackbarBackgroundColor"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ButtonTextColor = GetResource<Color>("SnackbarButtonTextColor"),
                TextColor = GetResource<Color>("SnackbarTextColor")
            };
            snackbar.SetBinding(Snackbar.OpenCommandProperty, "OpenSnackbarCommand", BindingMode.OneWayToSource);
            snackbar.SetBinding(Snackbar.CloseCommandProperty, "CloseSnackbarCommand", BindingMode.OneWayToSource);
            snackbar.SetValue(Snackbar.IsOpenProperty, false);
            snackbar.SetBinding(Snackbar.CommandProperty, "UndoChangesCommand");
            snackbar.ButtonText = (string)ProvideValue(new TranslateExtension { Text = "v4_undo_upper" }, snackbar, Snackbar.ButtonTextProperty);

            // The snackbar sits below the vehicle info in the same vertical stack.
            var header = new StackLayout { Orientation = StackOrientation.Vertical };
            header.Children.Add(vehicleInfoLayout);
            header.Children.Add(snackbar);
            return header;
        }

        /// <summary>
        /// Returns the title row above a rounded frame that holds the two overlapping control
        /// containers.
        /// </summary>
        private View CreateBody()
        {
            var titleLabel = new Label
            {
                TextColor = GetResource<Color>("DarkTextColor"),
                FontSize = MediumFontSize,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            titleLabel.SetBinding(Label.TextProperty, "Title");

            var titleFrame = new Forms9Patch.Frame
            {
                HasShadow = false,
                BackgroundColor = GetResource<Color>("LightColor"),
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(16, 10, 16, 10),
                Content = titleLabel
            };
            // A radius of 10 here matches the controls and footer frames.
            titleFrame.SetValue(Forms9Patch.ContentView.BorderRadiusProperty, 10f);

            // Each of the four action buttons has its own visibility flag, so any subset of them
            // can show beside the title.
            var notesButton = CreateImageButton("ic_comment_36pt.png", "WhiteImageButtonStyle", "EditNotesCommand");
            notesButton.SetBinding(VisualElement.IsVisibleProperty, "IsNotesButtonVisible");

            var viewPhotosButton = CreateImageButton("ic_collections.png", "WhiteImageButtonStyle", "ViewPhotosCommand");
            viewPhotosButton.SetBinding(VisualElement.IsVisibleProperty, "IsViewPhotosButtonVisible");

            var addPhotoButton = CreateImageButton("ic_add_a_photo.png", "WhiteImageButtonStyle", "AddPhotoCommand");
            addPhotoButton.SetBinding(VisualElement.IsVisibleProperty, "IsAddPhotoButtonVisible");

            var copyDataButton = CreateImageButton("baseline_file_copy_black.png", "WhiteImageButtonStyle", "CopyDataCommand");
            copyDataButton.SetBinding(VisualElement.IsVisibleProperty, "IsCopyDataButtonVisible");

            // The title frame comes first, and the visible buttons line up to its right.
            var titleLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(2, 1, 2, 1)
            };
            titleLayout.Children.Add(titleFrame);
            titleLayout.Children.Add(notesButton);
            titleLayout.Children.Add(viewPhotosButton);
            titleLayout.Children.Add(addPhotoButton);
            titleLayout.Children.Add(copyDataButton);

            // Transparent, so the LightColor background of the enclosing frame shows through.
            ExclusiveControlsContainer = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            // This flag and IsScrollVisible are set independently, so nothing here stops both
            // containers from showing in the same cell at once.
            ExclusiveControlsContainer.SetBinding(VisualElement.IsVisibleProperty, "IsExclusiveMode");

            ControlsContainer = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };

            ScrollView = new ScrollView
            {
                Padding = new Thickness(16, 10, 16, 10),
                Content = ControlsContainer
            };
            ScrollView.SetBinding(VisualElement.IsVisibleProperty, "IsScrollVisible");

            // Both children go in the grid's single default cell and overlap.
            var controlsGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            controlsGrid.Children.Add(ExclusiveControlsContainer);
            controlsGrid.Children.Add(ScrollView);

            // The whole controls area stays hidden until AreControlsLoaded is true.
            var controlsFrame = new Forms9Patch.Frame
            {
                HasShadow = false,
                BackgroundColor = GetResource<Color>("LightColor"),
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(2, 1, 2, 1),
                Padding = new Thickness(0),
                Content = controlsGrid
            };
            controlsFrame.SetValue(Forms9Patch.ContentView.BorderRadiusProperty, 10f);
            controlsFrame.SetBinding(VisualElement.IsVisibleProperty, "AreControlsLoaded");

            var body = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start
            };
            // While IsAsyncButtonEnabled is false, the title buttons and all controls are disabled
            // together.
            body.SetBinding(VisualElement.IsEnabledProperty, "IsAsyncButtonEnabled");
            body.Children.Add(titleLayout);
            body.Children.Add(controlsFrame);
            return body;
        }

        /// <summary>
        /// Returns a rounded frame holding, from left to right: the home button, the copy and
        /// middle buttons, and back and next.
        /// </summary>
        private View CreateFooter()
        {
            var homeButton = CreateImageButton("btn_home.png", "ConfirmationImageButtonStyle", "HomeCommand");
            // Home gets a fixed 40 by 40 size. The other footer buttons size from their styles.
            homeButton.HeightRequest = 40;
            homeButton.WidthRequest = 40;
            homeButton.HorizontalOptions = LayoutOptions.Start;

            var middleButtons = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            // The extension's result is cast to Thickness. Default gives a 10-unit left margin,
            // and the W375 case gives none.
            middleButtons.Margin = (Thickness)ProvideValue(
                new OnScreenWidthExtension { Default = "10,0,0,0", W375 = "0,0,0,0" },
                middleButtons,
                View.MarginProperty);

            var copyButton = CreateImageButton("ic_add_to_photos.png", "CancelImageButtonStyle", "CopyCommand");
            copyButton.SetBinding(VisualElement.IsVisibleProperty, "IsCopyButtonVisible");
            // -1 is the Xamarin.Forms value for no width request. On the listed iOS widths the
            // button is narrowed to 45.
            copyButton.WidthRequest = (double)ProvideValue(
                new OnScreenWidthExtension { W375_iOS = "45", W320_iOS = "45", Default = "-1" },
                copyButton,
                VisualElement.WidthRequestProperty);
            middleButtons.Children.Add(copyButton);

            // Uses the same width rule as the copy button.
            var middleButton = CreateImageButton("double_arrow_white.png", "CancelImageButtonStyle", "MiddleCommand");
            middleButton.SetBinding(VisualElement.IsVisibleProperty, "IsMiddleButtonVisible");
            middleButton.WidthRequest = (double)ProvideValue(
                new OnScreenWidthExtension { W375_iOS = "45", W320_iOS = "45", Default = "-1" },
                middleButton,
                VisualElement.WidthRequestProperty);
            middleButtons.Children.Add(middleButton);

            // Back and next take their images from bindings rather than fixed files, so the bound
            // side can change their icons.
            var backButton = new ButtonEx { Style = GetResource<Style>("CancelImageButtonStyle") };
            backButton.SetBinding(Button.ImageSourceProperty, "BackButtonImage");
            backButton.SetBinding(Button.CommandProperty, "BackCommand");

            var nextButton = new ButtonEx { Style = GetResource<Style>("ConfirmationImageButtonStyle") };
            nextButton.SetBinding(Button.ImageSourceProperty, "NextButtonImage");
            nextButton.SetBinding(Button.CommandProperty, "NextCommand");

            // EndAndExpand pushes back and next to the right end of the footer row.
            var navigationButtons = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0)
            };
            navigationButtons.Children.Add(backButton);
            navigationButtons.Children.Add(nextButton);

            var footerLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 10, 0, 10)
            };
            footerLayout.Children.Add(homeButton);
            footerLayout.Children.Add(middleButtons);
            footerLayout.Children.Add(navigationButtons);

            // EndAndExpand keeps the footer at the bottom of mainLayout. Its bottom margin is 3,
            // against 1 on the other frames.
            var footerFrame = new Forms9Patch.Frame
            {
                HasShadow = false,
                BackgroundColor = GetResource<Color>("LightColor"),
                VerticalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(2, 1, 2, 3),
                Padding = new Thickness(10, 0, 10, 0),
                Content = footerLayout
            };
            footerFrame.SetValue(Forms9Patch.ContentView.BorderRadiusProperty, 10f);
            // Disabled by the same IsAsyncButtonEnabled flag as the body, so navigation and form
            // input are blocked together.
            footerFrame.SetBinding(VisualElement.IsEnabledProperty, "IsAsyncButtonEnabled");
            return footerFrame;
        }

        /// <summary>
        /// Creates a button with a fixed image file, a style looked up by key, and a command bound
        /// to the given path. Callers add visibility bindings or sizes afterwards.
        /// </summary>
        private ButtonEx CreateImageButton(string imageFile, string styleKey, string commandPath)
        {
            var button = new ButtonEx
            {
                ImageSource = imageFile,
                Style = GetResource<Style>(styleKey)
            };
            button.SetBinding(Button.CommandProperty, commandPath);
            return button;
        }

        /// <summary>
        /// Checks the page dictionary first, including merged DefaultStyles, then falls back to the
        /// application dictionary. A value of the wrong type makes the cast throw, so the key and T
        /// must match.
        /// </summary>
        private T GetResource<T>(string key)
        {
            if (Resources.TryGetValue(key, out object value))
                return (T)value;
            return (T)Application.Current.Resources[key];
        }

        /// <summary>
        /// Runs a markup extension outside XAML parsing. The extension gets the target object and
        /// property, as it would for an attribute in markup.
        /// </summary>
        private static object ProvideValue(IMarkupExtension extension, object targetObject, object targetProperty)
        {
            return extension.ProvideValue(new ValueTargetProvider(targetObject, targetProperty));
        }

        /// <summary>
        /// A minimal service provider that supplies only the target object and property.
        /// </summary>
        private sealed class ValueTargetProvider : IServiceProvider, IProvideValueTarget
        {
            public ValueTargetProvider(object targetObject, object targetProperty)
            {
                TargetObject = targetObject;
                TargetProperty = targetProperty;
            }

            public object TargetObject { get; }

            public object TargetProperty { get; }

            /// <summary>
            /// Any request other than IProvideValueTarget returns null, so an extension that needs
            /// other services gets nothing from this provider.
            /// </summary>
            public object GetService(Type serviceType)
            {
                return serviceType == typeof(IProvideValueTarget) ? this : null;
            }
        }
    }
}
