/*
 * Routes to the platform effect registered under its id, carrying keyboard, capitalization,
 * autocorrect and line-removal settings as its parameters.
 */
using Xamarin.Forms;

namespace MoDel.UI.Effects
{
    public class EditTextEffect : RoutingEffect
    {
        public Keyboard KeyboardType { get; set; }
        public bool? AllCaps { get; set; }
        public bool? AutoCorrect { get; set; }
        public bool RemoveLine { get; set; }

        public EditTextEffect() : base("MoDel.Effects.EditTextEffect")
        {
        }
    }
}
