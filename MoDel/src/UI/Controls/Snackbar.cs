/*
 * Builds a message label and an action button in the constructor, binding each to this control's
 * own properties so that setting Text, ButtonText or a colour updates them directly. IsOpen is the
 * single visibility switch: IsOpenChanged copies it into IsVisible, while Open, Close and the
 * button handler only ever change IsOpen. The open and close commands are created once in the
 * constructor and travel outward through one-way-to-source bindings, so a view model can show the
 * bar with a message and hide it without holding a reference to the control.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// A bar with a message and one action button, shown only while IsOpen. It hands out
    /// OpenCommand (its parameter becomes the message) and CloseCommand so a view model can show
    /// and hide it. The button runs Command and then closes the bar.
    /// </summary>
    public class Snackbar : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Snackbar), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Snackbar), Color.Default);
        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(Snackbar), null);
        public static readonly BindableProperty ButtonTextColorProperty = BindableProperty.Create(nameof(ButtonTextColor), typeof(Color), typeof(Snackbar), Color.Default);
        public static readonly BindableProperty ButtonBackgroundColorProperty = BindableProperty.Create(nameof(ButtonBackgroundColor), typeof(Color), typeof(Snackbar), Color.Default);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Snackbar), null);
        /// <summary>
        /// Changes to IsOpen are copied into IsVisible by IsOpenChanged.
        /// </summary>
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(Snackbar), false, propertyChanged: IsOpenChanged);
        /// <summary>
        /// OneWayToSource: the control owns this value and pushes it to the bound source, which
        /// never replaces it.
        /// </summary>
        public static readonly BindableProperty OpenCommandProperty = BindableProperty.Create(nameof(OpenCommand), typeof(ICommand), typeof(Snackbar), null, BindingMode.OneWayToSource);
        public static readonly BindableProperty CloseCommandProperty = BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(Snackbar), null, BindingMode.OneWayToSource);

        public Snackbar()
        {
            var message = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.WordWrap
            };
            // Binding with source: this reads this control's properties rather than the inherited
            // BindingContext.
            message.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            message.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));

            var actionButton = new Button
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            actionButton.SetBinding(Button.TextProperty, new Binding(nameof(ButtonText), source: this));
            actionButton.SetBinding(Button.TextColorProperty, new Binding(nameof(ButtonTextColor), source: this));
            // The unqualified BackgroundColorProperty resolves to the inherited VisualElement
            // property, here applied to the button.
            actionButton.SetBinding(BackgroundColorProperty, new Binding(nameof(ButtonBackgroundColor), source: this));
            actionButton.Clicked += OnButtonClicked;

            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10, 6),
                Children = { message, actionButton }
            };

            // Starts hidden to match IsOpen's default of false, since the changed callback does
            // not run for a default value.
            IsVisible = false;
            // Set before any binding, so OneWayToSource bindings hand these commands to their
            // source.
            OpenCommand = new Command<string>(Open);
            CloseCommand = new Command(Close);
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public string ButtonText
        {
            get { return (string)GetValue(ButtonTextProperty); }
            set { SetValue(ButtonTextProperty, value); }
        }

        public Color ButtonTextColor
        {
            get { return (Color)GetValue(ButtonTextColorProperty); }
            set { SetValue(ButtonTextColorProperty, value); }
        }

        public Color ButtonBackgroundColor
        {
            get { return (Color)GetValue(ButtonBackgroundColorProperty); }
            set { SetValue(ButtonBackgroundColorProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public ICommand OpenCommand
        {
            get { return (ICommand)GetValue(OpenCommandProperty); }
            set { SetValue(OpenCommandProperty, value); }
        }

        public ICommand CloseCommand
        {
            get { return (ICommand)GetValue(CloseCommandProperty); }
            set { SetValue(CloseCommandProperty, value); }
        }

        /// <summary>
        /// Sets the text before IsOpen so the bar shows the new message as it becomes visible; a
        /// null parameter opens it with no text.
        /// </summary>
        void Open(string text)
        {
            Text = text;
            IsOpen = true;
        }

        void Close()
        {
            IsOpen = false;
        }

        /// <summary>
        /// Command runs only when it exists and CanExecute(null) returns true; the bar closes
        /// either way.
        /// </summary>
        void OnButtonClicked(object sender, System.EventArgs e)
        {
            if (Command?.CanExecute(null) == true)
                Command.Execute(null);
            Close();
        }

        static void IsOpenChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((Snackbar)bindable).IsVisible = (bool)newValue;
        }
    }
}
