/*
 * Xamarin.Forms view that loads its compiled XAML layout and binds that layout to the view itself.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicEditText : DynamicEditTextBase
    {
        public DynamicEditText()
        {
            InitializeComponent();
            // Content is created by InitializeComponent, so this assignment must come after it.
            Content.BindingContext = this;
        }
    }
}
