/*
 * Constructs the home carousel view by loading its XAML markup, which is compiled at build time.
 */
#pragma warning disable IDE0060, IDE1006

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MoDel.Resx;
using MoDel.ViewModels;
using MoDel.UI.Controls;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeView : CarouselContentViewBase
    {
        #region Setup

        public HomeView()
        {
            // Named XAML elements stay null until this call returns.
            InitializeComponent();
        }

        #endregion
    }
}
