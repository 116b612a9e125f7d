/*
 * Backs the driver profile screen. It fills the editable fields from the signed-in identity, then
 * loads and decrypts the stored profile photo in the background. It validates edits, saves them
 * through the service client and can delete the account. Saving runs TriggerValidation, maps the
 * current identity to a MobileUserView and calls UpdateDriverProfileAsync. If a new photo path was
 * set, the update waits until the upload popup reports success. _photoPath, written by the photo
 * commands and read by save, and GlobalErrorMessage, written on service failures, are the state
 * these paths share.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using MoDel.AttributeValidators;
using MoDel.DataLayer.Entities.Geolocation;
using MoDel.Data;
using MoDel.Framework.Faults;
using MoDel.Helpers;
using MoDel.Loaders;
using MoDel.Resx;
using MoDel.Security;
using MoDel.Server.Entities.MobileMembership;
using MoDel.Views;
using MoDel.Views.Popup;
using Plugin.InputKit.Shared.Extensions;
using Plugin.Media;
using Plugin.LocalNotification;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;
using MoDel.DataLayer.Entities;
using MoDel.ViewModels.Popup;

namespace MoDel.ViewModels
{
    public class DriverProfileViewModel : ViewModelBase
    {
        /// <summary>
        /// Set through the field, not the PhotoSource setter, so IsPhotoTaken stays false while
        /// this placeholder is shown; the string converts to an ImageSource through Xamarin.Forms'
        /// implicit conversion.
        /// </summary>
        ImageSource _photoSource = (ImageSource)AddPhotoPng;

        readonly PhotoHelper _photoHelper;
        /// <summary>
        /// Null until a photo is taken; save uses a non-null value to decide whether to upload a
        /// photo before updating the profile.
        /// </summary>
        string _photoPath;
        string _globalErrorMessage;

        /// <summary>
        /// Subscribed in OnAppearing and unsubscribed in OnDisappearing, so those two overrides
        /// must stay paired.
        /// </summary>
        PasswordExpirationChecker _passwordExpirationChecker;
        string _firstLastName;
        string _username;
        string _emailAddress;
        string _mobileNumber;

        const string AddPhotoPng = "ic_add_a_photo.png";
        /// <summary>
        /// Captured once at construction; deletion reads Guid and Username from it, while save
        /// re-reads App.CurrentPrincipal instead.
        /// </summary>
        readonly MobileUserIdentity _identity;
        bool _isPhotoTaken;
        bool _isScrollViewVisible;
        string _publicToken;
        bool _isPhotoLoading;
        bool _isDriverProfileVisible;

        public DriverProfileViewModel()
        {
            // Spinner on and profile hidden until the finally block of GetProfileImageSource flips
            // both.
            IsPhotoLoading = true;
            IsDriverProfileVisible = false;

            var mobileUserPrincipal = App.CurrentPrincipal;
            // The principal's identity must be a MobileUserIdentity; otherwise the `as` cast gives
            // null and the property reads below throw.
            _identity = mobileUserPrincipal.Identity as MobileUserIdentity;

            _passwordExpirationChecker = ContextFactory.GetService<PasswordExpirationChecker>(App.CreateScope());

            Username = _identity.Username;
            FirstLastname = _identity.FullName;
            EmailAddress = _identity.Email;
            MobileNumber = _identity.Telephone;
            PublicToken = _identity.PublicToken;
            _photoHelper = App.GetService<PhotoHelper>();

            // Posted to the main thread and not awaited, so the constructor returns before the
            // photo has loaded.
            App.BeginInvokeOnMainThread(async () => await GetProfileImageSource());


            SaveClickedCommand = new Command(AsyncCommand(async () =>
            {
                if (TriggerValidation())
                {
                    // Reading the principal at click time picks up any identity replaced by
                    // App.SetIdentity after an earlier save.
                    var currentPrincipal = App.CurrentPrincipal;
                    MobileUserIdentity identity = currentPrincipal.Identity as MobileUserIdentity;

                    // Kept aside so UpdateDriverProfileAsync can hand the same hash to
                    // App.SetIdentity with the refreshed user.
                    var pwdHash = identity.PasswordHash;
                    // Mapping from the identity carries over every field this screen does not
                    // edit; the lines below overwrite only the edited ones.
                    var mobileUser = Mapper.Map<MobileUserView>(identity);

                    // The first word is the first name and the rest the last name: "Anna Maria Lopez"
                    // saves FirstName "Anna" and LastName "Maria Lopez". With a single word, LastName
                    // is empty.
                    var firstLastName = FirstLastname.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    mobileUser.Username = Username;
                    mobileUser.FirstName = firstLastName[0];
                    mobileUser.LastName = string.Join(" ", firstLastName.Skip(1));
                    mobileUser.Email = EmailAddress;
                    mobileUser.Telephone = MobileNumber;

                    if(_photoPath != null)
                    {
                        // A fresh GUID per upload, passed both to the upload popup and in the
                        // saved profile, so the two refer to the same photo.
                        mobileUser.PhotoGuid = Guid.NewGuid();
                        DriverProfilePhotoUploadPopupPage page = new DriverProfilePhotoUploadPopupPage(_photoPath, mobileUser.PhotoGuid.Value);

                        // Handled once; the profile is saved only when the upload returned an
                        // identity and its view model shows success, otherwise nothing is saved
                        // and this view stays open.
                        MessagingCenterHelper.SubscribeOnce<DriverPhotoUploadViewModel, MobileUserIdentity>(this, "DriverProfilePhotoUpdated", async (pSender, result) =>
                        {
                            if (result != null && pSender.IsSuccessMessageVisible)
                            {
                                if (await UpdateDriverProfileAsync(mobileUser, pwdHash))
                                    await CloseView();
                            }
                        }, null);

                        // Pushed after subscribing so the upload result cannot arrive before the
                        // handler exists.
                        await PopupNavigation.Instance.PushAsync(page);
                    }
                    else
                    {
                        if (await UpdateDriverProfileAsync(mobileUser, pwdHash))
                            await Navigation.PopAsync();
                    }
                }

            }), canExecute: CanExecuteCommand);

            // The popup push is not awaited; the command returns at once.
            ResetPasswordClickedCommand = new Command(() =>
            {
                PopupNavigation.Instance.PushAsync(new ResetPasswordPopupView());

            }, canExecute: CanExecuteCommand);

            // Asks for the email address in a popup. Only after the server confirms deletion is
            // local data wiped, preferences cleared and the app sent back to login.
            OpenDeleteProfileCommand = new Command(async () =>
            {
                var page = new EditTextPopupPage(TextResources.AccountDeletion, TextResources.AccountDeletionMessage, null,
                    TextResources.v4_email_address, TextResources.err_email_incorrect);

                // On an empty or malformed email the handler marks the text invalid and returns
                // without closing, so the user can correct it and confirm again.
                MessagingCenterHelper.Subscribe<EditTextViewModel, bool>(this, page, "EditTextClosed", async (sender, isConfirmed) =>
                {
                    if (isConfirmed)
                    {
                        var email = sender.Text;
                        if (string.IsNullOrWhiteSpace(email) || !IsValid(email))
                        {
                            sender.InvalidText = true;
                            return;
                        }

                        // Service failures set GlobalErrorMessage and yield false, which simply
                        // closes the popup below.
                        var result = await ServiceHelper.Using<XamarinServiceClient, bool>(async client =>
                        {
                            try
                            {
                                return await client.DeleteMobileUserAsync(email);
                            }
                            catch (FaultException<SecurityFault> e)
                            {
                                GlobalErrorMessage = SecurityErrorsHelper.GetErrorDetailsFromCode(e.Detail.Message, null);
                                return false;
                            }
                            catch (Exception)
                            {
                                GlobalErrorMessage = TextResources.check_internet_connection;
                                return false;
                            }
                        });

                        if (result)
                        {
                            var userGuid = _identity.Guid;
                            using (var scope = App.CreateScope())
                            {
                                // Shown over the screen while local rows are removed, and taken
                                // down after the save.
                                var loadingPopup = new LoadingPopupPage();
                                await PopupNavigation.Instance.PushAsync(loadingPopup);

                                var context = ContextFactory.GetDataContext(scope);

                                // Rows linked to vehicles are picked out through joins before the
                                // vehicles themselves are removed at the end, and every removal is
                                // committed by the single SaveChangesAsync below.
                                context.RemoveRange(context.PushedJobs);

                                // Not filtered by user: every stored vehicle is in scope.
                                var allVehicles = context.AllVehicles;
                                // Keeps only active-vehicle rows whose VehicleId matches an
                                // existing vehicle; tracking rows are then found through these.
                                var activeVehicles = context.ActiveVehicles
                                       .Join(allVehicles, x1 => x1.VehicleId, x2 => x2.Id, (x1, x2) => x1);
                                var trackingData = context.TrackingData.Join(activeVehicles, x1 => x1.ActiveVehicleId, x2 => x2.Id, (x1, x2) => x1);
                                context.RemoveRange(context.TrackingActivities.Join(trackingData, x1 => x1.Id, x2 => x2.TrackingActivityId, (x1, x2) => x1));
                                context.RemoveRange(context.LocationData.Join(trackingData, x1 => x1.Id, x2 => x2.LocationDataId, (x1, x2) => x1));
                                context.RemoveRange(trackingData);
                                context.RemoveRange(activeVehicles);

                                context.RemoveRange(context.JobActionRecord.Join(allVehicles, x1 => x1.VehicleId, x2 => x2.Id, (x1, x2) => x1));
                                // Check-in/out rows link to vehicles by GUID (UniqueId), not by
                                // numeric Id.
                                context.RemoveRange(context.CheckInOut.Join(allVehicles, x1 => x1.VehicleGuid, x2 => x2.UniqueId, (x1, x2) => x1));
                                context.RemoveRange(context.ChatMessages);
                                context.RemoveRange(context.DevicePushRequests);
                                context.RemoveRange(context.DocumentGroups);
                                context.RemoveRange(context.DocumentSendToEmail.Join(context.Documents, x1 => x1.DocumentId, x2 => x2.Id, (x1, x2) => x1));
                                context.RemoveRange(context.FlatCarSelectorGroups);
                                // Only picture metadata of the deleted user is removed; the other
                                // tables here are cleared entirely.
                                context.RemoveRange(context.PictureMetaData.Where(x => x.UserGuid == userGuid));
                                context.RemoveRange(context.VehicleFormOrdering);

                                context.RemoveRange(context.Documents);

                                context.RemoveRange(allVehicles);

                                await context.SaveChangesAsync();

                                await PopupNavigation.Instance.RemovePageAsync(loadingPopup);
                                loadingPopup = null;
                            }
                            // The cached-user key is built from the signed-in identity's username,
                            // not the Username entry, which may have been edited on screen.
                            var userTokenPref = $"CachedUser_{_identity.Username}";
                            
                            // Removes the per-user cached entry and the last-user keys from
                            // Preferences.
                            Preferences.Remove(userTokenPref);
                            Preferences.Remove("LastUserGuid");
                            Preferences.Remove("LastUserToken");

                            // Replacing MainPage drops the whole navigation stack, leaving only
                            // the login page.
                            Application.Current.MainPage = new TransparentNavigationPage(new LoginPage());
                            // Every branch ends by closing the popup, apart from the invalid-email
                            // return above.
                            sender.Close();
                        }
                        else
                        {
                            sender.Close();
                        }
                    }
                    else
                    {
                        sender.Close();
                    }
                    
                    
                });

                await PopupNavigation.Instance.PushAsync(page);
            }, canExecute: CanExecuteCommand);
        }

        /// <summary>
        /// Builds a new Command on every get, so each binding read gets its own instance.
        /// </summary>
        public Command AddPhotoClickedCommand
        {
            get
            {
                return new Command(AsyncCommand(async () =>
                {
                    await App.InvokeOnMainThreadAsync(async () =>
                    {
                        // Stores the path for save to upload; TakePhotoAsync passes true instead
                        // of false here.
                        _photoPath = await _photoHelper.TakePhoto(false);
                        // Going through the PhotoSource setter also sets IsPhotoTaken.
                        PhotoSource = ImageSource.FromFile(_photoPath);
                    });
                }), canExecute: CanExecuteCommand);
            }
        }

        /// <summary>
        /// Copies PublicToken as it stands when clicked; the clipboard write runs on the main
        /// thread.
        /// </summary>
        public Command CopyTokenClickedCommand
        {
            get
            {
                return new Command(AsyncCommand(async () =>
                {
                    await App.InvokeOnMainThreadAsync(async () =>
                    {
                        await Clipboard.SetTextAsync(PublicToken);
                    });
                }), canExecute: CanExecuteCommand);
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            IsScrollViewVisible = true;

            // Navigation is handed to the checker so it can act on this page while it is visible.
            _passwordExpirationChecker.Subscribe(this, Navigation);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            _passwordExpirationChecker.Unsubscribe(this);
        }

        /// <summary>
        /// With no PhotoGuid the placeholder stays. A security fault shows its mapped message and
        /// any other exception shows the connection message. Either way the finally block hides the
        /// spinner and reveals the profile.
        /// </summary>
        public async Task GetProfileImageSource()
        {
            try
            {
                if (_identity.PhotoGuid != null)
                {
                    var bitmapLoader = App.GetService<BitmapDownloader>();
                    // The downloaded stream is passed to LoadProfilePicture, which decrypts it and
                    // sets PhotoSource.
                    await bitmapLoader.DownloadPicture(_identity.PhotoGuid.Value.ToString(), null, _identity.Guid, _identity.SecurityKey, DocumentBinaryType.UserProfile,
                        async (string id, Stream responseStream) => await LoadProfilePicture(responseStream));
                }
            }
            catch (FaultException<SecurityFault> e)
            {
                GlobalErrorMessage = SecurityErrorsHelper.GetErrorDetailsFromCode(e.Detail.Message, null);
            }
            catch (Exception)
            {
                GlobalErrorMessage = TextResources.check_internet_connection;
            }
            finally
            {
                IsPhotoLoading = false;
                IsDriverProfileVisible = true;
            }
        }

        /// <summary>
        /// Buffers the whole encrypted stream, decrypts it with AES.Decrypt using the UTF-8 bytes
        /// of the identity's SecHash as the key, and exposes the result as the photo.
        /// </summary>
        public async Task LoadProfilePicture(Stream photoStream)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                await photoStream.CopyToAsync(ms);
                await ms.FlushAsync();
                var encoding = new UTF8Encoding();
                byte[] pwdHashBytes = encoding.GetBytes(_identity.SecHash);
                var decryptedDriverPhoto = AES.Decrypt(ms.ToArray(), pwdHashBytes);
                // The factory creates a new MemoryStream over the decrypted bytes on each call, so
                // the image can be read again.
                PhotoSource = ImageSource.FromStream(() => new MemoryStream(decryptedDriverPhoto));
            }
        }


        /// <summary>
        /// The attribute arguments are resource keys; AttributeValidator, called from
        /// TriggerValidation, reads these attributes to fill Errors.
        /// </summary>
        [Required("v4_err_full_name_empty")]
        public string FirstLastname
        {
            get { return _firstLastName; }
            set { SetProperty(ref _firstLastName, value); }
        }

        [Required("v4_err_username_empty")]
        public string Username
        {
            get { return _username; }
            set { SetProperty(ref _username, value); }
        }

        /// <summary>
        /// Email is checked twice: not empty, then against the email format.
        /// </summary>
        [Required("err_email_empty"), Email("err_email_incorrect")]
        public string EmailAddress
        {
            get { return _emailAddress; }
            set { SetProperty(ref _emailAddress, value); }
        }

        [Required("v4_err_phone_empty")]
        public string MobileNumber
        {
            get { return _mobileNumber; }
            set { SetProperty(ref _mobileNumber, value); }
        }

        public string PublicToken
        {
            get { return _publicToken; }
            set { SetProperty(ref _publicToken, value); }
        }

        /// <summary>
        /// Sets the path the next save uploads, but unlike AddPhotoClickedCommand it leaves
        /// PhotoSource unchanged.
        /// </summary>
        public async Task<string> TakePhotoAsync()
        {
            _photoPath = await _photoHelper.TakePhoto(true);
            return _photoPath;
        }

        /// <summary>
        /// Clears the previous global error, rebuilds Errors from the validation attributes and
        /// raises the change by hand because Errors is a plain auto-property; true means no errors.
        /// </summary>
        private bool TriggerValidation()
        {
            GlobalErrorMessage = null;
            Errors = AttributeValidator.ValidateProperties(this);
            OnPropertyChanged("Errors");
            return Errors.Count == 0;
        }

        /// <summary>
        /// Returns true only when the server returns the updated user. The current identity is then
        /// replaced with it and the kept password hash. Faults set GlobalErrorMessage and give
        /// false.
        /// </summary>
        private async Task<bool> UpdateDriverProfileAsync(MobileUserView mobileUser, PasswordHash pwdHash)
        {
            var updatedMobileUser = await ServiceHelper.Using<XamarinServiceClient, MobileUserView>(async client =>
            {
                try
                {
                    return await client.UpdateUserAsync(mobileUser);
                }
                catch (FaultException<SecurityFault> e)
                {
                    GlobalErrorMessage = SecurityErrorsHelper.GetErrorDetailsFromCode(e.Detail.Message, null);
                    return null;
                }
                catch (Exception)
                {
                    GlobalErrorMessage = TextResources.check_internet_connection;
                    return null;
                }
            });

            // Update current context with new data
            if (updatedMobileUser != null)
            {
                App.SetIdentity(updatedMobileUser, pwdHash, false);
                return true;
            }

            return false;
        }

        public Command SaveClickedCommand { get; set; }
        public Command ResetPasswordClickedCommand { get; set; }
        public Command OpenDeleteProfileCommand { get; set; }

        /// <summary>
        /// Null until the first TriggerValidation; it holds the property errors from the last run.
        /// </summary>
        public Dictionary<string, string> Errors { get; set; }

        public ImageSource PhotoSource
        {
            get { return _photoSource; }
            set
            {
                SetProperty(ref _photoSource, value);
                // Set to true on every assignment, including the decrypted download, so it is true
                // whenever any photo is shown.
                IsPhotoTaken = true;
            }
        }

        public bool IsPhotoTaken
        {
            get { return _isPhotoTaken; }
            set { SetProperty(ref _isPhotoTaken, value); }
        }

        public bool IsScrollViewVisible
        {
            get { return _isScrollViewVisible;}
            set { SetProperty(ref _isScrollViewVisible, value); }
        }

        public string GlobalErrorMessage
        {
            get { return _globalErrorMessage; }
            set { SetProperty(ref _globalErrorMessage, value); }
        }

        public bool IsPhotoLoading
        {
            get { return _isPhotoLoading; }
            set { SetProperty(ref _isPhotoLoading, value); }
        }

        public bool IsDriverProfileVisible
        {
            get { return _isDriverProfileVisible; }
            set { SetProperty(ref _isDriverProfileVisible, value); }
        }

        /// <summary>
        /// Trims before matching, so surrounding spaces do not fail the check; the regex is built
        /// anew on each call.
        /// </summary>
        bool IsValid(string email)
        {
            string trimmedEmail = email.Trim();

            if (!new System.Text.RegularExpressions.Regex(Constants.EMAIL_REGEX).IsMatch(trimmedEmail))
            {
                return false;
            }

            return true;
        }
    }
}
