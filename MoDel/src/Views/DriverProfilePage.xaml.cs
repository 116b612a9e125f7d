/*
 * Builds the driver profile page: it creates its view model, hands it to the base page, loads the
 * compiled XAML layout, then calls LoadViewModel.
 */
using MoDel.UI;
using MoDel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using MoDel.Models;
using MoDel.UI.Controls;
using Plugin.Media.Abstractions;
using MoDel.Localization;

namespace MoDel.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DriverProfilePage : ContentPageBase
    {
		/// <summary>
		/// Set only in the constructor; no other code here reassigns it.
		/// </summary>
		DriverProfileViewModel _vm;
		



		public DriverProfilePage()
		{
			_vm = new DriverProfileViewModel();
			InitViewModel(_vm);
			InitializeComponent();
			
			LoadViewModel();
		}

		
	}
}
