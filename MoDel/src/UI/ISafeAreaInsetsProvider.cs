/*
 * Gives a page's safe-area insets as a Thickness, and the status bar height.
 */
using Xamarin.Forms;

namespace MoDel.UI
{
    public interface ISafeAreaInsetsProvider
    {
        Thickness GetSafeAreaInsets(Page page);
        float GetStatusBarHeight();
    }
}
