/*
 * Screen-height version of the screen-size markup extension. XAML sets values for heights up to
 * 568, 600 or 1024, either for every platform or only for Android or iOS. Init turns each set
 * value into a query entry, and the base then picks the entry matching the current screen height.
 */
using Plugin.DeviceInfo.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.MarkupExtensions.DP
{
    public class OnScreenHeightExtension : OnScreenSizeExtensionBase
    {
        public object H568 { get; set; }
        public object H600 { get; set; }
        public object H1024 { get; set; }

        public object H568_Android { get; set; }
        public object H600_Android { get; set; }
        public object H1024_Android { get; set; }


        public object H568_iOS { get; set; }
        public object H600_iOS { get; set; }
        public object H1024_iOS { get; set; }

        /// <summary>
        /// Runs from the base ProvideValue after XAML has assigned the properties, so only the set
        /// ones become entries. Entries made here have no Idiom, so only the base's platform pass
        /// and its final catch-all pass can reach them. Example: height 600 on Android with only
        /// H568 and H1024 set skips 568 and yields H1024.
        /// </summary>
        protected override void Init()
        {
            if (H568_Android != null)
                this.Query.Add(new On
                {
                    MaxSize = 568,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.Android,
                    Value = H568_Android
                });

            if (H600_Android != null)
                this.Query.Add(new On
                {
                    MaxSize = 600,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.Android,
                    Value = H600_Android
                });

            if (H1024_Android != null)
                this.Query.Add(new On
                {
                    MaxSize = 1024,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.Android,
                    Value = H1024_Android
                });


            if (H568_iOS != null)
                this.Query.Add(new On
                {
                    MaxSize = 568,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.iOS,
                    Value = H568_iOS
                });

            if (H600_iOS != null)
                this.Query.Add(new On
                {
                    MaxSize = 600,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.iOS,
                    Value = H600_iOS
                });

            if (H1024_iOS != null)
                this.Query.Add(new On
                {
                    MaxSize = 1024,
                    Platform = Plugin.DeviceInfo.Abstractions.Platform.iOS,
                    Value = H1024_iOS
                });



            // Platform-free entries are added after the platform ones, and the final pass keeps
            // that order among entries of equal MaxSize.
            if (H568 != null)
                this.Query.Add(new On
                {
                    MaxSize = 568,
                    Value = H568
                });

            if (H600 != null)
                this.Query.Add(new On
                {
                    MaxSize = 600,
                    Value = H600
                });

            if (H1024 != null)
                this.Query.Add(new On
                {
                    MaxSize = 1024,
                    Value = H1024
                });
        }

        /// <summary>
        /// Scaled screen height in device-independent units, truncated to an int so it compares
        /// with the thresholds above; 640.7 becomes 640.
        /// </summary>
        protected override int GetSize() => (int) Xamarin.Forms.Device.Info.ScaledScreenSize.Height;
    }
}
