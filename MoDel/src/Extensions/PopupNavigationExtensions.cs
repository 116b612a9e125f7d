using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;

namespace MoDel.Extensions
{
    public static class PopupNavigationExtensions
    {
        /// <summary>
        /// Removes the popup only when it is on the popup stack, so closing a popup that is already
        /// gone (or was never shown, or is null) does nothing instead of failing.
        /// </summary>
        public static async Task SafeRemovePageAsync(this IPopupNavigation navigation, PopupPage page, bool animate = true)
        {
            if (page != null && navigation.PopupStack.Contains(page))
            {
                await navigation.RemovePageAsync(page, animate);
            }
        }
    }
}
