/*
 * Serves as the base popup page, with the same view-model binding and safe-area sync as the page
 * base but tolerant of a missing view model in safe-area updates and lifecycle calls. It shows
 * itself through the popup navigation stack, either returning once pushed or waiting for a result.
 * Results arrive through a one-time subscription made with MessagingCenterHelper, keyed on the
 * subscriber and this popup.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Xamarin.Forms;

using MoDel.Helpers;
using MoDel.ViewModels;

using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Task = System.Threading.Tasks.Task;
using MoDel.UI;
using System.Threading.Tasks;
using MoDel.Extensions;
using TaskHelper = MoDel.Helpers.TaskHelper;

namespace MoDel.Views
{
    public class PopupPageBase : PopupPage
    {
        /// <summary>
        /// Stays null until InitViewModel runs; UpdateSafeArea and the lifecycle overrides check
        /// for null, LoadViewModel does not.
        /// </summary>
        protected ViewModelBase _viewModel;

        public PopupPageBase()
        {
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "SafeAreaInsets")
                {
                    UpdateSafeArea();
                }
            };
        }


        #region UpdateSafeArea        
        protected virtual void UpdateSafeArea()
        {
            // Needed because the constructor's handler can call this before InitViewModel has run.
            if (this._viewModel == null)
                return;

            var safeAreaInsetsProvider = DependencyService.Get<ISafeAreaInsetsProvider>();
            var safeAreaInsets = safeAreaInsetsProvider.GetSafeAreaInsets(this);
            _viewModel.SafeAreaInsets = safeAreaInsets;
            var statusBarHeight = safeAreaInsetsProvider.GetStatusBarHeight();
            this._viewModel.SafeAreaStatusBar = new Thickness(0, statusBarHeight, 0, 0);
        }
        #endregion

        #region InitViewModel        
        /// <summary>
        /// With no argument, reuses the current BindingContext, which must be a ViewModelBase or
        /// the cast throws.
        /// </summary>
        protected void InitViewModel(ViewModelBase viewModel=null)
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
            _viewModel?.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _viewModel?.OnDisappearing();
        }

        /// <summary>
        /// Subscribes the callback only when one is given, then returns as soon as the popup is
        /// pushed, not when it closes.
        /// </summary>
        public async Task ShowPopup<TSender, TArgs>(object subscriber, Action<TSender, TArgs> callback = null) where TSender : class
        {
            if (callback != null)
            {
                MessagingCenterHelper.SubscribeOnce(subscriber, this, callback);
            }
            await PopupNavigation.Instance.PushAsync(this);
        }

        /// <summary>
        /// Subscribes even without a callback, since the subscription is what captures the result.
        /// When the message arrives the result is stored, the callback runs, and the event is set,
        /// which lets the wait below resume and return that value; until then the returned task
        /// does not complete.
        /// </summary>
        public async Task<TArgs> ShowPopupWithResult<TSender, TArgs>(object subscriber, Action<TSender, TArgs> callback = null) where TSender : class
        {
            // Starts unsignaled so the wait blocks until the subscription fires.
            ManualResetEvent waiter = new ManualResetEvent(false);
            TArgs dialogResult = default;
            MessagingCenterHelper.SubscribeOnce(subscriber, this, (TSender pSender, TArgs result) =>
            {
                dialogResult = result;
                callback?.Invoke(pSender, result);
                waiter.Set();
            });
            await PopupNavigation.Instance.PushAsync(this);
            await waiter.WaitOneAsync();
            return dialogResult;
        }

        #region SetProperty
        /// <summary>
        /// Leaves storage to the setter, for values kept outside a backing field; skips both setter
        /// and notification when the values are equal.
        /// </summary>
        protected virtual void SetProperty<T>(T oldValue, T newValue, Action<T> setter, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(oldValue, newValue))
                return;

            setter.Invoke(newValue);

            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Assigns and notifies only on a change; the optional callback runs after PropertyChanged.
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
    }
}
