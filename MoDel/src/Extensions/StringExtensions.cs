using MoDel.Helpers;

namespace MoDel.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The text, or defaultValue when it is null or empty (see TextHelper.TextOrDefault).
        /// </summary>
        public static string TextOrDefault(this string text, string defaultValue)
        {
            return TextHelper.TextOrDefault(text, defaultValue);
        }
    }
}
