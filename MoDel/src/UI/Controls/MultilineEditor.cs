using System.Windows.Input;
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// An Editor that runs a command on every text change and hands out a command that focuses
    /// it, so a view model can move the keyboard to it.
    /// </summary>
    public class MultilineEditor : Editor
    {
        public static readonly BindableProperty TextChangedCommandProperty = BindableProperty.Create(nameof(TextChangedCommand), typeof(ICommand), typeof(MultilineEditor), null);
        public static readonly BindableProperty FocusCommandProperty = BindableProperty.Create(nameof(FocusCommand), typeof(ICommand), typeof(MultilineEditor), null, BindingMode.OneWayToSource);

        public MultilineEditor()
        {
            TextChanged += OnTextChanged;
            // Set before any binding, so a OneWayToSource binding hands this command to its source.
            FocusCommand = new Command(() => Focus());
        }

        /// <summary>
        /// Runs with the new text as its parameter whenever the text changes, if it can execute.
        /// </summary>
        public ICommand TextChangedCommand
        {
            get { return (ICommand)GetValue(TextChangedCommandProperty); }
            set { SetValue(TextChangedCommandProperty, value); }
        }

        public ICommand FocusCommand
        {
            get { return (ICommand)GetValue(FocusCommandProperty); }
            set { SetValue(FocusCommandProperty, value); }
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (TextChangedCommand?.CanExecute(e.NewTextValue) == true)
                TextChangedCommand.Execute(e.NewTextValue);
        }
    }
}
