// Stand-in for Rg.Plugins.Popup (PopupPage), written for this machine: the package is not served here.
// A PopupPage is an ordinary ContentPage that is shown over the current page through
// PopupNavigation.Instance instead of the page navigation stack.
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty HasSystemPaddingProperty =
            BindableProperty.Create(nameof(HasSystemPadding), typeof(bool), typeof(PopupPage), true);

        /// <summary>When true, a click on the background around the popup closes it.</summary>
        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }

        /// <summary>Whether the popup keeps clear of the system bars (a layout hint; no bars here).</summary>
        public bool HasSystemPadding
        {
            get => (bool)GetValue(HasSystemPaddingProperty);
            set => SetValue(HasSystemPaddingProperty, value);
        }

        /// <summary>
        /// For the host: the user clicked the background around this popup. The popup is removed
        /// when CloseWhenBackgroundIsClicked is set and it is still on the popup stack.
        /// Returns whether it was removed.
        /// </summary>
        public async Task<bool> SendBackgroundClickAsync()
        {
            if (!CloseWhenBackgroundIsClicked || !PopupNavigation.Instance.PopupStack.Contains(this))
                return false;
            await PopupNavigation.Instance.RemovePageAsync(this);
            return true;
        }

        /// <summary>
        /// A popup does not pop the modal stack below it on a back press (ContentPage's default
        /// would). False means "not handled": whoever delivers the back press closes the popup.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }
    }
}
