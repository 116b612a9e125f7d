/*
 * Popup page built from compiled XAML; its constructor takes a PushJobDownloadBaseViewModel,
 * passes it to InitViewModel, then calls LoadViewModel after the components are initialized.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.ViewModels.Popup;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PushJobDownloadPopupPage : PopupPageBase
	{
        #region Constructors

        public PushJobDownloadPopupPage(PushJobDownloadBaseViewModel model)
		{
			InitializeComponent();
            InitViewModel(model);
            InitializeComponent();
			LoadViewModel();
		}

		#endregion
	}
}
