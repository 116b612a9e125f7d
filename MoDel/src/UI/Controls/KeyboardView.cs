using System.Windows.Input;
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// A ContentView that reports the soft keyboard: KeyboardToggled runs with true when a text
    /// input inside it takes the focus (the keyboard opens) and with false when it loses it.
    /// </summary>
    public class KeyboardView : ContentView
    {
        public static readonly BindableProperty KeyboardToggledProperty = BindableProperty.Create(nameof(KeyboardToggled), typeof(ICommand), typeof(KeyboardView), null);

        public KeyboardView()
        {
            DescendantAdded += OnDescendantAdded;
            DescendantRemoved += OnDescendantRemoved;
        }

        public ICommand KeyboardToggled
        {
            get { return (ICommand)GetValue(KeyboardToggledProperty); }
            set { SetValue(KeyboardToggledProperty, value); }
        }

        void OnDescendantAdded(object sender, ElementEventArgs e)
        {
            if (e.Element is InputView input)
            {
                input.Focused += OnInputFocused;
                input.Unfocused += OnInputUnfocused;
            }
        }

        void OnDescendantRemoved(object sender, ElementEventArgs e)
        {
            if (e.Element is InputView input)
            {
                input.Focused -= OnInputFocused;
                input.Unfocused -= OnInputUnfocused;
            }
        }

        void OnInputFocused(object sender, FocusEventArgs e) => OnKeyboardToggled(true);

        void OnInputUnfocused(object sender, FocusEventArgs e) => OnKeyboardToggled(false);

        void OnKeyboardToggled(bool isShown)
        {
            if (KeyboardToggled?.CanExecute(isShown) == true)
                KeyboardToggled.Execute(isShown);
        }
    }
}
