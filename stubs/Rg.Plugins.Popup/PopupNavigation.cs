// Stand-in for Rg.Plugins.Popup (PopupNavigation), written for this machine: the package is not served here.
// Keeps the stack of popups shown over the app. Pushing parents the page to the Application (so
// application resources resolve), puts it on top and raises its Appearing; removing raises its
// Disappearing and unparents it. The work runs on the UI thread when called from another one.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupStackNavigation();
    }

    internal sealed class PopupStackNavigation : IPopupNavigation
    {
        readonly object _gate = new object();
        readonly List<PopupPage> _stack = new List<PopupPage>();
        // Pages whose Parent was set here, to be cleared again when they leave the stack.
        readonly HashSet<PopupPage> _parentedHere = new HashSet<PopupPage>();

        public event EventHandler<PopupNavigationEventArgs> Pushed;
        public event EventHandler<PopupNavigationEventArgs> Popped;

        public IReadOnlyList<PopupPage> PopupStack
        {
            get
            {
                lock (_gate)
                    return _stack.ToArray();
            }
        }

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                return Task.FromException(new ArgumentNullException(nameof(page)));
            return OnUiThread(() => Push(page, animate));
        }

        public Task PopAsync(bool animate = true)
        {
            return OnUiThread(() =>
            {
                PopupPage top;
                lock (_gate)
                {
                    if (_stack.Count == 0)
                        throw new IndexOutOfRangeException("There is no popup page in the popup stack.");
                    top = _stack[_stack.Count - 1];
                }
                Remove(top, animate);
            });
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                return Task.FromException(new ArgumentNullException(nameof(page)));
            return OnUiThread(() => Remove(page, animate));
        }

        void Push(PopupPage page, bool animate)
        {
            lock (_gate)
            {
                if (_stack.Contains(page))
                    throw new InvalidOperationException("The popup page has already been pushed.");
                _stack.Add(page);
            }

            var application = Application.Current;
            if (page.Parent == null && application != null)
            {
                page.Parent = application;
                lock (_gate)
                    _parentedHere.Add(page);
            }

            page.SendAppearing();
            Pushed?.Invoke(this, new PopupNavigationEventArgs(page, animate));
        }

        void Remove(PopupPage page, bool animate)
        {
            bool parentedHere;
            lock (_gate)
            {
                if (!_stack.Remove(page))
                    throw new InvalidOperationException("The popup page has not been pushed yet or has been removed already.");
                parentedHere = _parentedHere.Remove(page);
            }

            page.SendDisappearing();
            if (parentedHere)
                page.Parent = null;
            Popped?.Invoke(this, new PopupNavigationEventArgs(page, animate));
        }

        static Task OnUiThread(Action action)
        {
            if (IsInvokeRequired())
                return Device.InvokeOnMainThreadAsync(action);
            try
            {
                action();
                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                return Task.FromException(ex);
            }
        }

        static bool IsInvokeRequired()
        {
            try
            {
                return Device.IsInvokeRequired;
            }
            catch (InvalidOperationException)
            {
                // Forms is not initialised (no platform, hence no UI thread): run where we are.
                return false;
            }
        }
    }
}
