/*
 * Base view model that ties a Xamarin.Forms page to its state. Init captures the page's navigation
 * and an owner id once, and chooses how OnCloseView closes the page. CloseView awaits the
 * OnClosingView hook before raising OnCloseView. RunTask brackets an awaited task with
 * UpdateIsBusy, keeping IsBusy and CanNavigate in step, and AsyncCommand wraps task-returning
 * delegates as actions routed through RunTask. Safe-area thicknesses are derived from two stored
 * insets and re-announced when those change.
 */
using System;
using System.Threading.Tasks;
using MoDel.Helpers;
using MoDel.Entities;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using MoDel.Extensions;
using MoDel.Logging;
using www.ralrador.com.MoDel.Entities;
using System.Runtime.CompilerServices;

namespace MoDel.ViewModels
{
    public abstract class ViewModelBase : BindableViewModelBase
    {
        /// <summary>
        /// Starts true so commands gated by CanExecuteCommand are enabled before any task has run.
        /// </summary>
        bool _canNavigate = true;
        public event EventHandler OnCloseView;

        public string OwnerIdString { get; private set; }
        protected bool IsInitialized { get; private set; }
        protected INavigation Navigation { get; private set; }

        public void Init(Page view)
        {
            // A second call returns here, so calling Init again never adds a second close handler.
            if (IsInitialized)
                return;
            OwnerIdString = MessagingCenterHelper.IdString(view);
            IsInitialized = true;
            Navigation = view.Navigation;

            // Popup pages are removed through the popup service, while other pages are popped off
            // the captured Navigation stack.
            if (view is PopupPage popupPage)
                OnCloseView += async (sender, args) => await PopupNavigation.Instance.SafeRemovePageAsync(popupPage);
            else
                OnCloseView += async (sender, args) => await this.Navigation.PopAsync();
        }
        public virtual async Task LoadAsync()
        {
            await Task.CompletedTask;
        }
        public virtual async Task UnloadAsync()
        {
            await Task.CompletedTask;
        }
        protected async Task CloseView()
        {
            // Awaited before the event is raised so overrides finish before the page is removed;
            // without a prior Init, OnCloseView has no handler and nothing closes.
            await OnClosingView();
            OnCloseView?.Invoke(this, EventArgs.Empty);
        }
        protected virtual async Task OnClosingView()
        {
            await Task.CompletedTask;
        }

        public virtual void OnAppearing()
        {

        }

        public virtual void OnDisappearing()
        {

        }

        /// <summary>
        /// Runs the same closing hook as CloseView but does not raise OnCloseView.
        /// </summary>
        public virtual async Task<bool> OnBackButtonPressed()
        {
            await OnClosingView();
            return true;
        }

        public void PagePopped()
        {
            OnPagePopped();
        }

        protected virtual void OnPagePopped()
        {
        }

        string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        Thickness _safeAreaInsets;
        public Thickness SafeAreaInsets
        {
            get => _safeAreaInsets;
            set
            {
                // The three derived thicknesses read SafeAreaInsets, so bindings to them are
                // notified from the onChanged callback.
                SetProperty(ref _safeAreaInsets, value, onChanged: () =>
                {
                    OnPropertyChanged(nameof(SafeAreaTop));
                    OnPropertyChanged(nameof(SafeAreaBottom));
                    OnPropertyChanged(nameof(SafeAreaTopWithBottom));
                });
            }
        }

        public Thickness SafeAreaTop => new (0, SafeAreaInsets.Top, 0, 0);
        public Thickness SafeAreaTopWithBottom => new (0, SafeAreaInsets.Top, 0, SafeAreaInsets.Bottom);

        Thickness _safeAreaStatusBar;
        public Thickness SafeAreaStatusBar
        {
            get => _safeAreaStatusBar;
            set
            {
                SetProperty(ref _safeAreaStatusBar, value, onChanged: () =>
                {
                    OnPropertyChanged(nameof(SafeAreaStatusBarWithSoftKeys));
                });
            }
        }

        /// <summary>
        /// Combines the status-bar top with the safe-area bottom, e.g. status bar top 24 and inset
        /// bottom 34 give (0, 24, 0, 34).
        /// </summary>
        public Thickness SafeAreaStatusBarWithSoftKeys => new (0, SafeAreaStatusBar.Top, 0, SafeAreaInsets.Bottom);

        public Thickness SafeAreaBottom => new (0, 0, 0, SafeAreaInsets.Bottom);

