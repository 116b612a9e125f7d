/*
 * One query entry for the screen-size extensions: Value applies to screens up to MaxSize,
 * optionally limited to a Platform and Idiom.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.DeviceInfo.Abstractions;
using Forms9Patch;

namespace MoDel.UI.MarkupExtensions.DP
{
    [ContentProperty("Value")]
    public class On
    {
        public object Value { get; set; }

        public int MaxSize { get; set; }

        public Plugin.DeviceInfo.Abstractions.Platform? Platform { get; set; }

        public Xamarin.Forms.TargetIdiom? Idiom { get; set; }
    }
}
