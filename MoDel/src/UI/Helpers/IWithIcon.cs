/*
 * Lets an item carry an icon source and choose whether its text also shows.
 */
namespace MoDel.UI.Helpers
{
    public interface IWithIcon {
        bool ShowTextInFormItem { get ; set; }
        string IconSource { get; set; }
    }
}
