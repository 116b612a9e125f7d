// Stand-in for Rg.Plugins.Popup (IPopupNavigation), written for this machine: the package is not served here.
// The contract of the popup stack that PopupNavigation.Instance keeps.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        /// <summary>Raised after a popup was put on top of the stack.</summary>
        event EventHandler<PopupNavigationEventArgs> Pushed;

        /// <summary>Raised after a popup was taken off the stack.</summary>
        event EventHandler<PopupNavigationEventArgs> Popped;

        /// <summary>The popups shown, bottom first (the last one is on top). A snapshot.</summary>
        IReadOnlyList<PopupPage> PopupStack { get; }

        /// <summary>Shows the page on top of everything. Fails if it is already shown.</summary>
        Task PushAsync(PopupPage page, bool animate = true);

        /// <summary>Removes the top popup. Fails if no popup is shown.</summary>
        Task PopAsync(bool animate = true);

        /// <summary>Removes the given popup wherever it is in the stack. Fails if it is not shown.</summary>
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }

    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page, bool isAnimated)
        {
            Page = page;
            IsAnimated = isAnimated;
        }

        public PopupPage Page { get; }

        public bool IsAnimated { get; }
    }
}
