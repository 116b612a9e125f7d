/*
 * Builds the job details page entirely in code and ties every view to the view model by binding
 * paths, so nothing here reads job data directly. InitializeComponent sets the page's Resources to
 * the merged default styles before it calls CreateHeader, CreateJobInfo and CreateActionButtons,
 * and every style, colour and converter those builders fetch goes through GetResource, so that
 * order must hold. The builders share small label factories (LightLabel, DarkLabel, PhoneLabel,
 * NoteLabel, BoundSpan) and fix translated texts once through TranslateText. The one piece of
 * code-behind logic is the documents list's selection handler, which forwards the chosen document
 * to the view model's DocumentTapped command.
 */
using System;
using System.Reflection;
using MoDel.Localization;
using MoDel.Models;
using MoDel.UI.Controls;
using MoDel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    public partial class JobDetailsPage : ContentPageBase
    {
        /// <summary>
        /// The page itself, registered under this name so the document rows reach the view model's
        /// commands through it.
        /// </summary>
        private JobDetailsPage RootContext;
        /// <summary>
        /// Kept as a field because the selection handler reads SelectedItem from it and clears it
        /// again.
        /// </summary>
        private CollectionView DocumentsList;

        /// <summary>
        /// The page in code, like the other job pages: the vehicle header, the job's addresses,
        /// phones and notes, the documents list through the document template, and the submit,
        /// remove and tracking buttons.
        /// </summary>
        private void InitializeComponent()
        {
            RootContext = this;
            var nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);
            ((INameScope)nameScope).RegisterName("RootContext", RootContext);

            var defaultStyles = new ResourceDictionary();
            defaultStyles.SetAndLoadSource(new Uri("/Views/Styles/DefaultStyles.xaml;assembly=MoDel", UriKind.RelativeOrAbsolute), "Views/Styles/DefaultStyles.xaml", typeof(JobDetailsPage).GetTypeInfo().Assembly, null);
            Resources = new ResourceDictionary();
            Resources.MergedDictionaries.Add(defaultStyles);

            var rootGrid = new Grid();
            rootGrid.Children.Add(new GradientView { Style = (Style)GetResource("EllipticGradientStyle") });

            var page = new StackLayout { Orientation = StackOrientation.Vertical, Spacing = 6 };
            page.SetBinding(View.MarginProperty, "SafeAreaStatusBarWithSoftKeys");
            page.Children.Add(CreateHeader());
            page.Children.Add(CreateJobInfo());

            DocumentsList = new CollectionView
            {
                BackgroundColor = Color.Transparent,
                SelectionMode = SelectionMode.Single,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0)
            };
            DocumentsList.SetBinding(ItemsView.ItemsSourceProperty, "Documents");
            var documentTemplateLoader = new DocumentTemplateLoader { root = this };
            var documentTemplate = new DataTemplate(documentTemplateLoader.LoadDataTemplate);
            documentTemplateLoader.parentValues = new object[] { documentTemplate, DocumentsList, page, rootGrid, this };
            DocumentsList.ItemTemplate = documentTemplate;
            DocumentsList.EmptyView = TranslateText("v4_no_documents");
            DocumentsList.EmptyViewTemplate = CreateNoDocumentsTemplate();
            DocumentsList.SelectionChanged += DocumentsList_SelectionChanged;
            page.Children.Add(DocumentsList);

            page.Children.Add(CreateActionButtons());
            rootGrid.Children.Add(page);
            Content = rootGrid;
        }

        /// <summary>
        /// Choosing a document opens it; the choice is cleared so the same document can be chosen
        /// again.
        /// </summary>
        void DocumentsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns on a null selection or on an item that is not a DocumentDescription; the
            // null case is hit by the second SelectionChanged that clearing the selection below
            // raises.
            if (!(DocumentsList.SelectedItem is DocumentDescription document))
                return;
            // Cleared before the command runs; the event this raises falls into the guard above
            // and does nothing.
            DocumentsList.SelectedItem = null;
            // A direct cast, so a page whose _viewModel is any other type throws
            // InvalidCastException here on the first tap.
            var command = ((JobDetailsViewModel)_viewModel).DocumentTapped;
            // Consulting CanExecute first means a disabled command ignores the tap instead of
            // running anyway.
            if (command.CanExecute(document))
                command.Execute(document);
        }

        /// <summary>
        /// Builds the top block as a vertical stack: the vehicle row (type image, plate, order
        /// number, map button), then the title, the required-date line, make/model/colour and the
        /// VIN. Every path is resolved against the page's binding context.
        /// </summary>
        View CreateHeader()
        {
            var vehicleImage = new Image { VerticalOptions = LayoutOptions.Center };
            vehicleImage.SetBinding(Image.SourceProperty, "Vehicle.VehicleTypeImageWhite");

            var regNo = new Label
            {
                Margin = new Thickness(0, 6),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.Center,
                Style = (Style)GetResource("TextLabelTruncatedStyle")
            };
            regNo.SetBinding(Label.TextProperty, "Vehicle.RegNo");
            // The plate frame has a fixed WidthRequest of 142, so every job's plate takes the same
            // space whatever the length of its number.
            var regNoFrame = new Forms9Patch.Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = (Color)GetResource("RegnoBackgroundColor"),
                HasShadow = true,
                OutlineColor = Color.FromHex("#999999"),
                OutlineRadius = 2,
                OutlineWidth = 1,
                WidthRequest = 142,
                VerticalOptions = LayoutOptions.Center,
                Content = regNo
            };
            // The tap is bound, not wired to a handler, so tapping the plate runs the view model's
            // OpenFactoryOptionsCommand with no parameter.
            var optionsTap = new TapGestureRecognizer();
            optionsTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenFactoryOptionsCommand");
            regNoFrame.GestureRecognizers.Add(optionsTap);

            var orderNo = LightLabel(NamedSize.Small);
            // The translated caption is baked into the format string at build time; a translation
            // "Order no" and an OrderNo of A123 display as "Order no: A123".
            orderNo.SetBinding(Label.TextProperty, new Binding("Vehicle.OrderNo", stringFormat: TranslateText("order_no") + ": {0}"));

            var mapIcon = new ImageButton
            {
                Source = "ic_gps_fixed_black.png",
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            // Visibility and the command come from the view model; EndAndExpand pushes the button
            // to the right end of the horizontal row.
            mapIcon.SetBinding(VisualElement.IsVisibleProperty, "IsMapIconVisible");
            mapIcon.SetBinding(ImageButton.CommandProperty, "LaunchNavigationAppCommand");

            var vehicleRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { vehicleImage, regNoFrame, orderNo, mapIcon }
            };

            // The title alone is bold and medium-sized; the lines below use the small light label.
            var title = LightLabel(NamedSize.Medium);
            title.FontAttributes = FontAttributes.Bold;
            title.SetBinding(Label.TextProperty, "Vehicle.Title");

            var requiredDate = LightLabel(NamedSize.Small);
            // Three spans in one label: the bold caption, a literal space, then the date, each
            // span bound on its own.
            requiredDate.FormattedText = new FormattedString
            {
                Spans =
                {
                    BoundSpan("Vehicle.RequiredDateLabel", FontAttributes.Bold),
                    new Span { Text = " " },
                    BoundSpan("Vehicle.RequiredDate", FontAttributes.None)
                }
            };

            var makeModel = LightLabel(NamedSize.Small);
            // Make, model and colour are separate bound spans joined by literal spaces, so a
            // missing value leaves its neighbours' spaces in place.
            makeModel.FormattedText = new FormattedString
            {
                Spans =
                {
                    BoundSpan("Vehicle.Make", FontAttributes.None),
                    new Span { Text = " " },
                    BoundSpan("Vehicle.Model", FontAttributes.None),
                    new Span { Text = " " },
                    BoundSpan("Vehicle.Color", FontAttributes.None)
                }
            };

            var vin = LightLabel(NamedSize.Small);
            // Same pattern as the order number: the translated caption and ": {0}" wrap the VIN,
            // and the whole line stays hidden unless Vehicle.IsChassisNumberVisible is true.
            vin.SetBinding(Label.TextProperty, new Binding("Vehicle.VIN", stringFormat: TranslateText("chassis_number") + ": {0}"));
            vin.SetBinding(VisualElement.IsVisibleProperty, "Vehicle.IsChassisNumberVisible");

            // The 40 top margin puts the header below the page's top edge on top of the safe-area
            // margin bound in InitializeComponent.
            return new StackLayout
            {
                Margin = new Thickness(16, 40, 16, 0),
                Spacing = 2,
                Children = { vehicleRow, title, requiredDate, makeModel, vin }
            };
        }

        /// <summary>
        /// Builds the address block inside a rounded light frame. IsOnSiteInspection switches the
        /// heading: when false, the collection caption, address and contact and the "v4_delivery"
        /// caption show; when true, those hide and the "inspection" caption shows instead. The
        /// delivery address, driver name and phones have no such binding, so they show in both
        /// cases, under whichever caption is visible.
        /// </summary>
        View CreateJobInfo()
        {
            var collectionCaption = CaptionLabel("v4_collection");
            // InvertedBoolConverter flips the flag, so each collection element is visible exactly
            // when IsOnSiteInspection is false.
            collectionCaption.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOnSiteInspection", converter: (IValueConverter)GetResource("InvertedBoolConverter")));
            var collectionAddress = DarkLabel("Vehicle.CollectionAddress");
            collectionAddress.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOnSiteInspection", converter: (IValueConverter)GetResource("InvertedBoolConverter")));
            var collectionContact = DarkLabel("Vehicle.CollectionFullName");
            collectionContact.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOnSiteInspection", converter: (IValueConverter)GetResource("InvertedBoolConverter")));

            var deliveryCaption = CaptionLabel("v4_delivery");
            deliveryCaption.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOnSiteInspection", converter: (IValueConverter)GetResource("InvertedBoolConverter")));
            var inspectionCaption = CaptionLabel("inspection");
            inspectionCaption.SetBinding(VisualElement.IsVisibleProperty, "IsOnSiteInspection");

            // Child order is display order; the phone and note labels hide themselves, so the
            // stack closes up around missing numbers and notes.
            var info = new StackLayout
            {
                Spacing = 2,
                Children =
                {
                    collectionCaption,
                    collectionAddress,
                    collectionContact,
                    PhoneLabel("Vehicle.CollectionTelephone"),
                    PhoneLabel("Vehicle.CollectionTelephone2"),
                    deliveryCaption,
                    inspectionCaption,
                    DarkLabel("Vehicle.DeliveryAddress"),
                    DarkLabel("Vehicle.DeliveryDriverName"),
                    PhoneLabel("Vehicle.DeliveryDriverTelephone"),
                    PhoneLabel("Vehicle.DeliveryDriverTelephone2"),
                    NoteLabel("notes", "Vehicle.IsNotesVisible", NoteType.Notes),
                    NoteLabel("special_notes", "Vehicle.IsSpecialNotesVisible", NoteType.SpecialNotes),
                    NoteLabel("job_provider_notes", "Vehicle.IsImportedJobNotesVisible", NoteType.JobProviderNotes)
                }
            };

            // The frame gives the block its own background and a 15 corner radius, with 10
            // horizontal margin matching the documents list below.
            return new Forms9Patch.Frame
            {
                Margin = new Thickness(10, 0),
                Padding = new Thickness(15, 10),
                BackgroundColor = (Color)GetResource("LightColor"),
                BorderRadius = 15,
                Content = info
            };
        }

        /// <summary>
        /// Builds the row of remove, activate-tracking and submit buttons, each with its own
        /// command and visibility from the view model; the row's own ActionButtonsVisible binding
        /// hides all three at once whatever their single flags say.
        /// </summary>
        View CreateActionButtons()
        {
            var submit = new ButtonEx { Style = (Style)GetResource("ConfirmationButtonStyle"), Text = TranslateText("submit"), HorizontalOptions = LayoutOptions.FillAndExpand };
            submit.SetBinding(Button.CommandProperty, "SubmitCommand");
            submit.SetBinding(VisualElement.IsVisibleProperty, "IsSubmitVisible");
            submit.SetBinding(VisualElement.IsEnabledProperty, "IsSubmitEnabled");

            var remove = new ButtonEx { Style = (Style)GetResource("CancelButtonStyle"), Text = TranslateText("v4_remove_job"), HorizontalOptions = LayoutOptions.FillAndExpand };
            remove.SetBinding(Button.CommandProperty, "RemoveCommand");
            remove.SetBinding(VisualElement.IsVisibleProperty, "IsRemoveVisible");

            var activate = new ButtonEx { Style = (Style)GetResource("ConfirmationButtonStyle"), Text = TranslateText("activate_tracking"), HorizontalOptions = LayoutOptions.FillAndExpand };
            activate.SetBinding(Button.CommandProperty, "ActivateCommand");
            activate.SetBinding(VisualElement.IsVisibleProperty, "IsActivateTrackingVisible");
            activate.SetBinding(VisualElement.IsEnabledProperty, "IsActivateTrackingEnabled");

            // FillAndExpand on each button shares the row's width among whichever buttons are
            // visible, in the order remove, activate, submit from left to right.
            var buttons = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 0, 10, 10),
                Children = { remove, activate, submit }
            };
            buttons.SetBinding(VisualElement.IsVisibleProperty, "ActionButtonsVisible");
            return buttons;
        }

        /// <summary>
        /// Light-coloured text for the header over the gradient, vertically centred so it lines up
        /// within the horizontal vehicle row.
        /// </summary>
        Label LightLabel(NamedSize size)
        {
            return new Label
            {
                FontSize = Device.GetNamedSize(size, typeof(Label)),
                TextColor = (Color)GetResource("LightTextColor"),
                VerticalOptions = LayoutOptions.Center
            };
        }

        /// <summary>
        /// The caption text is translated once here; it does not follow a later change of language.
        /// </summary>
        Label CaptionLabel(string textKey)
        {
            return new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = (Color)GetResource("DarkTextColor"),
                Text = TranslateText(textKey)
            };
        }

        /// <summary>
        /// Binds Text to the given path; used directly for addresses and names and as the base of
        /// PhoneLabel.
        /// </summary>
        Label DarkLabel(string path)
        {
            var label = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = (Color)GetResource("DarkTextColor")
            };
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        /// <summary>
        /// A phone number, hidden when empty; tapping it calls the number.
        /// </summary>
        Label PhoneLabel(string path)
        {
            // One path feeds three bindings: the text, the visibility (hidden while the number is
            // null or empty, through NotEmptyToBoolean) and the command parameter, so
            // PhoneNumberTapped receives the shown number as its argument.
            var label = DarkLabel(path);
            label.TextDecorations = TextDecorations.Underline;
            label.SetBinding(VisualElement.IsVisibleProperty, new Binding(path, converter: (IValueConverter)GetResource("NotEmptyToBoolean")));
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "PhoneNumberTapped");
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, path);
            label.GestureRecognizers.Add(tap);
            return label;
        }

        /// <summary>
        /// A link to one kind of notes of the job, shown when the job has them.
        /// </summary>
        Label NoteLabel(string textKey, string visiblePath, NoteType noteType)
        {
            var label = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = (Color)GetResource("DarkTextColor"),
                TextDecorations = TextDecorations.Underline,
                Text = TranslateText(textKey)
            };
            label.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            // The parameter is the fixed NoteType passed in, not a binding, so the same
            // NoteTappedCommand learns which of the three note kinds was tapped.
            var tap = new TapGestureRecognizer { CommandParameter = noteType };
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "NoteTappedCommand");
            label.GestureRecognizers.Add(tap);
            return label;
        }

        /// <summary>
        /// Static because it touches no page state; the caller decides bold or plain per span.
        /// </summary>
        static Span BoundSpan(string path, FontAttributes attributes)
        {
            var span = new Span { FontAttributes = attributes };
            span.SetBinding(Span.TextProperty, path);
            return span;
        }

        /// <summary>
        /// Looks in the page's own dictionary first, which includes the merged DefaultStyles, and
        /// only then in the application's resources, whose indexer throws when the key is in
        /// neither. Callers cast the result, so a resource of the wrong type throws there.
        /// </summary>
        object GetResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Calls the translate markup extension directly, outside XAML, and keeps the string it
        /// gives at that moment.
        /// </summary>
        static string TranslateText(string key)
        {
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
