using System;
using System.Text.RegularExpressions;

namespace Core.String
{
    public static class RegexTest
    {
        public static bool IsValidMask(string pattern, string value)
        {
            // The pattern is compiled on every call; an invalid pattern throws here.
            var Regex1 = new Regex(pattern);
            // IsMatch succeeds on a match anywhere unless the pattern is anchored.
            return Regex1.IsMatch(value); // true: mask pass
        }

    }
}
