/*
 * Renders the EditorFiltered entry natively, adding an optional side image, underline handling and
 * a rounded border. Everything is applied once, when the renderer first gets its element. The
 * rounded-border step runs last and replaces whatever background the underline step set. Sizes
 * given in device-independent units are converted to pixels through the context's display density.
 */
using System.IO;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Widget;
using AndroidX.Core.Content;
using MoDel.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace MoDel.Droid.UI.Renderers
{
    public class EditorFilteredRenderer : EntryRenderer
    {
        public EditorFilteredRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            var control = Control;
            var element = Element as EditorFiltered;

            // Setup happens only on the first attach (no old element, a new element present) and
            // only for EditorFiltered elements with a native control.
            if (e.OldElement != null || e.NewElement == null || control == null || element == null)
                return;

            if (!string.IsNullOrEmpty(element.Image))
            {
                // Only Left and Right place an image; any other alignment shows none.
                switch (element.ImageAlignment)
                {
                    case ImageAlignment.Left:
                        control.SetCompoundDrawablesWithIntrinsicBounds(GetDrawable(element), null, null, null);
                        break;
                    case ImageAlignment.Right:
                        control.SetCompoundDrawablesWithIntrinsicBounds(null, null, GetDrawable(element), null);
                        break;
                }
            }

            if (element.RemoveLine)
            {
                ShapeDrawable s = new ShapeDrawable(new RectShape());
                s.Paint.Color = Android.Graphics.Color.Transparent;
                s.Paint.StrokeWidth = 0;
                s.Paint.SetStyle(Paint.Style.Stroke);
                Control.Background = s;
            }
            else if (element.LineColor != Xamarin.Forms.Color.Default)
            {
                // Tints the native underline drawable with LineColor; Color.Default keeps the
                // platform colour.
                control.Background.SetColorFilter(element.LineColor.ToAndroid(), PorterDuff.Mode.SrcIn);
            }

            if (element.IsCurvedCornersEnabled)
            {
                GradientDrawable gd = new GradientDrawable();
                gd.SetShape(ShapeType.Rectangle);
                // The fill and the stroke both use LineColor, so the box is a solid rounded
                // rectangle in that colour.
                gd.SetColor(element.LineColor.ToAndroid());
                gd.SetStroke(element.BorderWidth, element.LineColor.ToAndroid());
                // The corner radius is converted from device units to pixels, e.g. 8 at density 3
                // becomes 24 pixels.
                gd.SetCornerRadius(ContextExtensions.ToPixels(Context, System.Convert.ToSingle(element.CornerRadius)));
                control.SetBackgroundColor(Xamarin.Forms.Color.Transparent.ToAndroid());
                // Keeps the shared element's BackgroundColor in step with the native transparent
                // background.
                element.BackgroundColor = Xamarin.Forms.Color.Transparent;

                control.SetBackground(gd);
                // Padding is converted the same way: a left padding of 10 at density 3 becomes 30
                // pixels.
                control.SetPadding(
                    (int)ContextExtensions.ToPixels(Context, System.Convert.ToSingle(element.Padding.Left)),
                    (int)ContextExtensions.ToPixels(Context, System.Convert.ToSingle(element.Padding.Top)),
                    (int)ContextExtensions.ToPixels(Context, System.Convert.ToSingle(element.Padding.Right)),
                    (int)ContextExtensions.ToPixels(Context, System.Convert.ToSingle(element.Padding.Bottom)));
            }
        }

        private BitmapDrawable GetDrawable(EditorFiltered element)
        {
            // The image path becomes a lowercase resource name with no folder or extension, e.g.
            // "Icons/Search.png" becomes "search".
            var filename = System.IO.Path.GetFileNameWithoutExtension(element.Image)?.ToLowerInvariant();
            var resourceId = Resources.GetIdentifier(filename, "drawable", Context.PackageName);

            // The resource must be a bitmap drawable for this cast to succeed.
            Bitmap originalBitmap = ((BitmapDrawable)ContextCompat.GetDrawable(Context, resourceId)).Bitmap;
            // The bitmap is rescaled with filtering to ImageWidth by ImageHeight, converted to
            // pixels.
            return new BitmapDrawable(Resources, Bitmap.CreateScaledBitmap(originalBitmap,
                (int)ContextExtensions.ToPixels(Context, (float)element.ImageWidth),
                (int)ContextExtensions.ToPixels(Context, (float)element.ImageHeight),
                true));
        }
    }
}
