/*
 * Reports whether a string parses as a signed 64-bit integer and discards the parsed value.
 */
using System;

namespace Core.Math
{
    public static class Interger
    {
        public static bool IsNumeric(string value)
        {
            // Null, empty or out-of-range text yields false rather than throwing.
            return Int64.TryParse(value, out _);
        }
    }
}
