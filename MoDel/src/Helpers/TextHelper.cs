/*
 * String helpers: one inserts a separator before capital letters, and the other substitutes a
 * default for null or empty text.
 */
using System;
using System.Text;

namespace MoDel.Helpers
{
    public class TextHelper
    {
        public static string SplitOnCapital(string text, char splitChar = ' ')
        {
            if (String.IsNullOrWhiteSpace(text))
                return "";
            var newText  = new StringBuilder(text.Length * 2);
            newText.Append(text[0]);
            for (int i = 1; i < text.Length; i++)
            {
                // Example: "HelloWorld" becomes "Hello World" and "ABC" becomes "A B C", while a
                // capital that already follows a space gets no separator.
                if (char.IsUpper(text[i]) && text[i - 1] != ' ')
                    newText.Append(splitChar);
                newText.Append(text[i]);

            }
            return newText.ToString();
        }

        public static string TextOrDefault(string text, string defaultValue)
        {
            // Whitespace-only text is returned unchanged, not replaced.
            if (String.IsNullOrEmpty(text))
                return defaultValue;
            return text;
        }
    }
}
