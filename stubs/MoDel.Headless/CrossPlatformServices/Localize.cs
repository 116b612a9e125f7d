// Headless stand-in for the phone (MainActivity's part) on this machine: the ILocalize the shared code asks
// for. The phone's language is this machine's: the culture .NET read from its environment (LANG, LC_ALL)
// when the program started. A phone always has a language and region; a machine set to the invariant
// culture (LANG=C) gets Android's default instead, en-US. SetLocale makes a culture the one of the UI
// thread and of every thread started after it.
using System.Globalization;
using System.Threading;
using MoDel.Localization;

namespace MoDel.Headless.CrossPlatformServices
{
    public class Localize : ILocalize
    {
        static readonly CultureInfo MachineCulture = CultureInfo.CurrentUICulture;

        public CultureInfo GetCurrentCultureInfo()
        {
            var culture = MachineCulture;
            if (string.IsNullOrEmpty(culture.Name))
                culture = CultureInfo.GetCultureInfo("en-US");
            return culture;
        }

        public void SetLocale(CultureInfo ci)
        {
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
            CultureInfo.DefaultThreadCurrentCulture = ci;
            CultureInfo.DefaultThreadCurrentUICulture = ci;
        }
    }
}
