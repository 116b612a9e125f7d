using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// The text box of the add-job popups. It adds nothing to an Entry; its effects set the
    /// keyboard, capitals and tint.
    /// </summary>
    public class AutoSuggestBox : Entry
    {
    }
}
