/*
 * A checkbox control that holds one boolean state, sets it from the configured initial text or
 * from an incoming field value, and reports it back as a boolean field value. An unchecked box
 * counts as empty.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicCheckbox : DynamicControlTemplate
    {
        bool _isChecked;
        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        /// <summary>
        /// Unchecked means empty, so a stored false reads the same as no input.
        /// </summary>
        public override bool IsEmpty => !IsChecked;

        public DynamicCheckbox()
        {
            InitializeComponent();
            // Points the XAML content's bindings at this control, so the checkbox reads IsChecked.
            Content.BindingContext = this;
        }

        protected override async Task OnInitialized()
        {
            await base.OnInitialized();
            // Other configuration types carry no initial data and leave the box unchecked.
            if (Configuration is TextControlConfiguration configuration)
            {
                string value = configuration.InitialData;
                SetValue(value);
            }
        }

        void SetValue(string value)
        {
            // Only "true" or "false", in any letter case, parse. Other text, such as "1", leaves
            // IsChecked as it was.
            if (bool.TryParse(value, out bool result))
                IsChecked = result;
        }

        public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
        {
            // Any other value type leaves the state unchanged.
            switch (controlValue)
            {
                case BoolFieldValue2 boolValue:
                    IsChecked = boolValue.Value;
                    break;
                case StringFieldValue2 stringValue:
                    SetValue(stringValue.Value);
                    break;
            }
        }

        public override Task<FieldValueBase2> GetSelectedValue()
        {
            // False is returned as a value rather than as empty.
            var value = new BoolFieldValue2 { Value = IsChecked };
            return Task.FromResult((FieldValueBase2)value);
        }
    }

}
