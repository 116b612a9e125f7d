/*
 * State for an email block made of a main address, a CC address and a yes/no question on whether
 * to receive email. Initialize sets the defaults from an email configuration, SetValue loads a
 * stored value, Validate checks the entered addresses, and GetSelectedValue builds the value to
 * store. A default CC address is taken out of the editable CC field when a value is loaded and put
 * back in front of it when the value is read. Computed properties such as IsEmailCCVisible and
 * HasError are refreshed through the callbacks passed to SetProperty by the properties they depend
 * on.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MoDel.Helpers;
using MoDel.Resx;
using MoDel.ViewModels;

using www.ralrador.com.MoDel.Entities;

namespace MoDel.UI.DynamicControls.ViewModels
{
    public abstract class EmailViewModelBase : ViewModelBase
    {
        protected static class Answer
        {
            /// <summary>
            /// The Yes and No values match the positions of yes and no in Answers; -1 is not a
            /// position in that list.
            /// </summary>
            public const int NotSelected = -1;
            public const int Yes = 0;
            public const int No = 1;
        }

        private bool _emailControlsVisible;
        private string _customerEmail;
        private string _customerEmailHint;
        private string _customerEmailCC;
        private string _customerEmailCCHint;
        private string _receiveEmailQuestion;
        private bool _receiveEmailQuestionVisible;
        private int _receiveEmailAnswer;
        /// <summary>
        /// Set from the configuration in Initialize and read by subclasses in ShouldFocus.
        /// </summary>
        protected bool _isFocused;
        private bool _isEmailCcDisabled;
        private string _errorMessage;
        private bool _invalidCustomerEmail;
        private bool _invalidCustomerEmailCc;
        private bool _isReadOnly;
        /// <summary>
        /// Static, so a single Regex is built from Constants.EMAIL_REGEX and shared by all
        /// instances.
        /// </summary>
        private static readonly Regex EMAIL_ADDRESS_PATTERN = new Regex(Constants.EMAIL_REGEX);
        private bool _isCustomerEmailFocused;
        private bool _isCustomerEmailCcFocused;

        public abstract bool ShouldFocus { get; }

        private string _hiddenCustomerEmailCC = string.Empty;

        /// <summary>
        /// Has no change notification. It holds the default CC address that SetEmailValues removed
        /// from CustomerEmailCC, and GetSelectedValue puts it back.
        /// </summary>
        public string HiddenCustomerEmailCC
        {
            get => _hiddenCustomerEmailCC;
            set
            {
                _hiddenCustomerEmailCC = value;
            }
        }

        public bool EmailControlsVisible
        {
            get => _emailControlsVisible;
            set => SetProperty(ref _emailControlsVisible, value);
        }

        public string CustomerEmail
        {
            get => _customerEmail;
            set => SetProperty(ref _customerEmail, value);
        }

        public string CustomerEmailHint
        {
            get => _customerEmailHint;
            set => SetProperty(ref _customerEmailHint, value);
        }

        public bool IsCustomerEmailFocused
        {
            get => _isCustomerEmailFocused;
            set => SetProperty(ref _isCustomerEmailFocused, value);
        }

        public bool IsCustomerEmailCCFocused
        {
            get => _isCustomerEmailCcFocused;
            set => SetProperty(ref _isCustomerEmailCcFocused, value);
        }

        public string CustomerEmailCC
        {
            get => _customerEmailCC;
            set => SetProperty(ref _customerEmailCC, value);
        }

        public string CustomerEmailCCHint
        {
            get => _customerEmailCCHint;
            set => SetProperty(ref _customerEmailCCHint, value);
        }

        public string ReceiveEmailQuestion
        {
            get => _receiveEmailQuestion;
            set => SetProperty(ref _receiveEmailQuestion, value);
        }

        public bool ReceiveEmailQuestionVisible
        {
            get => _receiveEmailQuestionVisible;
            set => SetProperty(ref _receiveEmailQuestionVisible, value);
        }

        public int ReceiveEmailAnswer
        {
            get => _receiveEmailAnswer;
            set
            {
                // IsEmailCCVisible and IsReceiveEmailAnswerYes are computed from the answer, so
                // the callback raises their notifications too.
                SetProperty(ref _receiveEmailAnswer, value,
                    () =>
                    {
                        OnPropertyChanged("IsEmailCCVisible");
                        OnPropertyChanged("IsReceiveEmailAnswerYes");
                    });
            }
        }

        public bool IsEmailCCDisabled
        {
            get => _isEmailCcDisabled;
            set
            {
                SetProperty(ref _isEmailCcDisabled, value, () => { OnPropertyChanged("IsEmailCCVisible"); });
            }
        }

        public bool IsReceiveEmailAnswerYes =>
            ReceiveEmailAnswer == Answer.Yes;

        /// <summary>
        /// True only when CC is not disabled and the answer is Yes.
        /// </summary>
        public bool IsEmailCCVisible =>
            !IsEmailCCDisabled && ReceiveEmailAnswer == Answer.Yes;

        /// <summary>
        /// Builds a new list on each read, with yes first and no second, matching Answer.Yes and
        /// Answer.No.
        /// </summary>
        public List<string> Answers =>
            new List<string> { TextResources.yes, TextResources.no };

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value, () => { OnPropertyChanged("HasError"); });
        }

        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);

        public bool IsReadOnly
        {
            get => _isReadOnly;
            set
            {
                SetProperty(ref _isReadOnly, value, OnReadonlyChanged);
            }
        }

        protected virtual void OnReadonlyChanged()
        {
        }

        public virtual bool IsEmpty => false;

        public virtual void Initialize(ControlConfigurationBase configuration)
        {
            // Every configuration type sets the focus flag, but only an email configuration fills
            // the fields; any other type just hides the controls.
            _isFocused = configuration.IsFocused;
            if (configuration is EmailControlConfiguration emailControl)
            {
                EmailControlsVisible = !emailControl.Hidden;
                CustomerEmail = emailControl.InitialEmail;
                // When the configuration marks the address as optional, the hint gets the text
                // "(optional)" in brackets after it.
                CustomerEmailHint = emailControl.InitialEmailOptionalHint ? $"{TextResources.hint_customer_email} ({TextResources.optional})" : TextResources.hint_customer_email;
                CustomerEmailCC = emailControl.InitialEmailCC;
                CustomerEmailCCHint = emailControl.CCEmailOptionalHint ? $"{TextResources.hint_cc} ({TextResources.optional})" : TextResources.hint_cc;
                IsEmailCCDisabled = false;
                ReceiveEmailQuestionVisible = false;
                // Each email initialization starts with CC enabled, the question hidden and the
                // answer Yes, so the CC field is visible.
                ReceiveEmailAnswer = Answer.Yes;
            }
            else
            {
                EmailControlsVisible = false;
            }
        }

        public virtual FieldValueBase2 GetSelectedValue(ControlConfigurationBase configuration)
        {
            if (!(configuration is EmailControlConfiguration))
                return null;
            var ccemail = HiddenCustomerEmailCC;
            // Example: hidden "d@x" and CC "u@y" give "d@x;u@y"; hidden empty and CC "u@y" give
            // "u@y"; a blank CC leaves only the hidden value.
            if (!string.IsNullOrWhiteSpace(CustomerEmailCC) && !string.IsNullOrWhiteSpace(ccemail))
                ccemail = $"{ccemail};{CustomerEmailCC}";
            else if (!string.IsNullOrWhiteSpace(CustomerEmailCC))
                ccemail = CustomerEmailCC;
            // Disabled is true whenever the answer is not Yes.
            return new EmailFieldValue2 { Email = CustomerEmail, EmailCC = ccemail, Disabled = ReceiveEmailAnswer != Answer.Yes };
        }

        public virtual void SetValue(FieldValueBase2 controlValue, bool fromDataset, ControlConfigurationBase configuration)
        {
            // Nothing changes unless both the configuration and the value are email types.
            if (configuration is EmailControlConfiguration emailConfiguration
                && controlValue is EmailFieldValue2 emailValue)
            {
                if (emailConfiguration.Hidden || emailValue.Disabled)
                {
                    // Hidden or disabled values set the answer to No and load no addresses.
                    ReceiveEmailAnswer = Answer.No;
                }
                else
                {
                    if (emailConfiguration.DefaultAnswerNo)
                    {
                        ReceiveEmailAnswer = Answer.No;
                    }
                    else
                    {
                        ReceiveEmailAnswer = Answer.Yes;
                    }

                    SetEmailValues(emailValue);
                }
                // These run on both branches, so a blank or whitespace-only incoming value clears
                // the field to null even after SetEmailValues copied it.
                if (string.IsNullOrWhiteSpace(emailValue.EmailCC))
                    CustomerEmailCC = null;
                if (string.IsNullOrWhiteSpace(emailValue.Email))
                    CustomerEmail = null;
            }
        }

        private void SetEmailValues(EmailFieldValue2 emailValue)
        {
            CustomerEmail = emailValue.Email;
            CustomerEmailCC = emailValue.EmailCC;
            // The hidden CC must be set before the replace below, which uses it as the text to
            // strip.
            HiddenCustomerEmailCC = emailValue.DefaultCCEmail != null ? emailValue.DefaultCCEmail : string.Empty;
            if (emailValue.EmailCC != null)
            {
                // Regex.Escape makes the default address match as literal text, and every copy of
                // it is removed. Example: "d@x;u@y" with default "d@x" becomes ";u@y", and the
                // TrimStart below turns that into "u@y".
                CustomerEmailCC = Regex.Replace(emailValue.EmailCC,
                    Regex.Escape(HiddenCustomerEmailCC), string.Empty);
                CustomerEmailCC = CustomerEmailCC.TrimStart(new[] { ';' });
            }
        }

        protected bool ValidateEmail(string givenEmails)
        {
            var isValidEmail = false;
            var emails = givenEmails.Split(new[] { ',', ';' });
            foreach (var email in emails)
            {
                var trimmedEmail = email.Trim();

                isValidEmail = EMAIL_ADDRESS_PATTERN.IsMatch(trimmedEmail);
                if (!isValidEmail)
                {
                    break;
                }
            }
            return isValidEmail;
        }

        public bool InvalidCustomerEmail
        {
            get => _invalidCustomerEmail;
            set => SetProperty(ref _invalidCustomerEmail, value);
        }

        public bool InvalidCustomerEmailCC
        {
            get => _invalidCustomerEmailCc;
            set => SetProperty(ref _invalidCustomerEmailCc, value);
        }

        /// <summary>
        /// The main address, when given, and the CC field are checked here.
        /// </summary>
        public virtual string Validate(ControlConfigurationBase configuration)
        {
            // Both flags are cleared on every call so that a flag from an earlier failure does not
            // stay set after the input is corrected.
            InvalidCustomerEmail = false;
            InvalidCustomerEmailCC = false;
            // A No answer or a hidden email configuration skips all checks; null means the input
            // is valid.
            if (ReceiveEmailAnswer == Answer.No || (configuration is EmailControlConfiguration emailControl && emailControl.Hidden))
                return null;
            // A failing main address returns its error at once, so the CC field is not checked on
            // that call.
            if (!string.IsNullOrEmpty(CustomerEmail) && !ValidateEmail(CustomerEmail))
            {
                InvalidCustomerEmail = true;
                return TextResources.err_email_incorrect;
            }
            if (string.IsNullOrEmpty(CustomerEmailCC))
                return null;

            if (!ValidateEmail(CustomerEmailCC))
            {
                InvalidCustomerEmailCC = true;
                return TextResources.err_email_incorrect;
            }

            return null;
        }
    }
}
