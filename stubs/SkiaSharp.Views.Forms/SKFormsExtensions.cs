// Stand-in for SkiaSharp.Views.Forms (its extension methods), written for this machine: the package is
// not served here. Converts Xamarin.Forms colours and points to their SkiaSharp counterparts.
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public static class SKFormsExtensions
    {
        /// <summary>Each channel 0..1 becomes 0..255 (rounded); Color.Default maps like its -1 channels, to 0.</summary>
        public static SKColor ToSKColor(this Color color)
        {
            return new SKColor(ToByte(color.R), ToByte(color.G), ToByte(color.B), ToByte(color.A));
        }

        public static SKPoint ToSKPoint(this Point point)
        {
            return new SKPoint((float)point.X, (float)point.Y);
        }

        static byte ToByte(double channel)
        {
            if (channel <= 0)
                return 0;
            if (channel >= 1)
                return 255;
            return (byte)System.Math.Round(channel * 255);
        }
    }
}
