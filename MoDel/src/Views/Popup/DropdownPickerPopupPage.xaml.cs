/*
 * Shows a list picker popup backed by a dropdown view model. Tapping a menu item with children
 * swaps the list to those children, and other taps set the selection.
 */
using System.Collections;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.ViewModels.Popup;
using MoDel.Models;
using MoDel.Localization;
using System.Collections.Generic;

namespace MoDel.Views.Popup
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DropdownPickerPopupPage : PopupPageBase
	{
		DropdownPickerViewModel _vm;

		public DropdownPickerPopupPage (IList itemsSource, object selectedItem, bool closeManually = false)
		{
			_vm = new DropdownPickerViewModel(itemsSource, selectedItem, closeManually);
			InitViewModel(_vm);
			InitializeComponent();
			this.LoadViewModel();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Scrolls without animation so the current selection is centred when the popup opens.
			DropDownListView.ScrollTo(_vm.SelectedItem, ScrollToPosition.Center, false);
		}


		void ListView_OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			var obj = e.Item;

			DropdownPickerViewModel vm = (DropdownPickerViewModel) this._viewModel;

			if (obj is ListMenuItem item)
			{
				if (item.HasChildren && item.Children is IList list)
				{
					// The selection is cleared before the list is swapped to the children, so
					// drilling down selects nothing.
					vm.SelectedItem = null;
					vm.ItemsSource = list;
					vm.Parent = item;
				}
				else if (!item.HasChildren && item.Tag is www.ralrador.com.MoDel.Entities.FlatCarPart2)
				{
					// A leaf whose Tag is a FlatCarPart2 clears the selection instead of choosing
					// it.
					vm.SelectedItem = null;
				}
				else
				{
					// Typed sources select the menu item itself, and other sources select its Tag.
					vm.SelectedItem = vm.IsTypedItemsSource ? obj : item.Tag;
				}
			}
			else
			{
				// Anything other than a ListMenuItem is selected as is.
				vm.SelectedItem = obj;
			}
		}
	}
}
