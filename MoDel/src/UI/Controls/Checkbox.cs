using System;
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// A CheckBox with a name, a shape, and separate fill and outline colours. The fill colour is
    /// the box colour when checked. IsCheckedChanged is raised with the new state as the tap
    /// parameter each time IsChecked changes.
    /// </summary>
    public class Checkbox : CheckBox
    {
        public static readonly BindableProperty NameProperty = BindableProperty.Create(nameof(Name), typeof(string), typeof(Checkbox), null);
        public static readonly BindableProperty ShapeProperty = BindableProperty.Create(nameof(Shape), typeof(Shape), typeof(Checkbox), Shape.Rectangle);
        public static readonly BindableProperty FillColorProperty = BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(Checkbox), Color.Default, propertyChanged: FillColorChanged);
        public static readonly BindableProperty OutlineColorProperty = BindableProperty.Create(nameof(OutlineColor), typeof(Color), typeof(Checkbox), Color.Default);

        public event EventHandler<TappedEventArgs> IsCheckedChanged;

        public Checkbox()
        {
            CheckedChanged += (sender, e) => IsCheckedChanged?.Invoke(this, new TappedEventArgs(e.Value));
        }

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public Shape Shape
        {
            get { return (Shape)GetValue(ShapeProperty); }
            set { SetValue(ShapeProperty, value); }
        }

        public Color FillColor
        {
            get { return (Color)GetValue(FillColorProperty); }
            set { SetValue(FillColorProperty, value); }
        }

        public Color OutlineColor
        {
            get { return (Color)GetValue(OutlineColorProperty); }
            set { SetValue(OutlineColorProperty, value); }
        }

        static void FillColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((Checkbox)bindable).Color = (Color)newValue;
        }
    }
}
