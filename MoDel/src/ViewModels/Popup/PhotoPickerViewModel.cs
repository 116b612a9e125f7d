/*
 * Backs a popup that lists the photo sources named in the PhotoPicker enum. The constructor builds
 * one ListMenuItem per enum name, with the display name as Title. The view binds this list and
 * SelectedItem, and Confirm is enabled only once something is selected. ConfirmCommand sends
 * PhotoPickerClosed with true and closes the view.
 */
using MoDel.Data;
using MoDel.Helpers;
using MoDel.Models;
using MoDel.Resx;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
	public class PhotoPickerViewModel : ViewModelBase
	{
		public const string PhotoPickerClosed = "PhotoPickerClosed";

		#region Fields

		private IList _itemsSource;
		private object _selectedItem;
		private bool _isCancelButtonVisible;

		#endregion Fields

		#region Constructors

		public PhotoPickerViewModel()
		{
			Title = TextResources.v4_choose_image_source;
			var items = new List<ListMenuItem>();
			var sources = Enum.GetNames(typeof(PhotoPicker));
			foreach (var s in sources)
			{
				var displayName = EnumHelper.GetDisplayName(s, typeof(PhotoPicker));
				// Tag holds the enum member name as a string, not the enum value.
				items.Add(new ListMenuItem { Title = displayName, Tag = s });
			}
			ItemsSource = items;
			IsCancelButtonVisible = true;
		}

		#endregion Constructors

		#region Commands and command methods

		#endregion Commands and command methods

		public IList ItemsSource
		{
			get => _itemsSource;
			set => SetProperty(ref _itemsSource, value);
		}

		public object SelectedItem
		{
			get => _selectedItem;
			// Setting SelectedItem also raises IsConfirmEnabled, which is computed from it and
			// raises no change event of its own.
			set => SetProperty(ref _selectedItem, value, () => OnPropertyChanged(nameof(IsConfirmEnabled)));
		}

		public bool IsConfirmEnabled => SelectedItem != null;

		public bool IsCancelButtonVisible
		{
			get => _isCancelButtonVisible;
			set => SetProperty(ref _isCancelButtonVisible, value);
		}

		public ICommand ConfirmCommand
		{
			get => new Command(
				AsyncCommand(
					async () =>
					{
						MessagingCenterHelper.Send(
							this,
							"PhotoPickerClosed",
							true);
						await CloseView();
					}),
				CanExecuteCommand);
		}
	}
}
