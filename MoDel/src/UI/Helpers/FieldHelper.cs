/*
 * On iOS, switches an Entry's keyboard around focus: while focused it gets a text keyboard that
 * capitalizes nothing, and when focus leaves it gets the numeric keyboard. Text prediction stays
 * off in both cases, and other platforms are left untouched.
 */
using Xamarin.Forms;

namespace MoDel.UI.Helpers
{
    public class FieldHelper
    {
        public static void PasswordFieldAZERTYFixOnIOS_Focussed(Entry entry)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                entry.IsTextPredictionEnabled = false;
                entry.Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeNone);
            }
        }

        public static void PasswordFieldAZERTYFixOnIOS_Unfocussed(Entry entry)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                entry.IsTextPredictionEnabled = false;
                entry.Keyboard = Keyboard.Numeric;
            }
        }
    }
}
