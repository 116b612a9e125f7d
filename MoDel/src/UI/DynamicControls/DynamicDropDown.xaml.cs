/*
 * Shows a drop-down of strings taken from a list configuration's initial data and exchanges the
 * chosen entry as a string field value. Initialization fills ItemsSource, SetValue loads a
 * selection, GetSelectedValue wraps it back, and IsEmpty checks it.
 */
namespace MoDel.UI.DynamicControls
{
	using System;
	using System.Threading.Tasks;
	using System.Collections.Generic;
	using static System.Linq.Enumerable;
	using System.Collections;
    using UI.Controls;
    using UI;
    using www.ralrador.com.MoDel.Entities;
    
    using Extensions;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicDropDown : DynamicControlTemplate
    {
		private IList _itemsSource;
		private string _selectedItem;

		public DynamicDropDown()
		{
			InitializeComponent();
			// The view binds against this control, so its bindings read ItemsSource and
			// SelectedItem from here.
			Content.BindingContext = this;
		}

		public IList ItemsSource
		{
			get => _itemsSource;
			set => this.SetProperty(ref _itemsSource, value, null, nameof(ItemsSource));
		}

		public string SelectedItem
		{
			get => _selectedItem;
			set => this.SetProperty(ref _selectedItem, value, null, nameof(SelectedItem));
		}

		protected override async Task OnInitialized()
		{
			await base.OnInitialized();
			// Any other configuration type leaves ItemsSource unset.
			if (Configuration is ListControlConfiguration configuration)
			{
				ControlValue[] values = configuration.InitialData;
				var items = new List<string>();
				// Entries follow SortOrder, so sort orders 2 then 1 list the second value first.
				foreach (ControlValue controlValue in values.OrderBy(v => v.SortOrder))
				{
					items.Add(controlValue.Value);
				}
				ItemsSource = items;
			}
		}

		public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
		{
			// When As yields null, the selection becomes null.
			SelectedItem = controlValue.As<StringFieldValue2>()?.Value;
		}

		public override Task<FieldValueBase2> GetSelectedValue()
		{
			// A null selection still yields a value object, with a null Value.
			var value = new StringFieldValue2 { Value = SelectedItem };
			return Task.FromResult<FieldValueBase2>(value);
		}

		public override bool IsEmpty => string.IsNullOrEmpty(SelectedItem);
    }
}
