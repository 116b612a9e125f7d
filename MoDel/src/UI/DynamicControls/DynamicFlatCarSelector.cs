/*
 * Shows a single-choice list of checkboxes, one per selector in the group, and reports the chosen
 * selector's type string as the control's value. OnInitialized builds the items; SetValue checks
 * the item matching an incoming string; the tap handler swaps the choice. Validation and
 * GetSelectedValue read the stored string, not the checkbox states.
 */
using MoDel.DataLayer.Entities;
using MoDel.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;

namespace MoDel.UI.DynamicControls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DynamicFlatCarSelector : DynamicControlBase, IVirtualDynamicControl
	{
		private readonly FlatCarSelectorGroup _group;
		private List<CheckBoxModel> _selectors;
		private string _selectedSelector;

		public DynamicFlatCarSelector(FlatCarSelectorGroup group)
		{
			InitializeComponent();
			// XAML bindings resolve against this control, so the view shows Selectors and
			// SelectedSelector.
			Content.BindingContext = this;
			_group = group;
		}

		public override bool IsExclusive => true;

		public List<CheckBoxModel> Selectors
		{
			get => _selectors;
			set => SetProperty(ref _selectors, value);
		}

		public string SelectedSelector
		{
			get => _selectedSelector;
			set => SetProperty(ref _selectedSelector, value);
		}

		protected override async Task OnInitialized()
		{
			await base.OnInitialized();
			var selectors = new List<CheckBoxModel>();
			foreach (var selector in _group.Selectors)
			{
				// Items are matched by Title everywhere, so two selectors with the same Type would
				// be checked together.
				selectors.Add(new CheckBoxModel { Title = selector.Type });
			}
			Selectors = selectors;
		}

		public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
		{
			if (controlValue is StringFieldValue2 svalue)
			{
				// The string is stored even when no item matches, so IsEmpty can be false while
				// nothing is checked.
				SelectedSelector = svalue.Value;
				foreach (var item in Selectors)
				{
					if (item.Title == svalue.Value)
					{
						item.IsChecked = true;
					}
				}
			}
		}

		public override Task<FieldValueBase2> GetSelectedValue()
		{
			var svalue = new StringFieldValue2
			{
				Value = SelectedSelector,
			};
			return Task.FromResult<FieldValueBase2>(svalue);
		}

		public override bool IsEmpty => String.IsNullOrEmpty(SelectedSelector);

		public override bool IsMandatory => true;


		void Checkbox_IsCheckedChanged(System.Object sender, TappedEventArgs e)
		{
			var checkBox = sender as MoDel.UI.Controls.Checkbox;
			// The tapped checkbox's Name is compared against item titles.
			var selector = checkBox.Name;
			if (string.IsNullOrWhiteSpace(selector))
				return;

			if (checkBox.IsChecked)
			{
				SelectedSelector = selector;
				foreach (var item in Selectors)
				{
					if (item.Title != selector)
						item.IsChecked = false;
				}
			}
			else
			{
				// Unchecking the current choice re-checks it, so a tap can change the choice but
				// never clear it.
				if (!String.IsNullOrWhiteSpace(SelectedSelector))
				{
					foreach (var item in Selectors)
					{
						if (item.Title == SelectedSelector)
							item.IsChecked = true;
					}
				}
			}
		}

		public string GetControlKey()
		{
			return "VehicleTypeSelector";
		}
	}
}
