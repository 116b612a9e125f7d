/*
 * Signature-step view model that adds a person name, a signed-for-by name, two yes/no answers and
 * a signing time to the e-mail fields of its base class. Initialize reads a
 * SignatureConfiguration, and only when that configuration carries an EmailControl does it set the
 * answer defaults and pass that nested control to the base. GetSelectedValue and SetValue convert
 * between this state and a SignatureFieldValue2, handing the nested e-mail value to the base
 * methods with the same EmailControl. SignedAt, with DateTimeOffset.MinValue meaning unsigned,
 * drives IsSigned, IsClearEnabled, IsEmpty and the last check in Validate. SetValue runs
 * ClearCommand, so that command has to be assigned before any value is loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using MoDel.Resx;
using MoDel.ViewModels;

using www.ralrador.com.MoDel.Entities;

using Xamarin.Forms;

using FormsCommand = Xamarin.Forms.Command;

namespace MoDel.UI.DynamicControls.ViewModels
{
    /// <summary>
    /// Signature step: person name, signed-for-by, on-behalf-of and driver-details answers, signing
    /// time and the inherited e-mail copy.
    /// </summary>
    public class SignatureViewModel : EmailViewModelBase
    {
        private string _customerName;
        private bool _customerNameVisible;
        private bool _customerNameEditable;
        private string _customerNameHint;
        private bool _signedForByVisible;
        private string _signedForBy;
        private string _signedForByLabel;
        private string _signedForByHint;
        /// <summary>
        /// Both answer fields hold Answer indices and start at 0, which is Answer.Yes, until
        /// Initialize or SetValue assigns them.
        /// </summary>
        private int _driverRecordedDetailsAnswer;
        private int _signOnBehalfOfAnswer;
        private bool _signOnBehalfOfVisible;
        private ICommand _clearCommand;
        /// <summary>
        /// The default DateTimeOffset equals DateTimeOffset.MinValue, so a new instance counts as
        /// unsigned.
        /// </summary>
        private DateTimeOffset _signedAt;
        private bool _invalidCustomerName;
        private bool _invalidSignature;
        private bool _invalidDriverRecordedDetails;
        private bool _invalidSignedForBy;

        public override void Initialize(ControlConfigurationBase configuration)
        {
            // Any other configuration type changes nothing here, and the base e-mail fields are
            // not initialized either.
            if (configuration is SignatureConfiguration config)
            {
                CustomerNameVisible = config.ShowPersonFullName;
                CustomerName = config.PersonName;
                // Must follow setting CustomerName, because an empty name is always editable.
                CheckPersonNameEditable(config);
                // A null or empty hint from the configuration falls back to the resource text.
                CustomerNameHint = string.IsNullOrEmpty(config.PersonNameHint) ? TextResources.hint_customer_name : config.PersonNameHint;
                // An empty SignedForBy in the configuration keeps whatever value is already held
                // instead of clearing it.
                if (!string.IsNullOrEmpty(config.SignedForBy))
                {
                    SignedForBy = config.SignedForBy;
                }

                SignedForByVisible = config.ShowSignedForBy;
                // The label and hint are fixed resource strings whatever the configuration says.
                SignedForByLabel = TextResources.signed_for_by;
                SignedForByHint = TextResources.name;
                SignOnBehalfOfVisible = config.ShowOnBehalfOf;
                // The e-mail and answer defaults are only set when the configuration includes an
                // e-mail control.
                if (config.EmailControl != null)
                {
                    // On-behalf-of defaults to no.
                    SignOnBehalfOfAnswer = Answer.No;
                    // NotSelected makes Validate demand an answer before the step can pass.
                    DriverRecordedDetailsAnswer = Answer.NotSelected;
                    // The base receives the nested e-mail configuration, so _isFocused, which
                    // ShouldFocus reads, comes from that control and not from the signature
                    // configuration.
                    base.Initialize(config.EmailControl);
                }
            }
        }

        /// <summary>
        /// Focus is wanted if any field the user can type into is visible.
        /// </summary>
        public override bool ShouldFocus => _isFocused && ((CustomerNameVisible && CustomerNameEditable) || EmailControlsVisible || SignedForByVisible);

        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        public string CustomerNameHint
        {
            get => _customerNameHint;
            set => SetProperty(ref _customerNameHint, value);
        }

        public bool CustomerNameVisible
        {
            get => _customerNameVisible;
            set => SetProperty(ref _customerNameVisible, value);
        }

        public bool CustomerNameEditable
        {
            get => _customerNameEditable;
            // IsCustomerNameDisabled also depends on IsReadOnly, which is why OnReadonlyChanged
            // raises it as well.
            set => SetProperty(ref _customerNameEditable, value, () => OnPropertyChanged(nameof(IsCustomerNameDisabled)));
        }

        public bool IsCustomerNameDisabled => IsReadOnly || !CustomerNameEditable;

        /// <summary>
        /// Validate never checks this answer; it is read only in GetSelectedValue, and only when an
        /// EmailControl is configured.
        /// </summary>
        public int SignOnBehalfOfAnswer
        {
            get => _signOnBehalfOfAnswer;
            set => SetProperty(ref _signOnBehalfOfAnswer, value);
        }

        public bool SignOnBehalfOfVisible
        {
            get => _signOnBehalfOfVisible;
            set => SetProperty(ref _signOnBehalfOfVisible, value);
        }

        public int DriverRecordedDetailsAnswer
        {
            get => _driverRecordedDetailsAnswer;
            set => SetProperty(ref _driverRecordedDetailsAnswer, value);
        }

        public string SignedForBy
        {
            get => _signedForBy;
            set => SetProperty(ref _signedForBy, value);
        }

        public string SignedForByLabel
        {
            get => _signedForByLabel;
            set => SetProperty(ref _signedForByLabel, value);
        }

        public string SignedForByHint
        {
            get => _signedForByHint;
            set => SetProperty(ref _signedForByHint, value);
        }

        public bool SignedForByVisible
        {
            get => _signedForByVisible;
            set => SetProperty(ref _signedForByVisible, value);
        }

        /// <summary>
        /// MinValue is the "not signed" marker; it shows as an empty string.
        /// </summary>
        public string SignedAtString => SignedAt == DateTimeOffset.MinValue ? "" : SignedAt.DateTime.ToString();

        public DateTimeOffset SignedAt
        {
            get => _signedAt;
            set
            {
                // A new signing time clears the signature error and refreshes every property
                // derived from SignedAt.
                SetProperty(ref _signedAt,
                    value,
                    () =>
                    {
                        InvalidSignature = false;
                        OnPropertyChanged(nameof(SignedAtString));
                        OnPropertyChanged(nameof(IsSigned));
                        OnPropertyChanged(nameof(IsEnabled));
                        OnPropertyChanged(nameof(IsClearEnabled));
                    });
            }
        }

        /// <summary>
        /// Uses the same MinValue test as SignedAtString, so the two always agree.
        /// </summary>
        public bool IsSigned => SignedAt != DateTimeOffset.MinValue;
        public bool IsEnabled => !IsReadOnly;
        public bool IsClearEnabled => IsSigned && !IsReadOnly;

        /// <summary>
        /// Only the signature decides emptiness; name and e-mail fields are ignored.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                // For example, a filled name with no signature is still empty, and a signature
                // with a blank name is not.
                if (!IsSigned)
                {
                    return true;
                }
                return false;
            }
        }

        public ICommand ClearCommand
        {
            get => _clearCommand;
            set => SetProperty(ref _clearCommand, value);
        }

        /// <summary>
        /// Each read builds a new command object, and running it only clears the signature error
        /// flag.
        /// </summary>
        public ICommand SignatureStartedCommand =>
            new FormsCommand(() =>
                {
                    InvalidSignature = false;
                }
            );

        public override FieldValueBase2 GetSelectedValue(ControlConfigurationBase configuration)
        {
            // PersonName is copied even when it is null or empty.
            var signatureValue = new SignatureFieldValue2 { PersonName = CustomerName };
            if (SignedAt != DateTimeOffset.MinValue)
            {
                // DateTime keeps the clock time and drops the offset, so a signature at 14:00
                // +02:00 is stored as 14:00 with an offset of 120.
                signatureValue.CaptureDate = SignedAt.DateTime;
                // The offset is stored in whole minutes, e.g. +05:30 becomes 330.
                signatureValue.CaptureDateOffset = Convert.ToInt32(SignedAt.Offset.TotalMinutes);
            }
            // A null or empty SignedForBy leaves the value's own default in place.
            if (!string.IsNullOrEmpty(SignedForBy))
            {
                signatureValue.SignedForBy = SignedForBy;
            }
            // Throws unless the configuration is a SignatureConfiguration.
            var signatureConfiguration = (SignatureConfiguration)configuration;
            if (signatureConfiguration.EmailControl != null)
            {
                signatureValue.IsSignedOnBehalfOf = SignOnBehalfOfAnswer == Answer.Yes;
                // The base returns null when EmailControl is not an EmailControlConfiguration, and
                // in that case Email is null.
                var email = (EmailFieldValue2)base.GetSelectedValue(signatureConfiguration.EmailControl);
                signatureValue.Email = email;
                // Maps Yes to haulier details, No to shipping details, and anything else
                // (NotSelected) to none.
                if (DriverRecordedDetailsAnswer == Answer.Yes)
                {
                    signatureValue.RecordedDriverDetailsShown = RecordedDriverDetailsShown.BillingHaulierShown;
                }
                else if (DriverRecordedDetailsAnswer == Answer.No)
                {
                    signatureValue.RecordedDriverDetailsShown = RecordedDriverDetailsShown.BillingShippingShown;
                }
                else
                {
                    signatureValue.RecordedDriverDetailsShown = RecordedDriverDetailsShown.NoneShown;
                }
            }

            return signatureValue;
        }

        public override void SetValue(FieldValueBase2 controlValue, bool fromDataset, ControlConfigurationBase configuration)
        {
            // The cast throws for any other value type, while a null value passes the cast and is
            // returned from unchanged.
            var signatureValue = (SignatureFieldValue2)controlValue;
            if (signatureValue == null)
                return;

            // Resets the current signature first, so a value without a capture date stays
            // unsigned; ClearCommand must be assigned before this call.
            ClearCommand.Execute(null);

            // DateTime.MinValue marks a value that was never signed, so SignedAt keeps the cleared
            // state.
            if (signatureValue.CaptureDate != DateTime.MinValue)
            {
                // A missing offset is read as zero, i.e. UTC.
                SignedAt = new DateTimeOffset(signatureValue.CaptureDate, TimeSpan.FromMinutes(signatureValue.CaptureDateOffset.GetValueOrDefault()));
            }

            if (signatureValue.PersonName != null)
            {
                CustomerName = signatureValue.PersonName;
                // Editability is recomputed only for values that did not come from the dataset.
                if (!fromDataset)
                {
                    CheckPersonNameEditable(configuration);
                }
            }

            if (signatureValue.SignedForBy != null)
            {
                SignedForBy = signatureValue.SignedForBy;
            }

            // This cast throws unless the configuration is a SignatureConfiguration, and it runs
            // after name and signature have already been loaded.
            var signatureConfiguration = (SignatureConfiguration)configuration;
            if (signatureConfiguration.EmailControl != null)
            {
                // This answer is always overwritten, unlike the driver-details answer below.
                if (signatureValue.IsSignedOnBehalfOf)
                {
                    SignOnBehalfOfAnswer = Answer.Yes;
                }
                else
                {
                    SignOnBehalfOfAnswer = Answer.No;
                }

                // Any other stored value leaves the current answer unchanged.
                if (signatureValue.RecordedDriverDetailsShown == RecordedDriverDetailsShown.BillingHaulierShown)
                {
                    DriverRecordedDetailsAnswer = Answer.Yes;
                }

                if (signatureValue.RecordedDriverDetailsShown == RecordedDriverDetailsShown.BillingShippingShown)
                {
                    DriverRecordedDetailsAnswer = Answer.No;
                }

                var email = signatureValue.Email;
                if (email != null)
                {
                    // The base may set ReceiveEmailAnswer to no, for a hidden control or a stored
                    // disabled value, and then it does not load the addresses.
                    base.SetValue(email, fromDataset, signatureConfiguration.EmailControl);
                }
            }
        }

        private void CheckPersonNameEditable(ControlConfigurationBase configuration)
        {
            // An empty name is always editable so it can be filled in; otherwise the configuration
            // decides.
            var isEditable = string.IsNullOrEmpty(CustomerName) || ((SignatureConfiguration)configuration).IsPersonNameEditable;
            // Raising the change also refreshes IsCustomerNameDisabled through the setter.
            CustomerNameEditable = isEditable;
        }

        public bool InvalidCustomerName
        {
            get => _invalidCustomerName;
            set => SetProperty(ref _invalidCustomerName, value);
        }

        public bool InvalidSignature
        {
            get => _invalidSignature;
            set => SetProperty(ref _invalidSignature, value);
        }

        public bool InvalidDriverRecordedDetails
        {
            get => _invalidDriverRecordedDetails;
            set => SetProperty(ref _invalidDriverRecordedDetails, value);
        }

        public bool InvalidSignedForBy
        {
            get => _invalidSignedForBy;
            set => SetProperty(ref _invalidSignedForBy, value);
        }

        /// <summary>
        /// Checks run in a fixed order and return the first error; all flags are cleared first so
        /// only that field is marked.
        /// </summary>
        public override string Validate(ControlConfigurationBase configuration)
        {
            InvalidCustomerEmail = false;
            InvalidCustomerEmailCC = false;
            InvalidCustomerName = false;
            InvalidSignature = false;
            InvalidDriverRecordedDetails = false;
            InvalidSignedForBy = false;
            // IsNullOrEmpty lets a name of only spaces pass, whereas SignedForBy below uses
            // IsNullOrWhiteSpace, so " " fails only there.
            if (CustomerNameVisible && string.IsNullOrEmpty(CustomerName))
            {
                InvalidCustomerName = true;
                return TextResources.err_mandatory_field_not_filled;
            }

            if (SignedForByVisible && string.IsNullOrWhiteSpace(SignedForBy))
            {
                InvalidSignedForBy = true;
                return TextResources.err_mandatory_field_not_filled;
            }

            // E-mail checks and the driver-details answer apply only when the e-mail fields are
            // visible.
            if (configuration is SignatureConfiguration signatureConfiguration
                && signatureConfiguration.EmailControl != null
                && EmailControlsVisible)
            {
                // The base clears the e-mail flags again and returns null when the receive answer
                // is no or the e-mail control is hidden.
                var result = base.Validate(signatureConfiguration.EmailControl);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }

                // This check runs only after the e-mail addresses pass, so an invalid address is
                // reported before the missing answer.
                if (DriverRecordedDetailsAnswer == Answer.NotSelected)
                {
                    InvalidDriverRecordedDetails = true;
                    return TextResources.err_mandatory_field_not_filled;
                }
            }

            // The signature is checked last, so a missing name or e-mail error is reported before
            // a missing signature.
            if (!IsSigned)
            {
                InvalidSignature = true;
                return TextResources.err_signature_required;
            }

            return null;
        }

        /// <summary>
        /// Every property that includes IsReadOnly must be refreshed here.
        /// </summary>
        protected override void OnReadonlyChanged()
        {
            // The base hook has an empty body but is still called, so any logic added there later
            // keeps running.
            base.OnReadonlyChanged();
            OnPropertyChanged(nameof(IsEnabled));
            OnPropertyChanged(nameof(IsClearEnabled));
            OnPropertyChanged(nameof(IsCustomerNameDisabled));
        }
    }
}
