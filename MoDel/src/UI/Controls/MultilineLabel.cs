/*
 * Extends the standard label with a bindable integer Lines property, defaulting to 0, which
 * styles, bindings or platform renderers can read; the class adds no drawing or layout of its own.
 */
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    public class MultilineLabel:Label
    {

        public static readonly BindableProperty LinesProperty = BindableProperty.Create(
                                                                           propertyName: "Lines",
                                                                           returnType: typeof(int),
                                                                           declaringType: typeof(MultilineLabel),
                                                                           defaultValue: 0);

        public int Lines
        {
            get => (int)GetValue(LinesProperty); set => SetValue(LinesProperty, value);
        }

        public MultilineLabel() { 
        }
        
    }
}
