// Headless stand-in for the phone (MainActivity's part) on this machine: the ISafeAreaInsetsProvider the
// shared pages ask for. MainActivity lets content draw under Android's translucent status and navigation
// bars, so a page's safe area leaves room for both: the status bar at the top (24 units) and the
// navigation bar at the bottom (48 units), the sizes of a phone's system bars.
using MoDel.UI;
using Xamarin.Forms;

namespace MoDel.Headless.CrossPlatformServices
{
    public class SafeAreaInsetsProvider : ISafeAreaInsetsProvider
    {
        public const float StatusBarHeight = 24;
        public const float NavigationBarHeight = 48;

        public Thickness GetSafeAreaInsets(Page page) => new Thickness(0, StatusBarHeight, 0, NavigationBarHeight);

        public float GetStatusBarHeight() => StatusBarHeight;
    }
}
