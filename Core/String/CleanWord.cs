/*
 * Adds a string extension that strips carriage returns, line feeds and tabs.
 */
using System;
using System.Text.RegularExpressions;

namespace Core.String
{
    public static class CleanWord
    {
        public static string Clean_CR_LF(this string value)
        {
            // Null is returned unchanged because Regex.Replace would throw on a null input.
            if (value is null) return value;
            // For example, "a\r\nb\tc" becomes "abc", and spaces are kept.
            var pattern = @"\r" + "|" + @"\n" +"|" + @"\t";
            return Regex.Replace(value, pattern, "");
        }
    }
}
