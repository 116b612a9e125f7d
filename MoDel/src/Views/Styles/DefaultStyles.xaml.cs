/*
 * Loads styles from compiled XAML into this resource dictionary, then calls AddFrameTemplates.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultStyles : ResourceDictionary
    {
        public DefaultStyles()
        {
            InitializeComponent();
            // Runs after InitializeComponent has loaded the XAML resources.
            AddFrameTemplates();
        }
    }
}
