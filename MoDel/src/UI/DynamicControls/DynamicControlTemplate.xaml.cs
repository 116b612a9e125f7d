/*
 * Compiled XAML control that loads its layout, looks up the template part named ErrorLabel once
 * the template is applied, and offers itself as the invalid element.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicControlTemplate : DynamicControlBase
    {
        public DynamicControlTemplate()
        {
            InitializeComponent();
        }

        Label _errorLabel;

        protected override void OnApplyTemplate()
        {
            // Direct cast, so a part named ErrorLabel that is not a Label throws here.
            _errorLabel = (Label)GetTemplateChild("ErrorLabel");
        }

        /// <summary>
        /// Returns the whole control, not the error label.
        /// </summary>
        public override View GetInvalidUIElement() => this;
    }
}
