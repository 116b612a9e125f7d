/*
 * Reads the current CultureInfo and sets a new locale from a CultureInfo.
 */
using System.Globalization;

namespace MoDel.Localization
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();

        void SetLocale(CultureInfo ci);
    }
}
