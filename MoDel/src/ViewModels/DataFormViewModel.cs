/*
 * Runs a multi-page vehicle form editor: it renders the current page's dynamic controls into the
 * view, keeps the back, middle, next and copy buttons in step with the page position, and takes
 * the user through validation, signature checks and submission. Page movement, validation and
 * saving go through a DataFormNavigation built from the EditingContext. When the page holds a
 * navigation control, that control handles button presses and sets the title first. The copy-data,
 * notes, photo and undo commands read and write the document the EditingContext returns. LoadAsync
 * must run before anything else, and MessagingCenter subscriptions opened here are closed in
 * OnDisappearing, OnClosingView and OnPagePopped.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using MoDel.DataForms;
using MoDel.Helpers;
using MoDel.Models;
using MoDel.Resx;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MoDel.Views;
using MoDel.Views.Popup;
using MoDel.ViewModels.Popup;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using MoDel.UI.DynamicControls;
using MoDel.Security;
using MoDel.Shared.Extensions;
using MoDel.Data;
using MoDel.DataLayer.Data;
using System.ComponentModel;
using MoDel.UI.Helpers;
using MoDel.DataLayer.Entities;
using Microsoft.EntityFrameworkCore;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using www.ralrador.com.MoDel.Entities;
using VehicleType = www.ralrador.com.MoDel.Entities.VehicleType;
using static MoDel.ViewModels.MessagingCenterKeys;

namespace MoDel.ViewModels
{
    /// <summary>
    /// View model behind the data form page. Most work is delegated to _navigation for page state
    /// and to _editingContext for the document, form and vehicle being edited.
    /// </summary>
    public class DataFormViewModel : ViewModelBase
    {
        /// <summary>
        /// Source of the document, form, vehicle, scope and read-only flag. It is shared with
        /// _navigation and with every photo editor page opened from here.
        /// </summary>
        readonly EditingContext _editingContext;
        /// <summary>
        /// Replaced when a push notification brings an updated vehicle, so nothing here keeps a
        /// copy of its old Id.
        /// </summary>
        VehicleDetails _vehicle;
        /// <summary>
        /// Owns the page index, validation and saving of control values. It is disposed in
        /// OnPagePopped, so no command should run after the page is popped.
        /// </summary>
        readonly DataFormNavigation _navigation;
        string _backButtonImage;
        string _nextButtonImage;
        IDynamicControl _invalidControl;
        bool _isLoaded;
        /// <summary>
        /// The first INavigationControl found on the current page, or null. While it is set, the
        /// commands offer it each button press before falling back to page-level navigation, and
        /// UpdateButtons leaves the buttons to it.
        /// </summary>
        INavigationControl _navigationControl;
        bool _isMiddleButtonVisible = false;
        bool _isNextButtonVisible = true;
        bool _isLoading = false;
        bool _isAddPhotoButtonVisible = false;
        bool _isViewPhotosButtonVisible = false;
        readonly PhotoHelper _photoHelper;

        bool _isCopyButtonVisible;
        bool _isCopyDataButtonVisible;
        /// <summary>
        /// Rebuilt on every CopyDataCommand run by CheckCopyableControlValues. Each item's Tag
        /// holds a CopyDataMenuItem for one finished source document.
        /// </summary>
        List<ListMenuItem> _copyDataMenuItems;

        bool _isNotesButtonVisible = false;
        ICommand _openSnackbarCommand;
        ICommand _closeSnackbarCommand;
        /// <summary>
        /// The loading popup currently shown, or null. LoadAsync and UpdateControls create it, and
        /// UpdateControls removes it and sets it back to null when loading ends.
        /// </summary>
        LoadingPopupPage _loadingPopup;
        /// <summary>
        /// While true, UpdateControls neither pushes a second loading popup nor sets the flag
        /// again. It is cleared at the end of that method.
        /// </summary>
        bool _areControlsLoading;
        bool _isExclusiveMode;
        /// <summary>
        /// Subscribed on appearing and unsubscribed on disappearing, both with this instance as the
        /// subscriber.
        /// </summary>
        readonly PasswordExpirationChecker _passwordExpirationChecker;

        /// <summary>
        /// Raised by PopupResult after the email popup closes, whether or not the user confirmed.
        /// Its handler submits the document and closes the view.
        /// </summary>
        public event EventHandler<string> SaveExpensesDocumentPopupCloced;
        /// <summary>
        /// Services are resolved from the editing context's scope, so their lifetime follows that
        /// scope rather than this view model.
        /// </summary>
        public DataFormViewModel(VehicleDetails vehicleDetails, EditingContext editingContext, IDataFormView view, Func<IDynamicControl, int, bool, Task> addItemAction, Func<IDynamicControl, bool, Task> removeItemAction)
        {
            _editingContext = editingContext;
            _photoHelper = ContextFactory.GetService<PhotoHelper>(editingContext.Scope);
            _passwordExpirationChecker = ContextFactory.GetService<PasswordExpirationChecker>(editingContext.Scope);
            Vehicle = vehicleDetails;
            View = view;
            _navigation = new DataFormNavigation(editingContext, addItemAction, removeItemAction);
            // Mirrors two navigation properties onto the form: a newly invalid control is scrolled
            // into view and focused, and the loaded flag is copied.
            _navigation.PropertyChanged += async (sender, args) =>
            {
                if (args.PropertyName == "InvalidControl")
                {
                    var navigation = (DataFormNavigation)sender;
                    var invalidControl = navigation.InvalidControl;
                    if (invalidControl != null)
                    {
                        var invalidElement = invalidControl.GetInvalidUIElement();
                        // The short delay comes before scrolling and focusing the invalid control.
                        await Task.Delay(150);
                        // In exclusive mode the scroll view is hidden, so only focus is applied.
                        if (IsScrollVisible)
                            await View.ScrollToAsync(invalidElement, ScrollToPosition.MakeVisible, true);
                        invalidElement.Focus();
                    }
                }
                else if (args.PropertyName == nameof(DataFormNavigation.IsLoaded))
                {
                    var navigation = (DataFormNavigation)sender;
                    IsLoaded = navigation.IsLoaded;
                }
            };

            BackButtonImage = TextResources.btn_close;
            NextButtonImage = TextResources.btn_next;

            // Stays active until OnClosingView. Each push notification fetches the latest vehicle,
            // and when the server returns a different Id the editing context is repointed to it
            // before Vehicle is replaced.
            MessagingCenter.Subscribe<BroadcastSource, PushNotificationHandledEventArgs>(this, "PushedNotificationsReceived", async (source, requests) =>
            {
                var tempVehicle = await new VehicleDownloadHelper().GetUpdatedVehicle(Vehicle);
                if (tempVehicle.Id != Vehicle.Id)
                {
                    editingContext.VehicleId = tempVehicle.Id;
                }
                Vehicle = tempVehicle;
            });
        }

        /// <summary>
        /// Removes the push-notification subscription made in the constructor, which OnDisappearing
        /// does not remove.
        /// </summary>
        protected override Task OnClosingView()
        {
            MessagingCenter.Unsubscribe<BroadcastSource, PushNotificationHandledEventArgs>(this, "PushedNotificationsReceived");
            return base.OnClosingView();
        }

        public VehicleDetails Vehicle
        {
            get => _vehicle;
            set => SetProperty(ref _vehicle, value);
        }
        public IDataFormView View { get; }

        public string BackButtonImage { get => _backButtonImage; set => SetProperty(ref _backButtonImage, value); }
        public string NextButtonImage { get => _nextButtonImage; set => SetProperty(ref _nextButtonImage, value); }
        public bool IsCopyButtonVisible { get => _isCopyButtonVisible; set => SetProperty(ref _isCopyButtonVisible, value); }
        /// <summary>
        /// ThreeButtonsVisible is computed, so changes to either of its inputs raise its change
        /// notice here as well.
        /// </summary>
        public bool IsMiddleButtonVisible { get => _isMiddleButtonVisible; set => SetProperty(ref _isMiddleButtonVisible, value, () => OnPropertyChanged(nameof(ThreeButtonsVisible))); }
        public bool IsNextButtonVisible { get => _isNextButtonVisible; set => SetProperty(ref _isNextButtonVisible, value, () => OnPropertyChanged(nameof(ThreeButtonsVisible))); }
        public bool ThreeButtonsVisible => IsNextButtonVisible && IsMiddleButtonVisible;

        public bool IsExclusiveMode
        {
            get => _isExclusiveMode;
            set => SetProperty(ref _isExclusiveMode, value, () => OnPropertyChanged(nameof(IsScrollVisible)));
        }

        /// <summary>
        /// Scrolling is turned off whenever the page shows an exclusive control, and every
        /// ScrollToAsync call here is guarded by this flag.
        /// </summary>
        public bool IsScrollVisible => !IsExclusiveMode;

        public IDynamicControl InvalidControl
        {
            get => _invalidControl;
            set => SetProperty(ref _invalidControl, value);
        }

        public bool IsLoaded
        {
            get => _isLoaded;
            set => SetProperty(ref _isLoaded, value, async () =>
            {
            });
        }



        string CurrentPageTitle { get; set; }
        /// <summary>
        /// AreControlsLoaded is the inverse and is notified together with this property.
        /// </summary>
        public bool AreControlsLoading
        {
            get => _areControlsLoading;
            set => SetProperty(ref _areControlsLoading, value, () => OnPropertyChanged(nameof(AreControlsLoaded)));
        }

        public bool AreControlsLoaded => !AreControlsLoading;

        /// <summary>
        /// Order matters: the popup and the loading flag are set before UpdateControls so that it
        /// reuses this popup instead of pushing its own, then removes it. StartFormEditing must
        /// stamp the document before navigation reads it. The copy-data button is checked last,
        /// once the current page exists.
        /// </summary>
        public override async Task LoadAsync()
        {
            _loadingPopup = new LoadingPopupPage();
            await PopupNavigation.Instance.PushAsync(_loadingPopup);

            AreControlsLoading = true;

            await StartFormEditing();

            await _navigation.Initialize();
            await UpdateControls();
            await UpdateCopyDataButton();
        }

 

        /// <summary>
        /// Only a document that is still NotSubmitted and editable gets its start time and the
        /// current user's name, agent name and phone stamped. It is then moved to InProgress, so
        /// later loads skip this block once the status has changed.
        /// </summary>
        async Task StartFormEditing()
        {
            var document = await _editingContext.GetDocument();
            if (document.SubmitStatus == SubmitDocumentStatus.NotSubmitted && !_editingContext.IsReadOnly)
            {
                var startFillingTime = App.GetCurrentTime();
                document.FillingStarted = startFillingTime;

                document.UserName = App.CurrentIdentity.Username;
                document.AgentFullName = App.CurrentIdentity.AgentFullName;
                document.UserPhone = App.CurrentIdentity.Telephone;
                await _editingContext.UpdateDocument(SubmitDocumentStatus.InProgress);
            }
        }

        /// <summary>
        /// Renders whichever page _navigation now points to and brings title, buttons, loading
        /// popup and CurrentSections up to date. LoadAsync, MoveNext and MoveBack call it after
        /// each page change.
        /// </summary>
        async Task UpdateControls()
        {
            // When called outside LoadAsync, it shows its own black loading popup, but only if
            // none is already open.
            if (!AreControlsLoading)
            {
                if (_loadingPopup == null)
                {
                    _loadingPopup = new LoadingPopupPage()
                    {
                        Color = Color.Black.ToDrawingColor(),
                    };
                    await PopupNavigation.Instance.PushAsync(_loadingPopup);
                }
                AreControlsLoading = true;
            }

            var currentPage = await _navigation.GetCurrentPage(true);
            IsLoaded = currentPage.IsLoaded;
            var controls = currentPage.Controls;

            // Unhooks the previous page's navigation control so that an old control does not keep
            // changing titles after the page is left.
            if (_navigationControl != null)
                _navigationControl.PropertyChanged -= OnNavigationControlPropertyChanged;

            _navigationControl = controls.FirstOrDefault(c => c is INavigationControl) as INavigationControl;

            // The first control alone decides exclusive mode. An empty page gives false, which
            // keeps scrolling on.
            IsExclusiveMode = controls.FirstOrDefault()?.IsExclusive ?? false;
            if (IsScrollVisible)
                await View.ScrollToAsync(0, 0, false);
            await View.UpdateFormControls(controls, IsExclusiveMode);
            CurrentPageTitle = currentPage.Title;

            // Buttons and the copy-data state are refreshed only once the page reports itself
            // loaded. Until then the navigation IsLoaded change is mirrored through the
            // constructor's handler.
            if (IsLoaded)
            {
                await UpdateButtons();
                await UpdateCopyDataButton();
            }

            if (_navigationControl != null)
            {
                _navigationControl.PropertyChanged += OnNavigationControlPropertyChanged;
                // Uses titles the control already holds, otherwise asks it to produce them. These
                // arrive through OnNavigationControlPropertyChanged.
                if (_navigationControl.NavigationTitles != null)
                    UpdateNavigationControlTitles(_navigationControl.NavigationTitles);
                else
                    await _navigationControl.UpdateTitles();
            }
            else
            {
                // Without a navigation control the page title is the form page's own title.
                Title = CurrentPageTitle;
            }

            if (AreControlsLoading)
            {
                AreControlsLoading = false;
                if (_loadingPopup != null)
                {
                    // Focus is handed back to the view when the popup actually disappears, not
                    // when removal is requested.
                    _loadingPopup.Disappearing += (sender, e) => View.RequestFocus();
                    await PopupNavigation.Instance.RemovePageAsync(_loadingPopup);
                }
                _loadingPopup = null;
            }

            // Publishes the section ids of the page now on screen to the editing context.
            _editingContext.CurrentSections = currentPage.Sections.Select(e => e.Id).ToList();
        }

        /// <summary>
        /// Only a change to NavigationTitles from the attached control is acted on. Other
        /// properties are ignored.
        /// </summary>
        void OnNavigationControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(INavigationControl.NavigationTitles))
            {
                var navControl = (INavigationControl)sender;
                var navTitles = navControl.NavigationTitles;
                UpdateNavigationControlTitles(navTitles);
            }
        }

        /// <summary>
        /// A null entry in NavigationTitles hides or leaves its button. A non-null Back only swaps
        /// the image, and a null Back keeps whatever image was set before. Skip and Copy control
        /// the middle and copy buttons. A null Title falls back to CurrentPageTitle.
        /// </summary>
        void UpdateNavigationControlTitles(NavigationTitles navTitles)
        {
            var back = navTitles.Back;
            var skip = navTitles.Skip;
            var next = navTitles.Next;
            var title = navTitles.Title;
            if (back != null)
            {
                BackButtonImage = "chevron_left_white.png";
            }
            IsMiddleButtonVisible = skip != null;
            IsCopyButtonVisible = navTitles.Copy != null;
            if (next != null)
            {
                NextButtonImage = "chevron_right_white.png";
                IsNextButtonVisible = true;
            }
            else
            {
                IsNextButtonVisible = false;
            }

            Title = title ?? CurrentPageTitle;

            // The scroll back to the top is started without being awaited.
            if (IsScrollVisible)
                View.ScrollToAsync(0, 0, false);
        }

        /// <summary>
        /// Sets the standard button set from the page position: start and end together give close
        /// and check, start alone gives close and next, end alone gives back and check, otherwise
        /// back and next. It returns at once while a navigation control owns the buttons, and photo
        /// and notes buttons are then also left as they were.
        /// </summary>
        async Task UpdateButtons()
        {
            if (_navigationControl != null)
                return;

            IsMiddleButtonVisible = false;
            IsCopyButtonVisible = false;
            IsNextButtonVisible = true;
            if (_navigation.IsStart)
            {
                BackButtonImage = "close_white.png";
                if (_navigation.IsEnd)
                {
                    NextButtonImage = "check_white.png";
                }
                else
                {
                    NextButtonImage = "chevron_right_white.png";
                }
            }
            else if (_navigation.IsEnd)
            {
                BackButtonImage = "chevron_left_white.png";
                NextButtonImage = "check_white.png";
            }
            else
            {
                BackButtonImage = "chevron_left_white.png";
                NextButtonImage = "chevron_right_white.png";
            }

            await UpdatePhotoButtons();
        }

        /// <summary>
        /// On the last page this validates, checks mandatory signatures, asks for confirmation and
        /// submits. On earlier pages it moves forward and re-renders. A read-only form on its last
        /// page simply closes.
        /// </summary>
        async Task MoveNext()
        {
            UpdateIsBusy(true);
            if (_navigation.IsEnd)
            {
                if (_editingContext.IsReadOnly)
                {
                    await CloseView();
                    return;
                }
                // Validates and saves the last page. Any non-null result stops submission here,
                // and the invalid control is then brought into view through the navigation
                // PropertyChanged handler.
                var isValid = await _navigation.ValidateAndSaveCurrentPageControls();
                if (isValid != null)
                {
                    return; //   <---- return
                }

                var allSignaturesPresent = await AreAllSignaturesPresent();
                if (!allSignaturesPresent)
                {
                    var page = new MessagePopupPage(TextResources.warning,
                                                    TextResources.btn_close,
                                                    TextResources.error_missing_signature);
                    await PopupNavigation.Instance.PushAsync(page);
                    return; //   <---- return
                }

                var confirmationPopupPage = new ConfirmationPopupPage(TextResources.v4_complete_form, 
                                                                      string.Format(TextResources.v4_done_filling_message, _navigation.FormName, Vehicle.RegNo));

                // Submission happens inside the confirmation callback. Expense documents first ask
                // for recipient emails, and other documents are marked submitted and the view
                // closed straight away.
                await confirmationPopupPage.ShowPopup<ConfirmationViewModel, ConfirmationResult>(this, async (pSender, confirmationResult) =>
                {
                    if (confirmationResult.Confirmed)
                    {

                        if (_editingContext.IsExpensesDocument)
                        {
                            // Removing before adding keeps exactly one handler attached even if
                            // the user confirms more than once.
                            SaveExpensesDocumentPopupCloced -= OnSaveExpensesDocumentPopupCloced;
                            SaveExpensesDocumentPopupCloced += OnSaveExpensesDocumentPopupCloced;

                            string emailTo = GetMobileUserEmail();

                            var page = new EditTextPopupPage(TextResources.v4_complete_form,                     //       title
                                                             TextResources.question_send_expenses_to_email,      //       description
                                                             emailTo,                                            //       text to edit
                                                             TextResources.v4_email_address,                     //       text hint
                                                             TextResources.err_email_incorrect,                  //       text error
                                                             false);

                            // PopupResult receives the popup's close result. It stays subscribed
                            // until PopupResult unsubscribes, which lets the user retry after an
                            // invalid entry.
                            MessagingCenterHelper.Subscribe<EditTextViewModel, bool>(this, page, nameof(EditTextViewModel.EditTextClosed), PopupResult);
                            await PopupNavigation.Instance.PushAsync(page);
                        }
                        else
                        {
                            await _editingContext.UpdateDocument(SubmitDocumentStatus.IsSubmitted, DocumentUpdateOptions.None);
                            await CloseView();
                        }

                        return;
                    }
                });
            }
            else
            {
                // The snackbar close command is handed to navigation for page moves. The view is
                // re-rendered only when navigation reports that the page changed.
                if (await _navigation.Next(CloseSnackbarCommand))
                {
                    await UpdateControls();
                }
            }
            UpdateIsBusy(false);
        }

        /// <summary>
        /// Handles the expenses email popup. A confirmed but invalid entry marks the popup text
        /// invalid and returns, leaving the popup open and still subscribed. A valid entry is
        /// stored as a DocumentSendToEmail row. Every non-returning path then closes the popup,
        /// raises SaveExpensesDocumentPopupCloced, which submits the document and closes the form,
        /// and unsubscribes.
        /// </summary>
        private async void PopupResult(EditTextViewModel sender, bool isConfirmed)
        {
            if (isConfirmed)
            {
                var emails = sender.Text;
                if (!IsValid(emails))
                {
                    sender.InvalidText = true;
                    return; //    <---- return
                }

                // Uses a fresh scope and data context for this one insert rather than the editing
                // context's scope.
                using (var context = ContextFactory.GetDataContext(App.CreateScope()))
                {
                    context.Add(new DocumentSendToEmail()
                    {
                        DocumentId = _editingContext.DocumentId,
                        EmailTo = emails
                    });
                    await context.SaveChangesAsync();
                }
                sender.Close();

            }
            else
            {
                sender.Close();
            }
            SaveExpensesDocumentPopupCloced?.Invoke(this, sender.Text);
            MessagingCenterHelper.Unsubscribe<EditTextViewModel, bool>(this, nameof(EditTextViewModel.EditTextClosed));
            return;
        }

        bool IsValid(string emails)
        {
            var emailArray = emails.Split(new char[] { ',', ';' });
            foreach (var emailToValid in emailArray)
            {
                var email = emailToValid.Trim();
                var regex = new Regex(Constants.EMAIL_REGEX);
                var isValidEmail = regex.IsMatch(email);
                if (!isValidEmail)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Expects the current principal's identity to be a MobileUserIdentity. Any other identity
        /// type makes the as-cast null and the Email read throw.
        /// </summary>
        string GetMobileUserEmail()
        {
            var mobileUserPrincipal = App.CurrentPrincipal;
            var mobileUserIdentity = mobileUserPrincipal.Identity as MobileUserIdentity;
            return mobileUserIdentity.Email;
        }

        async void OnSaveExpensesDocumentPopupCloced(object sender, string emails)
        {
            await _editingContext.UpdateDocument(SubmitDocumentStatus.IsSubmitted, DocumentUpdateOptions.None);
            await CloseView();
        }

        /// <summary>
        /// Walks the whole form definition, not just the current page. Each mandatory Signature
        /// control must have a dataset entry whose EncodedImage is set, and the first one missing
        /// makes the result false. Optional signatures are skipped. A form with no mandatory
        /// signatures yields true.
        /// </summary>
        async Task<bool> AreAllSignaturesPresent()
        {
            var doc = await _editingContext.GetDocument();
            var form = await _editingContext.GetForm();
            foreach (var section in form.Sections)
            {
                foreach (var fc in section.Controls)
                {
                    if (fc.Type == FormControlType.Signature)
                    {
                        if (!fc.IsMandatory) continue; // skip signature if not mandatory

                        // else check if signature present
                        var signatureControlKey = FormsHelper.GetControlKey(form.Name, section.Name, fc.Name);
                        FieldValueBase2 signature;
                        doc.DataSet.TryGetValue(signatureControlKey, out signature);
                        if (signature == null) return false; // signature missing
                        var signatureFieldVal = (SignatureFieldValue2)signature;
                        if (signatureFieldVal.EncodedImage == null) return false; // signature missing
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Each read builds a new Command. The page's navigation control gets the press first, and
        /// only when it returns false does the form move forward.
        /// </summary>
        public ICommand CopyCommand => new Command(AsyncCommand(async () =>
        {
            if (_navigationControl != null && await _navigationControl.Copy())
            {
                await UpdateButtons();
            }
            else
            {
                await MoveNext();
            }
        }), CanExecuteCommand);

        /// <summary>
        /// The middle (skip) button follows the same pattern as CopyCommand: the navigation
        /// control's Skip first, otherwise MoveNext.
        /// </summary>
        public ICommand MiddleCommand => new Command(AsyncCommand(async () =>
        {
            if (_navigationControl != null && await _navigationControl.Skip())
            {
                await UpdateButtons();
            }
            else
            {
                await MoveNext();
            }
        }), CanExecuteCommand);
        /// <summary>
        /// Back is offered to the navigation control first. If it does not handle it, the form
        /// moves back a page or asks to leave.
        /// </summary>
        public ICommand BackCommand => new Command(AsyncCommand(async () =>
        {
            if (_navigationControl != null && await _navigationControl.Back())
            {
                await UpdateButtons();
            }
            else
            {
                await MoveBack();
            }
        }), CanExecuteCommand);
        public ICommand NextCommand => new Command(AsyncCommand(async () =>
        {
            if (_navigationControl != null && await _navigationControl.Next())
            {
                await UpdateButtons();
            }
            else
            {
                await MoveNext();
            }
        }), CanExecuteCommand);

        /// <summary>
        /// On the first page, going back means leaving the form after confirmation. Otherwise
        /// navigation moves back one page, and the view is re-rendered only if that succeeded.
        /// </summary>
        async Task MoveBack()
        {
            if (_navigation.IsStart)
            {
                if (await CanNavigateToFormList())
                    await CloseView();
                return; // <------ return ----------
            }
            if (await _navigation.Back())
            {
                await UpdateControls();
                return; // <------ return ----------
            }
        }

        /// <summary>
        /// Asks for confirmation, which also saves the current page, before popping to the
        /// navigation root.
        /// </summary>
        public ICommand HomeCommand => new Command(AsyncCommand(async () =>
        {
            if (await CanNavigateToHome())
            {
                await Navigation.PopToRootAsync();
            }
        }), CanExecuteCommand);

        /// <summary>
        /// Returns false immediately while busy. Otherwise it asks the same leave-form question as
        /// the back button and only defers to the base handling when the user agrees.
        /// </summary>
        public async override Task<bool> OnBackButtonPressed()
        {
            if (IsBusy)
                return false;

            var result = await RunTask(CanNavigateToFormList());
            if (!result)
                return false;
            return await base.OnBackButtonPressed();
        }

        public async Task<bool> CanNavigateToFormList()
        {
            return await CanNavigateTo(TextResources.v4_navigate_to_forms_list_title, string.Format(TextResources.v4_navigate_to_forms_list_message, Vehicle.RegNo, _navigation.FormName));
        }
        public async Task<bool> CanNavigateToHome()
        {
            return await CanNavigateTo(TextResources.v4_navigate_to_home_page, string.Format(TextResources.v4_home_pressed, _navigation.FormName));
        }

        /// <summary>
        /// Read-only forms may always leave without a prompt. Otherwise a yes/no popup is shown,
        /// and a yes saves the current page's control values before returning true. A no returns
        /// false and saves nothing.
        /// </summary>
        public async Task<bool> CanNavigateTo(string title, string confirmationMessage)
        {
            if (_editingContext.IsReadOnly)
                return true;

            var confirmationPopupPage = new ConfirmationPopupPage(title, confirmationMessage, false)
            {
                ConfirmButtonText = TextResources.yes,
                CancelButtonText = TextResources.no
            };

            var confirmationResult = await confirmationPopupPage.ShowPopupWithResult<ConfirmationViewModel, ConfirmationResult>(this, null);
            if (confirmationResult.Confirmed)
            {
                await _navigation.SaveCurrentPageControls();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The add-photo button is hidden when the form is read-only or its pictures are read-only.
        /// The view-photos button shows when the document has pictures, and also when no document
        /// is returned, since the null-conditional chain then falls back to true. It finishes by
        /// refreshing the notes button.
        /// </summary>
        async Task UpdatePhotoButtons()
        {
            var areAdditionalPhotosReadonly = await AreAdditionalPhotosReadonly();
            IsAddPhotoButtonVisible = !areAdditionalPhotosReadonly;
            var document = await _editingContext.GetDocument();
            IsViewPhotosButtonVisible = !document?.Pictures.IsNullOrEmpty() ?? true;

            await UpdateNotes();
        }

        /// <summary>
        /// Notes visibility comes from the current page's AreNotesEnabled setting.
        /// </summary>
        async Task UpdateNotes()
        {
            var currentSections = await _navigation.GetCurrentPage();
            IsNotesButtonVisible = currentSections.AreNotesEnabled;
        }

        /// <summary>
        /// Shows the copy-data button only for an editable form whose vehicle has CopyData on. It
        /// also needs some other, finished document of the same vehicle to share a copyable control
        /// with the current page. The search stops at the first form that matches.
        /// </summary>
        async Task UpdateCopyDataButton()
        {
            bool copyButtonVisible = false;
            if (!_editingContext.IsReadOnly)
            {
                var vehicle = await _editingContext.GetVehicle();
                if (vehicle.CopyData) // if copy data functionality turned on
                {
                    // Finished means FillingFinished is set, and the document being edited is
                    // excluded by Id.
                    var documentFormIdList = await ContextFactory.GetDataContext(_editingContext.Scope)
                                             .Documents
                                             .Where(d => d.VehicleId == _editingContext.VehicleId &&
                                                         d.FillingFinished != null &&
                                                         d.Id != _editingContext.DocumentId).Select(d => d.FormId).ToListAsync();

                    foreach (var formId in documentFormIdList)
                    {
                        copyButtonVisible = await AnyCopyableControlsAsync(formId);
                        if (copyButtonVisible)
                        {
                            copyButtonVisible = true;
                            break;
                        }
                    }
                }
            }
            IsCopyDataButtonVisible = copyButtonVisible;
        }

        /// <summary>
        /// True when some control in the given form and some control on the current page have the
        /// same Name and both allow copy. The comparison is by Name only, case-sensitive, and
        /// ignores ControlLink.
        /// </summary>
        async Task<bool> AnyCopyableControlsAsync(long formId)
        {
            var currentSections = await _navigation.GetCurrentPage();
            var formDocumentCopyFrom = await ContextFactory.GetService<EntityCache>(_editingContext.Scope).GetForm(formId);
            foreach (var documentSection in formDocumentCopyFrom.Sections)
            {
                foreach (var curSec in currentSections.Sections)
                {
                    foreach (var copyFormControl in documentSection.Controls)
                    {
                        foreach (var formControl in curSec.Controls)
                        {
                            if (copyFormControl.Name == formControl.Name)
                            {
                                if (copyFormControl.AllowCopy && formControl.AllowCopy)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        async Task<bool> AreAdditionalPhotosReadonly()
        {
            // Null form or null flag counts as not read-only.
            return _editingContext.IsReadOnly || ((await _editingContext.GetForm())?.ArePicturesReadonly ?? false);
        }

        public bool IsNotesButtonVisible { get => _isNotesButtonVisible; set => SetProperty(ref _isNotesButtonVisible, value); }
        public bool IsAddPhotoButtonVisible { get => _isAddPhotoButtonVisible; set => SetProperty(ref _isAddPhotoButtonVisible, value); }
        public bool IsViewPhotosButtonVisible { get => _isViewPhotosButtonVisible; set => SetProperty(ref _isViewPhotosButtonVisible, value); }
        public bool IsCopyDataButtonVisible { get => _isCopyDataButtonVisible; set => SetProperty(ref _isCopyDataButtonVisible, value); }

        /// <summary>
        /// Opens the notes editor for the current page. The note is matched by page title only,
        /// while history is matched by both form name and page title.
        /// </summary>
        public ICommand EditNotesCommand => new Command(AsyncCommand(async () =>
            {
                var formName = _navigation.FormName;
                var currentPage = await _navigation.GetCurrentPage();
                var sectionName = currentPage.Title;
                var document = await _editingContext.GetDocument();
                var note = document.Notes?.FirstOrDefault(n => n.SectionName == sectionName);
                var notesHistory = document.NotesHistory?.Where(n => n.FormName == formName && n.SectionName == sectionName).ToList();
                var notesEditorPage = new NotesEditorPopupPage(note, notesHistory, _editingContext.IsReadOnly);

                // When the editor closes, the old note is removed from the document first. An
                // empty or missing new note returns before SaveDocument. Otherwise the new note is
                // stamped with form and section and saved.
                MessagingCenterHelper.SubscribeOnce<NotesEditorViewModel, bool>(this, notesEditorPage, nameof(NotesEditorViewModel.NotesEditorClosed), async (pSender, result) =>
                {
                    var currentNote = pSender.CurrentNote;
                    var doc = await _editingContext.GetDocument();
                    doc.Notes.Remove(note);
                    if (currentNote?.Value.IsNullOrEmpty() ?? true)
                        return; // <------ return -----

                    currentNote.FormName = formName;
                    currentNote.SectionName = sectionName;
                    doc.Notes.Add(currentNote);
                    await _editingContext.SaveDocument(doc, false);
                });
                
                await PopupNavigation.Instance.PushAsync(notesEditorPage);
            }), CanExecuteCommand);

        /// <summary>
        /// Expense documents offer a choice between picking an image and taking a photo. Other
        /// documents go straight to the camera under a separate JobAction, so the camera info popup
        /// is tracked separately for each.
        /// </summary>
        public ICommand AddPhotoCommand => new Command(AsyncCommand(async () =>
            {
                if (_editingContext.IsExpensesDocument)
                {
                    var page = new PhotoPickerPopupPage();

                    MessagingCenterHelper.SubscribeOnce<PhotoPickerViewModel, bool>(this, page, nameof(PhotoPickerViewModel.PhotoPickerClosed), async (pSender, result) =>
                    {
                        if (result)
                        {
                            await PopupNavigation.Instance.RemovePageAsync(page);
                            var selectedItem = (ListMenuItem)pSender.SelectedItem;
                            // A menu item without a Tag closes the picker without doing anything.
                            if (selectedItem.Tag == null)
                                return;

                            Enum.TryParse(selectedItem.Tag.ToString(), out PhotoPicker photoOption);
                            switch (photoOption)
                            {
                                case PhotoPicker.ChooseImage:
                                    {
                                        await PickPhotoAsync();
                                        break;
                                    }
                                case PhotoPicker.TakePhoto:
                                    {
                                        await OpenInfoPopupAndOpenCamera(JobAction.PictureTaken);
                                        break;
                                    }
                            }
                        }
                    });

                    await PopupNavigation.Instance.PushAsync(page);
                }
                else
                {
                    await OpenInfoPopupAndOpenCamera(JobAction.PictureTakenNonExpenses);
                }
            }), CanExecuteCommand);

        /// <summary>
        /// Shows the location-tracking notice only the first time this vehicle opens the camera for
        /// this JobAction. The existing JobActionRecord lookup decides this. After the notice is
        /// dismissed, the camera opens and a record is written so later calls go straight to the
        /// camera.
        /// </summary>
        async Task OpenInfoPopupAndOpenCamera(JobAction jobAction)
        {
            JobActionRecord jobActionRecord;
            using (var scope = App.CreateScope())
            {
                var dataContext = ContextFactory.GetService<DataContext>(scope);
                jobActionRecord = dataContext.JobActionRecord.Where(v => v.VehicleId == Vehicle.Id && v.JobAction == jobAction).FirstOrDefault();
            }

            if (jobActionRecord == null)
            {
                var popup = new SimpleMessagePopup(TextResources.location_tracking_update,
                                                  TextResources.ok_upper,
                                                  TextResources.location_data_will_be_captured_in_background);

                MessagingCenterHelper.SubscribeOnce<SimpleMessagePopup.ViewModel, bool>(this, popup, nameof(SimpleMessagePopup.ViewModel.SimpleMessagePopupClosed), async (pSender, result) =>
                {
                    await TakePhotoAsync();
                    SetCameraBeenOpened(jobAction, Vehicle.Id);
                });
                popup.Show();
            }
            else
            {
                await TakePhotoAsync();
            }
        }

        /// <summary>
        /// Writes the JobActionRecord that suppresses the camera notice for this vehicle and
        /// action. It uses its own scope and a synchronous SaveChanges.
        /// </summary>
        void SetCameraBeenOpened(JobAction jobAction, long vehicleId)
        {
            using (var scope = App.CreateScope())
            {
                var dataContext = ContextFactory.GetService<DataContext>(scope);
                var jobActionRecord = new JobActionRecord()
                {
                    VehicleId = vehicleId,
                    JobAction = jobAction
                };
                dataContext.Add(jobActionRecord);
                dataContext.SaveChanges();
            }
        }

        /// <summary>
        /// A cancelled capture returns null, which clears PageService.SavedStatePage and stops. A
        /// photo marks the document modified before the photo editor opens on it.
        /// </summary>
        public async Task TakePhotoAsync()
        {
            var photo = await _photoHelper.TakePhoto(_editingContext.VehicleId);
            if (photo == null)
            {
                PageService.SavedStatePage = null;
                return; // <--------- return
            }
            await _editingContext.HandleDocumentModified(true);
            await StartPhotoEditor(photo);
        }

        /// <summary>
        /// Same flow as TakePhotoAsync without clearing saved page state, and the editor is opened
        /// on the main thread.
        /// </summary>
        public async Task PickPhotoAsync()
        {
            PictureRecord photo = null;
            photo = await _photoHelper.PickPhoto(_editingContext.VehicleId);
            if (photo == null)
            {
                return; // <--------- return
            }
            await _editingContext.HandleDocumentModified(true);
            await App.InvokeOnMainThreadAsync(() => StartPhotoEditor(photo));
        }

        /// <summary>
        /// Rebuilds the list of finished documents that can supply values, and returns quietly when
        /// none qualify. After the user picks one, copying starts at once if every target control
        /// on this page is empty. Otherwise the user must first confirm that existing values will
        /// be replaced.
        /// </summary>
        public ICommand CopyDataCommand => new Command(AsyncCommand(async () =>
            {
                await CheckCopyableControlValues();
                if (_copyDataMenuItems.Count == 0)
                    return; // <-------------- return

                var page = new DropdownPickerPopupPage(_copyDataMenuItems, null, true);
                MessagingCenterHelper.SubscribeOnce<DropdownPickerViewModel, bool>(this, page, nameof(DropdownPickerViewModel.DropdownPickerClosed), async (pSender, result) =>
                {
                    if (result)
                    {
                        await PopupNavigation.Instance.RemovePageAsync(page);
                        var selectedItem = (ListMenuItem)pSender.SelectedItem;
                        var copyDataTag = (CopyDataMenuItem)selectedItem.Tag;
                        var existingValues = await CheckIfNotEmptyValues(copyDataTag);
                        if(existingValues)
                        {
                            var confirmationPopupPage = new ConfirmationPopupPage(TextResources.confirmation,
                                                                                  TextResources.copy_data_replace_values_message, false)
                            {
                                ConfirmButtonText = TextResources.yes,
                                CancelButtonText = TextResources.no
                            };

                            await confirmationPopupPage.ShowPopup<ConfirmationViewModel, ConfirmationResult>(this, async (sender, confirmationResult) =>
                            {
                                if (confirmationResult.Confirmed)
                                {
                                    await CopyDataTask(selectedItem);
                                }
                            });
                        }
                        else
                        {
                            await CopyDataTask(selectedItem);
                        }
                    }
                });

                await PopupNavigation.Instance.PushAsync(page);
            }), CanExecuteCommand);

        /// <summary>
        /// Returns true as soon as a control on the current page has a dataset key matching one of
        /// the copy targets, compared case-insensitively, and holds a value. Keys are built from
        /// every section name paired with every page control.
        /// </summary>
        async Task<bool> CheckIfNotEmptyValues(CopyDataMenuItem copyDataTag)
        {
            var currentPage = await _navigation.GetCurrentPage(true);
            var form = await _editingContext.GetForm();
            foreach (var section in currentPage.Sections)
            {
                foreach (var control in currentPage.Controls)
                {

                    var dataSetKey = FormsHelper.GetControlKey(form.Name, section.Name, control.Name);

                    foreach (var controlDataSet in copyDataTag.CopyToControls)
                    {
                        if (string.Equals(dataSetKey, controlDataSet.Value, StringComparison.OrdinalIgnoreCase))
                        {
                            if (!control.IsEmpty)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// For each target link, looks for the source link with the same name, ignoring case, and
        /// writes the source document's stored value into the target key. A key absent in the
        /// source leaves TryGetValue's null, which is written as null. The document is then saved
        /// and the page reloaded so the controls show the copied values.
        /// </summary>
        async Task CopyDataTask(ListMenuItem selectedItem)
        {
            CopyDataMenuItem selectedCopyDamagesItem = (CopyDataMenuItem)selectedItem.Tag;

            var currentDocument = await _editingContext.GetDocument();

            var documentCopyFrom = await ContextFactory.GetService<EntityCache>(_editingContext.Scope).GetDocument(selectedCopyDamagesItem.DocumentId);

            foreach (var copyToEntry in selectedCopyDamagesItem.CopyToControls)
            {
                var copyToControlLink = copyToEntry.Key;
                var copyToDataSetKey = copyToEntry.Value;
                foreach (var copyFromEntry in selectedCopyDamagesItem.CopyFromControls)
                {
                    if (string.Equals(copyToControlLink, copyFromEntry.Key, StringComparison.OrdinalIgnoreCase))
                    {
                        documentCopyFrom.DataSet.TryGetValue(copyFromEntry.Value, out FieldValueBase2 existItemValue);
                        currentDocument.DataSet[copyToDataSetKey] = existItemValue;
                    }
                }
            }
            await _editingContext.SaveDocument(currentDocument, false);
            await _navigation.ReloadCurrentPage();
        }

        /// <summary>
        /// Maps each copyable control on the current page from its link to its dataset key. The
        /// link is ControlLink, or the control Name when ControlLink is blank. Links must be unique
        /// on the page, because Dictionary.Add throws on a repeated key.
        /// </summary>
        async Task<Dictionary<string, string>> GetCurrentSectionCopyableControls()
        {
            var formControls = new Dictionary<string, string>();
            var form = await _editingContext.GetForm();
            var currentSections = await _navigation.GetCurrentPage();
            foreach (var section in form.Sections)
            {
                foreach (var curSec in currentSections.Sections)
                {
                    if (section.Id == curSec.Id)
                    {
                        foreach (var formControl in section.Controls)
                        {
                            if (formControl.AllowCopy)
                            {
                                var link = formControl.ControlLink;
                                if (string.IsNullOrWhiteSpace(link))
                                {
                                    link = formControl.Name;
                                }
                                var dataSetKey = FormsHelper.GetControlKey(form.Name, section.Name, formControl.Name);
                                formControls.Add(link, dataSetKey);
                            }
                        }
                    }
                }
            }
            return formControls;
        }

        /// <summary>
        /// Builds one menu item per finished document of this vehicle, other than the current one,
        /// that holds at least one stored value for a link the current page can receive.
        /// </summary>
        async Task CheckCopyableControlValues()
        {
            _copyDataMenuItems = new List<ListMenuItem>();

            var currentControls = await GetCurrentSectionCopyableControls();

            var currentVehicleId = _editingContext.VehicleId;
            var currentDocumentId = _editingContext.DocumentId;
            var dataContext = ContextFactory.GetService<EntityCache>(_editingContext.Scope);

            var documentIdFormIdList = await ContextFactory.GetDataContext(_editingContext.Scope)
                                                           .Documents
                                                           .Where(d => d.VehicleId == currentVehicleId && 
                                                                       d.FillingFinished != null && 
                                                                       d.Id != currentDocumentId).Select(d => new { d.Id, d.FormId }).ToListAsync();
            // Example: the current page has control "Mileage" with no ControlLink, so its link is
            // "Mileage". A finished document whose form has a copyable control linked "Mileage"
            // with a stored value adds "Mileage" to copyFrom, and the document appears in the menu
            // under its form name.
            foreach (var idFormId in documentIdFormIdList)
            {
                Dictionary<string, string> copyFrom = new Dictionary<string, string>();
                var formDocumentCopyFrom = await dataContext.GetForm(idFormId.FormId);
                var documentCopyFrom = await dataContext.GetDocument(idFormId.Id);

                foreach (var documentSection in formDocumentCopyFrom.Sections)
                {
                    foreach (var curSec in currentControls)
                    {
                        foreach (var copyFormControl in documentSection.Controls)
                        {
                            if (copyFormControl.AllowCopy)
                            {
                                var copyFormControlLink = copyFormControl.ControlLink;
                                if (string.IsNullOrWhiteSpace(copyFormControlLink))
                                {
                                    copyFormControlLink = copyFormControl.Name;
                                }
                                if (string.Equals(copyFormControlLink, curSec.Key, StringComparison.OrdinalIgnoreCase))
                                {
                                    var dataSetKey = FormsHelper.GetControlKey(formDocumentCopyFrom.Name, documentSection.Name, copyFormControl.Name);
                                    documentCopyFrom.DataSet.TryGetValue(dataSetKey, out FieldValueBase2 existItemValue);
                                    if (existItemValue != null)
                                    {
                                        // When two source controls resolve to the same link
                                        // within one document, the first one is kept.
                                        if (!copyFrom.ContainsKey(copyFormControlLink))
                                            copyFrom.Add(copyFormControlLink, dataSetKey);
                                    }
                                }
                            }
                        }
                    }
                }

                // Documents with no usable source values are left out of the menu entirely.
                if (copyFrom.Count > 0)
                {
                    CopyDataMenuItem copyDataMenuItem = new CopyDataMenuItem()
                    {
                        DocumentId = idFormId.Id,
                        CopyToControls = currentControls,
                        CopyFromControls = copyFrom
                    };
                    ListMenuItem listMenuItem = new ListMenuItem()
                    {
                        Title = formDocumentCopyFrom.Name,
                        Tag = copyDataMenuItem
                    };
                    _copyDataMenuItems.Add(listMenuItem);
                }
            }
        }

        public ICommand ViewPhotosCommand => new Command(AsyncCommand(async () =>
            {
                await App.InvokeOnMainThreadAsync(() => StartPhotoEditor());
            }), CanExecuteCommand);

        /// <summary>
        /// Opens the photo editor, optionally on a newly added photo. When that page is popped, the
        /// photo and notes buttons are refreshed, since photos may have been added or removed.
        /// </summary>
        async Task StartPhotoEditor(PictureRecord photo = null)
        {
            var areAdditionalPhotosReadonly = await AreAdditionalPhotosReadonly();
            var page = new PhotoEditorPage(_editingContext.VehicleId, areAdditionalPhotosReadonly, _editingContext.Scope, photo, _editingContext)
            {
                PagePoppedAction = async () => await UpdatePhotoButtons()
            };
            await _editingContext.Navigation.PushAsync(page, false);
        }

        /// <summary>
        /// Restores every control on the current page that exposes a non-null PreviousValue, then
        /// saves the page. Email and signature values first get the vehicle's current
        /// DefaultCCEmail, so the restored value carries the present CC address rather than the
        /// stored one.
        /// </summary>
        public ICommand UndoChangesCommand => new Command(AsyncCommand(async () =>
        {
            var currentPage = await _navigation.GetCurrentPage(true);
            var controls = currentPage.Controls;

            foreach (var control in controls)
            {
                if (control is IPreviousValue previousValueControl)
                {
                    if (previousValueControl.PreviousValue != null)
                    {
                        var vehicle = await _editingContext.GetVehicle();
                        if (previousValueControl.PreviousValue is EmailFieldValue2 emailValue)
                        {
                            emailValue.DefaultCCEmail = vehicle.DefaultCCEmail;
                        }
                        else if (previousValueControl.PreviousValue is SignatureFieldValue2 signatureField)
                        {
                            signatureField.Email.DefaultCCEmail = vehicle.DefaultCCEmail;
                        }
                        control.SetValue(previousValueControl.PreviousValue, false);
                    }
                }
            }

            await _navigation.SaveCurrentPageControls();
        }), CanExecuteCommand);

        /// <summary>
        /// Lets outside callers, such as the SignatureRemoved handler, refresh one control by its
        /// key through navigation.
        /// </summary>
        public async Task UpdateControlValue(string controlKey)
        {
            await _navigation.UpdateControlValue(controlKey);
        }

        /// <summary>
        /// Set from outside this class. The FieldsChanged handler calls Execute on it, so it must
        /// be assigned before such a message arrives.
        /// </summary>
        public ICommand OpenSnackbarCommand
        {
            get => _openSnackbarCommand;
            set => SetProperty(ref _openSnackbarCommand, value);
        }

        public ICommand CloseSnackbarCommand
        {
            get => _closeSnackbarCommand;
            set => SetProperty(ref _closeSnackbarCommand, value);
        }

        /// <summary>
        /// Each subscription opened here is removed in OnDisappearing, so they are active only
        /// while the page is shown. The photo buttons are refreshed in the background on return,
        /// for example from the photo editor, but only once the page has loaded.
        /// </summary>
        public override void OnAppearing()
        {
            MessagingCenter.Subscribe<BroadcastSource, List<string>>(this, "FieldsChanged", (source, args) =>
            {
                var fieldNames = string.Join(", ", args);
                var message = string.Empty;
                // Picks the plural or singular message from the number of removed field names,
                // which are joined with commas.
                if (args.Count > 1)
                    message = string.Format(TextResources.v4_fields_removed, fieldNames);
                else
                    message = string.Format(TextResources.v4_field_removed, fieldNames);

                OpenSnackbarCommand.Execute(message);
            });

            MessagingCenter.Subscribe<BroadcastSource, string>(this, "SignatureRemoved", async (source, args) =>
            {
                await UpdateControlValue(args);
                var page = new MessagePopupPage(TextResources.warning, TextResources.btn_close, TextResources.signatures_cleared);
                await PopupNavigation.Instance.PushAsync(page);
            });
            _passwordExpirationChecker.Subscribe(this, Navigation);
            // Leaves the form when the completed vehicle is the one being edited.
            MessagingCenter.Subscribe<BroadcastSource, VehicleRemovedEventArgs>(this, nameof(VehicleCompleted), async (source, args) =>
            {
                if (args.VehicleId == Vehicle?.Id)
                    await Navigation.PopToRootAsync();
            });

            // Updates the vehicle type on the current Vehicle in place instead of replacing the
            // object.
            MessagingCenter.Subscribe<BroadcastSource, VehicleType>(this, nameof(VehicleTypeChanged), async (source, args) => Vehicle.VehicleType = args);

            TaskHelper.RunUnattended(async () =>
            {
                if (IsLoaded)
                {
                    await UpdatePhotoButtons();
                }
            });
        }

        public override void OnDisappearing()
        {
            MessagingCenter.Unsubscribe<BroadcastSource, List<string>>(this, "FieldsChanged");
            MessagingCenter.Unsubscribe<BroadcastSource, string>(this, "SignatureRemoved");
            MessagingCenter.Unsubscribe<BroadcastSource, VehicleRemovedEventArgs>(this, nameof(VehicleCompleted));
            MessagingCenter.Unsubscribe<BroadcastSource, VehicleType>(this, nameof(VehicleTypeChanged));
            _passwordExpirationChecker.Unsubscribe(this);
        }

        /// <summary>
        /// Final cleanup when the page leaves the stack: removes any notes-editor subscription
        /// still open and disposes navigation.
        /// </summary>
        protected override void OnPagePopped()
        {
            base.OnPagePopped();
            MessagingCenter.Unsubscribe<NotesEditorViewModel, bool>(this, nameof(NotesEditorViewModel.NotesEditorClosed));
            _navigation.Dispose();
        }

        /// <summary>
        /// Opens the factory options popup for the vehicle inside a short-lived scope. Unlike the
        /// other commands it passes no can-execute check.
        /// </summary>
        public ICommand OpenFactoryOptionsCommand => new Command(AsyncCommand(async () =>
        {
            using (var scope = App.CreateScope())
            {
                var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);
                await vehicleHelper.OpenVehicleOptionsPopupFor(Vehicle.Id);
            }
        }));
    }
}
