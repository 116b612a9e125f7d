/*
 * Holds caption strings for back, next, skip, copy and a title.
 */
namespace MoDel.UI.DynamicControls
{
    public class NavigationTitles
    {
        public string Back { get; set; }
        public string Next { get; set; }
        public string Skip { get; set; }
        public string Copy { get; set; }
        public string Title { get; set; }
    }
}
