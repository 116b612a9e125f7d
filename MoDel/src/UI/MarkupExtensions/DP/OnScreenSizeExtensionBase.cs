/*
 * Base for XAML markup extensions that pick a value by screen size. ProvideValue lets a subclass
 * fill Query through Init, selects the entry for the current size, platform and idiom, and passes
 * the result through Xamarin.Forms conversion. Subclasses supply only the measured size and their
 * shorthand properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Plugin.DeviceInfo.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.MarkupExtensions.DP
{
    /// <summary>
    /// Query is the content property, so On elements written inside the extension in XAML land in
    /// this list.
    /// </summary>
    [ContentProperty("Query")]
    public abstract class OnScreenSizeExtensionBase : IMarkupExtension
    {
        protected abstract int GetSize();

        public object Default { get; set; }
        public IList<On> Query { get; set; } = new List<On>();
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            Init();

            var value = OnProvideValue(serviceProvider);
            var converted = ConvertValue(value, serviceProvider);

            return converted;
        }

        /// <summary>
        /// Wraps the chosen value as the Default of an OnPlatformExtension that carries this
        /// Converter and ConverterParameter, so Xamarin.Forms' own conversion applies.
        /// </summary>
        protected virtual object ConvertValue(object value, IServiceProvider serviceProvider)
        {
            var onPlatform = new OnPlatformExtension()
            {
                Default = value,
                Converter = this.Converter,
                ConverterParameter = this.ConverterParameter,
            };

            var converted = onPlatform.ProvideValue(serviceProvider);

            return converted;
        }

        /// <summary>
        /// Runs four passes, each over entries sorted by MaxSize, and returns the first entry whose
        /// MaxSize is at least the size. The passes are: platform and idiom both matching, then
        /// platform only, then idiom only, then any entry. If nothing fits, Default is returned;
        /// for example, width 1100 against a largest MaxSize of 1024.
        /// </summary>
        protected virtual object OnProvideValue(IServiceProvider serviceProvider)
        {
            var fPlatform = GetPlatform();
            var currentIdiom = Xamarin.Forms.Device.Idiom;

            var size = GetSize();

            foreach (var r in Query.Where(t => t.Platform == fPlatform && t.Idiom == currentIdiom).OrderBy(r => r.MaxSize))
            {
                if (size > r.MaxSize)
                    continue;
                return r.Value;
            }

            foreach (var r in Query.Where(t => t.Platform == fPlatform).OrderBy(r => r.MaxSize))
            {
                if (size > r.MaxSize)
                    continue;
                return r.Value;
            }

            foreach (var r in Query.Where(t => t.Idiom == currentIdiom).OrderBy(r => r.MaxSize))
            {
                if (size > r.MaxSize)
                    continue;
                return r.Value;
            }

            foreach (var r in Query.OrderBy(r => r.MaxSize))
            {
                if (size > r.MaxSize)
                    continue;
                return r.Value;
            }

            return Default;
        }

        protected Platform GetPlatform()
        {
            switch (Xamarin.Forms.Device.RuntimePlatform)
            {
                case Xamarin.Forms.Device.Android:
                    return Platform.Android;
                case Xamarin.Forms.Device.iOS:
                    return Platform.iOS;
                // Any platform other than Android or iOS is treated as Android.
                default:
                    return Platform.Android;
            }
        }

        protected virtual void Init() { }
    }
}
