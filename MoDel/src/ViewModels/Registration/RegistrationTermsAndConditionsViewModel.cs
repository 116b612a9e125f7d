/*
 * Backs the registration terms-and-conditions screen. On appearing it loads a localized HTML terms
 * document into Content and restores the agreement flag from the shared RegistrationHandler.Data.
 * Toggling agreement writes the flag back to that shared data. The next command, enabled only when
 * CanNavigate and IsAgreed both hold, sends the collected data to the service, replaces the shared
 * data with the server's copy of the user, and pushes the code request page unless Error was set.
 */
using MoDel.Helpers;
using MoDel.Models;
using MoDel.Resx;
using MoDel.Server.Entities.MobileMembership;
using MoDel.Views;
using P42.Utils;
using System;
using System.Linq;
using System.ServiceModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace MoDel.ViewModels.Registration
{
    public class RegistrationTermsAndConditionsViewModel: ViewModelBase
    {
        #region Inherited

        public override void OnAppearing()
        {
            base.OnAppearing();

            Content = new HtmlWebViewSource { Html = GetTermsAndConditions() };
            // Reading the flag from shared data keeps the checkbox consistent when the page
            // reappears after navigating back.
            IsAgreed = RegistrationHandler.Data.IsAgreedToTaC;
        }

        #endregion

        #region Commands

        public Command NextClickedCommand =>
            new Command(
                AsyncCommand(async () =>
                {
                    await DoRegister();

                    // DoRegister catches every exception and reports it through Error, so HasError
                    // is the only failure signal here.
                    if (!HasError)
                        await Navigation.PushAsync(new RequestCodePage(new RegistrationRequestCodeViewModel()));
                }),
                () => CanNavigate && IsAgreed);

        public Command AgreeClickedCommand => new Command(() =>
        {
            IsAgreed = !IsAgreed;
            RegistrationHandler.Data.IsAgreedToTaC = IsAgreed;
        });

        #endregion

        #region Methods

        async System.Threading.Tasks.Task DoRegister()
        {
            RegistrationData data = RegistrationHandler.Data;

            // Telephone joins prefix and number with no separator, and AgreeToTerms is true only
            // when both the PCP and TaC flags are set.
            MobileUserView userToRegister = new MobileUserView
            {
                Username = data.Username,
                FirstName = data.FirstName,
                LastName = data.LastName,
                Email = data.EmailAddress,
                Telephone = data.PhoneNumberPrefix + data.PhoneNumber,
                AgreeToTerms = data.IsAgreedToPCP && data.IsAgreedToTaC,
                CultureName = App.GetCurrentCultureName(),
            };

            try
            {
                // Busy state is cleared in the finally block, so it resets on both success and
                // failure.
                UpdateIsBusy(true, true);

                MobileUserView registeredUser = await ServiceHelper.Using<XamarinServiceClient, MobileUserView>(
                    async (client) => await client.CreateUserAsync(userToRegister, data.Password));

                // The returned phone is split on spaces: "+12 345 678" gives prefix "+12" and
                // number "345678", while "12345" gives an empty prefix and number "12345".
                string[] phoneParts = registeredUser.Telephone.Split(' ');
                RegistrationData newData = new RegistrationData
                {
                    UserGuid = registeredUser.Guid,
                    Username = registeredUser.Username,
                    FirstName = registeredUser.FirstName,
                    LastName = registeredUser.LastName,
                    EmailAddress = registeredUser.Email,
                    PhoneNumberPrefix = phoneParts.Length > 1 ? phoneParts[0] : "",
                    PhoneNumber = phoneParts.Length > 1 ? String.Join("", phoneParts.Skip(1)) : phoneParts.Length > 0 ? phoneParts[0] : ""
                };

                // Password and agreement flags are not copied into newData.
                RegistrationHandler.Data = newData;
                Error = null;
            }
            catch (FaultException<MoDel.Framework.Faults.SecurityFault> sfe)
            {
                // The security fault's message is mapped to a user-facing error text.
                Error = Security.SecurityErrorsHelper.GetErrorDetailsFromCode(sfe.Detail.Message);
            }
            catch (Exception )
            {
                Error = TextResources.check_internet_connection;
            }
            finally
            {
                UpdateIsBusy(false, true);
            }
        }

        #endregion

        #region Properties

        HtmlWebViewSource _content;
        public HtmlWebViewSource Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }

        string GetTermsAndConditions()
        {
            return FilesHelper.TryToReadLocalizedResourceContent("MoDel.Resources.TermsAndConditions.TermsAndConditions.html");
        }

        bool _isAgreed;
        public bool IsAgreed
        {
            get => _isAgreed;
            set => SetProperty(ref _isAgreed, value);
        }


        private String _error;
        public String Error
        {
            get => _error;
            // HasError is derived from Error, so its change notification is raised here for bound
            // views.
            set => SetProperty(
                ref _error,
                value,
                onChanged: () => OnPropertyChanged(nameof(HasError)));
        }

        public bool HasError => !String.IsNullOrEmpty(Error);

        #endregion
    }
}
