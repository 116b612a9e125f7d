/*
 * XAML markup extension, also used from code, that looks up localized strings in the TextResources
 * resource set and can wrap the result with StringFormat. One ResourceManager is created lazily on
 * first lookup and shared by all instances.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Localization
{
    [ContentProperty("Text")]
	public class TranslateExtension : IMarkupExtension
    {
        public static string ResourceId =  typeof(Resx.TextResources).FullName ?? "";

        private static readonly Lazy<ResourceManager> ResMgr = new Lazy<ResourceManager>(() => new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly));
        private readonly CultureInfo _ci;

        public string Text { get; set; }
        public string StringFormat { get; set; }

        public TranslateExtension()
		{
            // The culture is resolved through ILocalize only on iOS and Android; elsewhere _ci
            // stays null and ResourceManager uses the current UI culture.
            if (Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.Android)
            {
                _ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
            }
		}

        public string GetTranslation(string resName)
        {
            if (resName == null) return string.Empty;
            var result = ResMgr.Value.GetString(resName, _ci);

            // A missing key falls back to Text, which is null for code callers that never set it.
            if (result == null)
            {
                result = Text;
            }

            return result;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            var translatedText = GetTranslation(Text);
            // The translation becomes argument {0}, so a StringFormat of "{0}:" with a translation
            // of "Name" gives "Name:".
            return StringFormat == null ? translatedText : string.Format(StringFormat, translatedText);
        }
	}
}
