/*
 * Handles the phone step of registration. A fixed list of prefixes, the number and a UK/EU
 * delivery choice are restored from RegistrationHandler.Data when the page appears. Next runs
 * attribute validation, then a per-country digit count check that adds to the same Errors
 * dictionary. Only when both leave it empty does it store the prefix, the number without one
 * leading zero and the delivery flag, and then push the email page. CheckboxChangedCommand sets
 * the delivery flag, and ISEUDelivery is kept as its inverse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MoDel.AttributeValidators;
using MoDel.Data;
using MoDel.Helpers;
using MoDel.Resx;
using MoDel.Views.Registration;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MoDel.ViewModels.Registration
{
    public class RegistrationEnterPhoneNumberViewModel : ViewModelBase
    {
        private PhonePrefixItem _phonePrefix;
        private string _phoneNumber;
        private bool _isUKDelivery;

        public Dictionary<string, string> Errors { get; private set; }

        /// <summary>
        /// The last entry has an empty Value and Contry, which IsNumberValidForCountry treats like
        /// UK. The first entry, UK, is the fallback selection.
        /// </summary>
        public List<PhonePrefixItem> PhonePrefixes { get; set; } = new List<PhonePrefixItem>()
        {
            new PhonePrefixItem()
            {
                IconSource = "unitedkingdom.png",
                Label = "UK (+44)",
                Value = "+44",
                Contry = "UK",
            },
            new PhonePrefixItem()
            {
                IconSource = "france.png",
                Label = "FR (+33)",
                Value = "+33",
                Contry = "FR",
            },
            new PhonePrefixItem()
            {
                IconSource = "germany.png",
                Label = "DE (+49)",
                Value = "+49",
                Contry = "DE",
            },
            new PhonePrefixItem()
            {
                IconSource = "netherlands.png",
                Label = "NL (+31)",
                Value = "+31",
                Contry = "NL",
            },
            new PhonePrefixItem()
            {
                IconSource = "italy.png",
                Label = "IT (+39)",
                Value = "+39",
                Contry = "IT",
            },
            new PhonePrefixItem()
            {
                IconSource = "other_flag.png",
                Label = TextResources.v4_other,
                Value = "",
                Contry = "",
            },
        };

        public PhonePrefixItem PhonePrefix
        {
            get => _phonePrefix;
            set => SetProperty(ref _phonePrefix, value);
        }

        [Required("v4_err_phone_empty")]
        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public bool IsUKDelivery
        {
            get => _isUKDelivery;
            // The callback raises the change for ISEUDelivery, because that property is derived
            // from this field and has no setter of its own.
            set => SetProperty(ref _isUKDelivery, value, () => OnPropertyChanged(nameof(ISEUDelivery)));
        }

        public bool ISEUDelivery => !_isUKDelivery;

        public override void OnAppearing()
        {
            base.OnAppearing();

            // A stored prefix is looked up only when a number was saved. A saved prefix that
            // matches no entry's Value falls back to the UK entry.
            if (!string.IsNullOrEmpty(RegistrationHandler.Data.PhoneNumber))
                PhonePrefix = PhonePrefixes.FirstOrDefault(p => p.Value == RegistrationHandler.Data.PhoneNumberPrefix) ?? PhonePrefixes[0];
            else
                PhonePrefix = PhonePrefixes[0];

            PhoneNumber = RegistrationHandler.Data.PhoneNumber;
            // Data.IsUKDelivery is nullable; with no stored choice the page starts on UK delivery.
            IsUKDelivery = RegistrationHandler.Data.IsUKDelivery ?? true;
        }

        public Command NextClickedCommand => new Command(AsyncCommand(async () =>
        {
            Errors = AttributeValidator.ValidateProperties(this);
            // Must run after ValidateProperties, because it reads and adds to the dictionary that
            // call returns. The single notification afterwards then shows both kinds of error.
            DoCustomValidations();
            OnPropertyChanged(nameof(Errors));

            if (Errors.Count == 0)
            {
                RegistrationHandler.Data.PhoneNumberPrefix = PhonePrefix.Value;
                // The saved number has a leading zero removed, while the prefix is kept separately
                // in PhoneNumberPrefix.
                RegistrationHandler.Data.PhoneNumber = SanitizeMobileNumber(PhoneNumber);
                RegistrationHandler.Data.IsUKDelivery = IsUKDelivery;

                await Navigation.PushAsync(new RegistrationEnterEmailPage());
            }
        }), CanExecuteCommand);

        /// <summary>
        /// Only the string parameters "UK" and "EU" change the flag; any other parameter leaves it
        /// as it is.
        /// </summary>
        public Command CheckboxChangedCommand => new Command(param =>
        {
            if (param is string strParam && strParam == "UK")
                IsUKDelivery = true;
            else if (param is string strParam2 && strParam2 == "EU")
                IsUKDelivery = false;
        });


        private void DoCustomValidations()
        {
            // Skipped when either field already has an error, so a number that failed its Required
            // check is not counted.
            if (!Errors.ContainsKey(nameof(PhonePrefix)) && !Errors.ContainsKey(nameof(PhoneNumber)))
            {
                Regex rgx = new Regex("\\d+");
                MatchCollection matches = rgx.Matches(PhoneNumber);
                // Counts only digits: the regex takes each run of digits, the runs are joined, and
                // the characters are counted. For "07911 123-456" the runs are "07911", "123" and
                // "456", giving 11.
                var phoneNumberCharertsCount = string.Join("", matches.Cast<Match>().Select(match => match.Value)).Count();

                if (!IsNumberValidForCountry(PhonePrefix.Contry, phoneNumberCharertsCount))
                {
                    Errors[nameof(PhoneNumber)] = TextResources.v4_err_invalid_phone_number;
                }

            }
        }
        /// <summary>
        /// Allowed digit counts are inclusive: UK or an empty country 10 to 11, IT 9 to 10, and
        /// every other country 8 to 10. The count includes any leading zero, which is only removed
        /// later when saving.
        /// </summary>
        private bool IsNumberValidForCountry(string country, int numberCount)
        {
            switch (country)
            {
                case "UK":
                case "":
                    return numberCount >= 10 && numberCount <= 11;
                case "IT":
                    return numberCount >= 9 && numberCount <= 10;
                default:
                    return numberCount >= 8 && numberCount <= 10;
            }
        }

        private string SanitizeMobileNumber(string number)
        {
            // Removes a single leading "0", so "07911123456" becomes "7911123456". A number that
            // starts with anything else is returned unchanged.
            return number.StartsWith("0") ? number.Substring(1) : number;
        }
    }
}
