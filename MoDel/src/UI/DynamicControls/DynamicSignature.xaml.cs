/*
 * Hosts a signature-capture field whose state lives in a SignatureViewModel taken from the XAML
 * binding context. The control forwards configuration, read-only and error changes to that view
 * model and asks it about emptiness, focus and validation. Reading a value combines the view
 * model's field value with the drawn image and, when available, the device position. Writing a
 * value pushes it into the view model and redraws any stored image.
 */
using System.Threading.Tasks;
using MoDel.UI.DynamicControls.ViewModels;
using Plugin.Geolocator.Abstractions;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicSignature : DynamicControlBase, IValidatable
    {
        private readonly SignatureViewModel _vm;

        public DynamicSignature()
        {
            InitializeComponent();
            // The cast relies on the XAML setting a SignatureViewModel as the binding context, so
            // it must come after InitializeComponent.
            _vm = (SignatureViewModel)BindingContext;
        }

        public override bool IsEmpty => _vm.IsEmpty;

        protected override async Task OnInitialized()
        {
            await base.OnInitialized();
            _vm.IsReadOnly = IsReadOnly;
            _vm.Initialize(this.Configuration);
        }

        public override bool RequestFocus()
        {
            var foc = base.RequestFocus();
            // Only the first editor that qualifies in this order is focused, and its result is
            // ORed with the base result, so true means either one succeeded.
            if (_vm.CustomerNameVisible && _vm.CustomerNameEditable)
                foc |= CustomerNameEditor.Focus();
            else if (_vm.EmailControlsVisible)
                foc |= CustomerEmailEditor.Focus();
            else if (_vm.SignedForByVisible)
                foc |= SignedForByEditor.Focus();
            return foc;
        }

        public override bool ShouldFocus => _vm.ShouldFocus;

        public override async Task<FieldValueBase2> GetSelectedValue()
        {
            var position = await MoDel.Helpers.LocationHelper.GetCurrentPosition(5);

            var value = (SignatureFieldValue2) _vm.GetSelectedValue(Configuration);
            // A SignedAt of MinValue is treated as no signature, so no image is attached; a null
            // position leaves Location unset.
            if (_vm.SignedAt != System.DateTimeOffset.MinValue)
            {
                value.EncodedImage = SignatureView.GetEncodedImage();
            }
            if (position != null)
            {
                value.Location = new LocationCoordinates { Latitude = position.Latitude, Longitude = position.Longitude };
            }
            return value;
        }

        public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
        {
            _vm.SetValue(controlValue, fromDataset, Configuration);
            // controlValue must be a SignatureFieldValue2 or the cast throws; a null or empty
            // image leaves the current drawing as it is.
            var image = ((SignatureFieldValue2)controlValue).EncodedImage;
            if (!string.IsNullOrEmpty(image))
            {
                SignatureView.SetImage(image);
            }
        }

        protected override void OnErrorChanged(bool isError)
        {
            base.OnErrorChanged(isError);
            _vm.ErrorMessage = this.ErrorMessage;
        }

        protected override void OnReadonlyChanged()
        {
            base.OnReadonlyChanged();
            _vm.IsReadOnly = IsReadOnly;
        }

        public string Validate()
        {
            return _vm.Validate(this.Configuration);
        }

        public override View GetInvalidUIElement()
        {
            // Checks run in a fixed order, so the first invalid part wins; with no flag set the
            // signature area itself is returned.
            if (_vm.InvalidCustomerName) return CustomerNameEditor;
            else if (_vm.InvalidCustomerEmail) return CustomerEmailEditor;
            else if (_vm.InvalidCustomerEmailCC) return CustomerEmailCCEditor;
            else if (_vm.InvalidDriverRecordedDetails) return InvalidDriverRecordedDetailsElement;
            else if (_vm.InvalidSignedForBy) return SignedForByEditor;
            else return InvalidSignatureElement;

        }


    }

}
