/*
 * Serves as the base page that binds a view model, forwards appearing, disappearing and popped
 * events to it, and keeps its safe-area insets and status-bar thickness in step with the platform.
 * A subclass calls InitViewModel first, which sets _viewModel and the BindingContext, and may then
 * call LoadViewModel to load data in the background. OnAppearing, OnDisappearing, the back button
 * and PagePopped use _viewModel without a null check, so InitViewModel must have run before them.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Forms9Patch;

using MoDel.Helpers;
using MoDel.UI.Helpers;
using MoDel.Extensions;
using MoDel.ViewModels;
using Plugin.Messaging;

using Plugin.Permissions.Abstractions;

using PluginNotification = Plugin.LocalNotification.Notification;
using MoDel.Localization;
using MoDel.Resx;
using MoDel.UI;

namespace MoDel.Views
{
    public class ContentPageBase : ContentPage, IPoppedPage
    {
        /// <summary>
        /// Set only by InitViewModel, which also makes it the BindingContext.
        /// </summary>
        protected ViewModelBase _viewModel;
        public Action PagePoppedAction { get; set; }

        public event EventHandler<EventArgs> Popped;

        private bool _enableBackButtonOverride;
        public virtual bool EnableBackButtonOverride
        {
            get => _enableBackButtonOverride;
            set => SetProperty(ref _enableBackButtonOverride, value);
        }

        public string BackButtonTitle => TextResources.btn_back;

        /// <summary>
        /// The handler skips the safe-area update until InitViewModel has set _viewModel, because
        /// the insets can change before that.
        /// </summary>
        public ContentPageBase()
        {
            NavigationPage.SetBackButtonTitle(this, BackButtonTitle);
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "SafeAreaInsets" && _viewModel != null)
                {
                    UpdateSafeArea();
                }
            };
        }

        #region UpdateSafeArea        
        /// <summary>
        /// Reads insets from the platform service and turns the status-bar height into a top-only
        /// thickness, e.g. a height of 20 gives Thickness(0, 20, 0, 0).
        /// </summary>
        protected virtual void UpdateSafeArea()
        {
            var safeAreaInsetsProvider = DependencyService.Get<ISafeAreaInsetsProvider>();
            var safeAreaInsets = safeAreaInsetsProvider.GetSafeAreaInsets(this);
            _viewModel.SafeAreaInsets = safeAreaInsets;
            var statusBarHeight = safeAreaInsetsProvider.GetStatusBarHeight();
            this._viewModel.SafeAreaStatusBar = new Thickness(0, statusBarHeight, 0, 0);
        }
        #endregion

        #region InitViewModel        
        /// <summary>
        /// A null argument reuses the current BindingContext, which must then be a ViewModelBase or
        /// the cast throws. Init runs before binding, and UpdateSafeArea runs last so the view
        /// model gets insets at once instead of waiting for the next change.
        /// </summary>
        protected void InitViewModel(ViewModelBase viewModel)
        {
            if (viewModel == null)
            {
                _viewModel = (ViewModelBase)BindingContext;
            }
            else
            {
                _viewModel = viewModel;
            }

            _viewModel.Init(this);

            BindingContext = _viewModel;

            UpdateSafeArea();
        }
        #endregion

        #region LoadViewModel        
        /// <summary>
        /// Fire-and-forget: returns before LoadAsync finishes.
        /// </summary>
        protected void LoadViewModel()
        {
            TaskHelper.RunUnattended(async () =>
            {
                await _viewModel.LoadAsync();
            });
        }
        #endregion

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Registers this page as current before analytics and the view model's appearing hook
            // run.
            PageService.SetCurrentPage(this);

            if (IsPageTracked())
            {
                new AnalyticsHelper().SendEvent("visit_" + GetPageTitle());
            }

            _viewModel.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _viewModel.OnDisappearing();
        }

        #region SetProperty
        protected virtual void SetProperty<T>(T oldValue, T newValue, Action<T> setter, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(oldValue, newValue))
                return;

            setter.Invoke(newValue);

            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Assigns and notifies only on a real change; the optional callback runs after
        /// PropertyChanged.
        /// </summary>
        protected virtual void SetProperty<T>(ref T backingField, T newValue, Action notifyOnPropertyChanged = null, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingField, newValue))
                return;

            backingField = newValue;
            OnPropertyChanged(propertyName);

            if (notifyOnPropertyChanged != null)
                notifyOnPropertyChanged();
        }
        #endregion

        #region BackButton
        public virtual async Task OnCustomBackButtonPressed()
        {
            // Pops the page only when the view model's handler returns true.
            if (await this._viewModel.OnBackButtonPressed())
                await this.Navigation.PopAsync();
            await Task.CompletedTask;
        }

        /// <summary>
        /// Notifies in a fixed order: view model, PagePoppedAction, Popped subscribers, then the
        /// OnPagePopped override.
        /// </summary>
        public void PagePopped()
        {
            _viewModel.PagePopped();
            this.PagePoppedAction?.Invoke();
            this.Popped?.Invoke(this, EventArgs.Empty);
            this.OnPagePopped();
        }

        protected virtual void OnPagePopped()
        {

        }
        #endregion

        protected virtual string GetPageTitle()
        {
            // The analytics visit event name is built from this, so overriding it changes the
            // tracked name.
            return TextHelper.SplitOnCapital(GetType().Name, '_');
        }

        /// <summary>
        /// Override to return false to suppress the visit event in OnAppearing.
        /// </summary>
        protected virtual bool IsPageTracked()
        {
            return true;
        }
    }
}