        bool _isBusy;
        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty<bool>(ref _isBusy, value, onChanged: () => { OnPropertyChanged(nameof(IsAsyncButtonEnabled)); OnPropertyChanged(nameof(IsNotBusy)); });
        }
        public bool IsNotBusy => !IsBusy;
        public bool IsAsyncButtonEnabled => !IsBusy;

        public bool CanNavigate
        {
            get => _canNavigate;
            set => SetProperty<bool>(ref _canNavigate, value);
        }

        /// <summary>
        /// The delegates read CanNavigate each time they are called, not when they are created.
        /// </summary>
        public Func<bool> CanExecuteCommand => () => CanNavigate;
        public Func<object, bool> CanExecuteCommandWithParameter => arg => CanNavigate;

        /// <summary>
        /// With isBusy true and lockNavigation true, CanNavigate becomes false; with lockNavigation
        /// false it stays true; isBusy false always sets it true.
        /// </summary>
        protected void UpdateIsBusy(bool isBusy, bool lockNavigation = true)
        {
            IsBusy = isBusy;
            CanNavigate = !isBusy || !lockNavigation;
        }

        protected async Task PushPopupAsync(PopupPage page, bool animate = true)
        {
            await RunTask(PopupNavigation.Instance.PushAsync(page, animate));
        }

        /// <summary>
        /// func is invoked when the action runs, so its task has already started before RunTask
        /// checks the token or sets the busy state.
        /// </summary>
        protected Action AsyncCommand(Func<Task> func, bool lockNavigation = true, bool logException = true, System.Threading.CancellationTokenSource token = null, [CallerMemberName] string caller = "")
        {
            return async () =>
            {
                await RunTask(func.Invoke(), lockNavigation, logException, token, caller);
            };
        }

        protected Action<T> AsyncCommand<T>(Func<T, Task> func, bool lockNavigation = true, bool logException = true, System.Threading.CancellationTokenSource token = null, [CallerMemberName] string caller = "")
        {
            return async (obj) =>
            {
                await RunTask(func.Invoke(obj), lockNavigation, logException, token, caller);
            };
        }

        protected async Task RunTask(Task task, bool lockNavigation = true, bool logException = true, System.Threading.CancellationTokenSource token = null, [CallerMemberName] string caller = "")
        {
            // An already-cancelled token returns without changing busy state and without awaiting
            // the task.
            if (token != null && token.IsCancellationRequested)
                return;

            Exception exception = null;
            try
            {
                // Sets busy inside the try so the finally block always clears it, even if the task
                // faults.
                UpdateIsBusy(true, lockNavigation);
                await task;
            }
            catch (TaskCanceledException) { }
            catch (AggregateException e)
            {
                // Unwraps to the innermost exception, e.g. AggregateException wrapping
                // InvalidOperationException wrapping IOException yields the IOException.
                var inner = e.InnerException;
                while (inner?.InnerException != null)
                    inner = inner.InnerException;
                exception = inner;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                // Resets with lockNavigation true, so CanNavigate returns to true whatever flag
                // the task started with.
                UpdateIsBusy(false, true);
            }

            if (exception != null)
            {
                // When logging is off, the exception is rethrown only after the busy flags have
                // been reset; a TaskCanceledException is neither logged nor rethrown.
                if (logException)
                    await EventManager.LogException(exception);
                else
                    throw exception;
            }
        }

        protected async Task<T> RunTask<T>(Task<T> task, bool lockNavigation = true, bool logException = true, System.Threading.CancellationTokenSource token = null, [CallerMemberName] string caller = "")
        {
            // Mirrors the non-generic RunTask; result stays default when the token was already
            // cancelled, the task was cancelled, or an exception was logged.
            T result = default;
            if (token != null && token.IsCancellationRequested)
                return result;

            Exception exception = null;
            try
            {
                UpdateIsBusy(true, lockNavigation);
                result = await task;
            }
            catch (TaskCanceledException) { }
            catch (AggregateException e)
            {
                var inner = e.InnerException;
                while (inner?.InnerException != null)
                    inner = inner.InnerException;
                exception = inner;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                UpdateIsBusy(false, true);
            }

            if (exception != null)
            {
                if (logException)
                    await EventManager.LogException(exception);
                else
                    throw exception;
            }
            // Reached with default(T) in the cancelled and logged-failure cases, so callers cannot
            // tell those apart from a task that returned the default.
            return result;
        }
    }
}
