/*
 * Popup page that passes a list of registration-number and Guid pairs to a
 * PushJobDownloadAllViewModel, builds its XAML and then loads that view model.
 */
using System;
using System.Collections.Generic;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.ViewModels;
using MoDel.ViewModels.Popup;
using MoDel.Localization;
using MoDel.UI.Controls;

namespace MoDel.Views.Popup
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PushJobDownloadAllPopupPage : PopupPageBase
	{
		/// <summary>
		/// One entry per item, each pairing a registration number with its Guid.
		/// </summary>
		public class DataModel
		{
			public string RegNo { get; set; }
			public Guid Guid { get; set; }

		}
		public PushJobDownloadAllPopupPage(List<DataModel> registrationNumbers)
		{
			InitializeComponent();
			InitViewModel(new PushJobDownloadAllViewModel(registrationNumbers));
			InitializeComponent();
			// Runs after InitViewModel, so the view model it loads is already set.
			LoadViewModel();

		}
	}
}
