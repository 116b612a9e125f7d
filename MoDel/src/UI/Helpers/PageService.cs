/*
 * Static holder for pages shared app-wide; CurrentPage changes only through SetCurrentPage, while
 * SavedStatePage can be set freely.
 */
using Xamarin.Forms;

namespace MoDel.UI.Helpers
{
    public static class PageService
    {
        public static Page CurrentPage { get; private set; }

        public static Page SavedStatePage { get; set; }

        public static void SetCurrentPage(Page page)
        {
            CurrentPage = page;
        }
    }
}
