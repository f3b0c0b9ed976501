/*
 * Tests a value against a regular expression pattern that the caller supplies.
 */
using System;
using System.Text.RegularExpressions;

namespace Core.String
{
    public static class RegexTest
    {
        public static bool IsValidMask(string pattern, string value)
        {
            // A new Regex is built on every call, and an invalid pattern throws ArgumentException.
            var regex = new Regex(pattern);
            // IsMatch finds a match anywhere, so the unanchored pattern "\d" passes "ab1".
            return regex.IsMatch(value); // true: mask pass
        }

    }
}
