/*
 * Asks for focus only when configured as focused and the email controls are visible.
 */
namespace MoDel.UI.DynamicControls.ViewModels
{
    public class EmailViewModel : EmailViewModelBase
    {
        public override bool ShouldFocus => _isFocused && EmailControlsVisible;
    }
}
