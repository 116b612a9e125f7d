/*
 * Screen-width version of the screen-size markup extension. XAML sets values for widths up to 320,
 * 375, 768 or 1024, either for every platform or only for Android or iOS. Init turns each set
 * value into a query entry, and the base picks the entry for the current screen width.
 */
using Plugin.DeviceInfo.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.MarkupExtensions.DP
{
    public class OnScreenWidthExtension: OnScreenSizeExtensionBase
    {
        public object W320 { get; set; }
        public object W320_Android { get; set; }
        public object W320_iOS { get; set; }

        public object W375 { get; set; } 
        public object W375_Android { get; set; } = null;
        public object W375_iOS { get; set; }

        public object W768 { get; set; }
        public object W768_Android { get; set; }
        public object W768_iOS { get; set; }

        public object W1024 { get; set; }
        public object W1024_Android { get; set; }
        public object W1024_iOS { get; set; }

        /// <summary>
        /// Runs after XAML has assigned the properties and adds one entry per non-null property.
        /// Entries carry no Idiom, so only the base's platform pass and final pass see them. Within
        /// each width, Android, iOS and platform-free entries are added in that order, and the
        /// final pass keeps that order when MaxSize values tie.
        /// </summary>
        protected override void Init()
        {
            if (W320_Android != null)
                this.Query.Add(new On
                {
                    MaxSize = 320,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.Android,
                    Value = W320_Android
                });

            if (W320_iOS != null)
                this.Query.Add(new On
                {
                    MaxSize = 320,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.iOS,
                    Value = W320_iOS
                });

            // Example: width 360 with only W320 and W375 set exceeds 320 here, so W375 is
            // returned.
            if (W320 != null)
                this.Query.Add(new On
                {
                    MaxSize = 320,
                    Value = W320
                });


            if (W375_Android != null)
                this.Query.Add(new On
                {
                    MaxSize = 375,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.Android,
                    Value = W375_Android
                });

            if (W375_iOS != null)
                this.Query.Add(new On
                {
                    MaxSize = 375,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.iOS,
                    Value = W375_iOS
                });

            if (W375 != null)
                this.Query.Add(new On
                {
                    MaxSize = 375,
                    Value = W375
                });


            if (W768_Android != null)
                this.Query.Add(new On
                {
                    MaxSize = 768,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.Android,
                    Value = W768_Android
                });

            if (W768_iOS != null)
                this.Query.Add(new On
                {
                    MaxSize = 768,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.iOS,
                    Value = W768_iOS
                });

            if (W768 != null)
                this.Query.Add(new On
                {
                    MaxSize = 768,
                    Value = W768
                });


            if (W1024_Android != null)
                this.Query.Add(new On
                {
                    MaxSize = 1024,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.Android,
                    Value = W1024_Android
                });

            // On iOS, a width of 414 with W768_iOS set returns that value in the platform pass,
            // before any platform-free entry is considered.
            if (W1024_iOS != null)
                this.Query.Add(new On
                {
                    MaxSize = 1024,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.iOS,
                    Value = W1024_iOS
                });

            if (W1024 != null)
                this.Query.Add(new On
                {
                    MaxSize = 1024,
                    Value = W1024
                });
        }

        /// <summary>
        /// Scaled screen width in device-independent units, truncated, so 375.9 compares as 375 and
        /// still fits the 375 threshold.
        /// </summary>
        protected override int GetSize() => (int) Xamarin.Forms.Device.Info.ScaledScreenSize.Width;
    }
}
