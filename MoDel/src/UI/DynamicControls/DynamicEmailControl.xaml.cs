/*
 * Email entry field for a dynamic form that hands its state and logic to an EmailViewModel from
 * its binding context, forwarding configuration, read-only state, errors, values and validation to
 * it.
 */
using Forms9Patch;
using System.Threading.Tasks;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicEmailControl : DynamicControlBase, IValidatable
    {
        private readonly ViewModels.EmailViewModel _vm;

        public DynamicEmailControl()
        {
            InitializeComponent();
            // The view model comes from the BindingContext set up by InitializeComponent, so this
            // cast must follow that call.
            _vm = (ViewModels.EmailViewModel)BindingContext;
        }

        public override bool IsEmpty => _vm.IsEmpty;

        protected override async Task OnInitialized()
        {
            await base.OnInitialized();
            // Read-only state is set before Initialize so the view model starts with it.
            _vm.IsReadOnly = IsReadOnly;
            _vm.Initialize(Configuration);
        }

        public override bool RequestFocus()
        {
            bool result = base.RequestFocus();
            if (_vm.EmailControlsVisible)
            {
                // Only focuses the editor when the email controls are visible, and succeeds if
                // either focus call did.
                result |= CustomerEmailEditor.Focus();
            }
            return result;
        }

        public override bool ShouldFocus => _vm.ShouldFocus;

        public override Task<FieldValueBase2> GetSelectedValue()
        {
            var value = _vm.GetSelectedValue(Configuration);
            return Task.FromResult(value);
        }

        public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
        {
            _vm.SetValue(controlValue, fromDataset, Configuration);
        }

        protected override void OnErrorChanged(bool isError)
        {
            base.OnErrorChanged(isError);
            _vm.ErrorMessage = ErrorMessage;
        }

        protected override void OnReadonlyChanged()
        {
            base.OnReadonlyChanged();
            _vm.IsReadOnly = IsReadOnly;
        }

        public string Validate()
        {
            return _vm.Validate(Configuration);
        }

        public override View GetInvalidUIElement()
        {
            // Returns the CC editor whenever the customer email is not flagged invalid.
            return _vm.InvalidCustomerEmail ? (View)CustomerEmailEditor : CustomerEmailCCEditor;
        }
    }
}
