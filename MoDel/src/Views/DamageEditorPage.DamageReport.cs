/*
 * Part of a Xamarin.Forms page whose XAML is compiled at build time, holding a settable damage
 * report and a two-value fuel system choice.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.UI.Controls;
using MoDel.Properties;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DamageEditorPage : ContentPageBase
    {
        public enum SelectedFuelSystem
        {
            Injector,
            Carburettor
        }

        public DataAccess.DamageReport DamageReport { get; set; }

        public DamageEditorPage()
        {
            // Builds the controls declared in the page's XAML, so they only exist after this call.
            InitializeComponent();
        }
    }
}
