namespace MoDel.Shared.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// The same colour as a System.Drawing.Color; Xamarin.Forms keeps its channels as 0..1
        /// doubles, System.Drawing as 0..255 bytes.
        /// </summary>
        public static System.Drawing.Color ToDrawingColor(this Xamarin.Forms.Color color)
        {
            return System.Drawing.Color.FromArgb(
                (int)System.Math.Round(color.A * 255),
                (int)System.Math.Round(color.R * 255),
                (int)System.Math.Round(color.G * 255),
                (int)System.Math.Round(color.B * 255));
        }
    }
}
