using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// The WebView that shows HTML form content on Android; its renderer sizes it to the loaded
    /// page.
    /// </summary>
    public class ExtendedWebView : WebView
    {
    }
}
