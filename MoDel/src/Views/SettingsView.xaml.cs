/*
 * Builds the settings screen as a carousel content view, attaching a new settings view model
 * before loading its compiled XAML layout.
 */
using P42.Utils;
using P42.Utils.Environments;
using P42.Utils.ReflectionExtensions;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MoDel.Models;
using MoDel.ViewModels;
using MoDel.Resx;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsView : CarouselContentViewBase
    {
        /// <summary>
        /// The root page is passed unchanged to the base class; this constructor neither stores nor
        /// uses it directly.
        /// </summary>
        public SettingsView(ContentPageBase rootPage) : base (rootPage)
        {
            InitViewModel(new SettingsViewModel());
            InitializeComponent();
        }
    }
}
