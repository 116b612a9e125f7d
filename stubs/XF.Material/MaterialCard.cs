// Stand-in for XF.Material (MaterialCard), written for this machine: the package is not served here.
// A Frame that, when IsClickable, runs ClickCommand with ClickCommandParameter on a tap (through a
// TapGestureRecognizer, so a host taps it like any tappable view).
using System.Windows.Input;
using Xamarin.Forms;

namespace XF.Material.Forms.UI
{
    public class MaterialCard : Frame
    {
        public static readonly BindableProperty ClickCommandProperty =
            BindableProperty.Create(nameof(ClickCommand), typeof(ICommand), typeof(MaterialCard));

        public static readonly BindableProperty ClickCommandParameterProperty =
            BindableProperty.Create(nameof(ClickCommandParameter), typeof(object), typeof(MaterialCard));

        public static readonly BindableProperty IsClickableProperty =
            BindableProperty.Create(nameof(IsClickable), typeof(bool), typeof(MaterialCard), false);

        public static readonly BindableProperty ElevationProperty =
            BindableProperty.Create(nameof(Elevation), typeof(int), typeof(MaterialCard), 1);

        public MaterialCard()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => OnTapped();
            GestureRecognizers.Add(tap);
        }

        public ICommand ClickCommand
        {
            get => (ICommand)GetValue(ClickCommandProperty);
            set => SetValue(ClickCommandProperty, value);
        }

        public object ClickCommandParameter
        {
            get => GetValue(ClickCommandParameterProperty);
            set => SetValue(ClickCommandParameterProperty, value);
        }

        public bool IsClickable
        {
            get => (bool)GetValue(IsClickableProperty);
            set => SetValue(IsClickableProperty, value);
        }

        /// <summary>Shadow depth (a drawing hint; nothing is drawn here).</summary>
        [TypeConverter(typeof(MaterialElevationTypeConverter))]
        public int Elevation
        {
            get => (int)GetValue(ElevationProperty);
            set => SetValue(ElevationProperty, value);
        }

        void OnTapped()
        {
            if (!IsClickable || !IsEnabled)
                return;
            var command = ClickCommand;
            var parameter = ClickCommandParameter;
            if (command != null && command.CanExecute(parameter))
                command.Execute(parameter);
        }
    }
}
