using Xamarin.Forms;

namespace MoDel.Views.Styles
{
    public partial class DefaultStyles : ResourceDictionary
    {
        /// <summary>
        /// The frames popups draw their content in: PopupFrameTemplate is the dialog of fixed
        /// width (DefaultStyles.DialogTemplate), PopupFrameTemplateMax the card as wide as the screen
        /// (DefaultStyles.CardTemplate).
        /// </summary>
        private void AddFrameTemplates()
        {
            Add("PopupFrameTemplate", new ControlTemplate(LoadDialogTemplate));
            Add("PopupFrameTemplateMax", CreateCardTemplate());
        }

        private sealed partial class SwipeViewTemplate
        {
            internal object[] parentValues;
        }
    }
}
