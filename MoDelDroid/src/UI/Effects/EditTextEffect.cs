/*
 * Applies the shared EditTextEffect's keyboard, capitalisation, autocorrect and underline settings
 * to an Android EditText. It runs once, on attach, and does nothing when the native view is not an
 * EditText. AllCaps and AutoCorrect are three-way: true sets a flag, false clears it, and null
 * leaves the InputType from the keyboard as it is.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Text;
using Android.Widget;
using Android.Views.InputMethods;
using MoDel.UI.Effects;
using MoDel.Shared.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace MoDel.Droid.UI.Effects
{
    public class EditTextEffect : PlatformEffect
    {
        private Android.Views.View _view;

        protected override void OnAttached()
        {
            _view = Control ?? Container;
            var editTextEffect = Element.Effects.FirstOrDefaultOfType<Xamarin.Forms.Effect, MoDel.UI.Effects.EditTextEffect>();

            if (editTextEffect != null)
            {
                var editText = _view as EditText;

                if (editText != null)
                {
                    if (editTextEffect.KeyboardType != null)
                    {
                        // This replaces the whole InputType, so it has to come before the flag
                        // changes below, or they would be lost.
                        editText.InputType = editTextEffect.KeyboardType.ToInputType();
                    }
                    if (editTextEffect.AllCaps == true)
                    {
                        // Example: a text keyboard with AllCaps true ends up as its text input
                        // type ORed with TextFlagCapCharacters.
                        editText.InputType = editText.InputType | InputTypes.TextFlagCapCharacters;
                    }
                    else if (editTextEffect.AllCaps == false)
                    {
                        editText.InputType = editText.InputType & ~ InputTypes.TextFlagCapCharacters;
                    }

                    if (editTextEffect.AutoCorrect == true)
                    {
                        editText.InputType = editText.InputType | InputTypes.TextFlagAutoCorrect;
                    }
                    else if (editTextEffect.AutoCorrect == false)
                    {
                        editText.InputType = editText.InputType & ~ InputTypes.TextFlagAutoCorrect;
                        // Turning off autocorrect also adds NoSuggestions, so the suggestion strip
                        // is hidden as well.
                        editText.InputType = editText.InputType | InputTypes.TextFlagNoSuggestions;
                    }

                    if (editTextEffect.RemoveLine)
                    {
                        // A transparent, zero-width stroked rectangle takes the place of the
                        // default background, which removes the underline.
                        ShapeDrawable s = new ShapeDrawable(new RectShape());
                        s.Paint.Color = Android.Graphics.Color.Transparent;
                        s.Paint.StrokeWidth = 0;
                        s.Paint.SetStyle(Paint.Style.Stroke);
                        Control.Background = s;
                    }
                }
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
