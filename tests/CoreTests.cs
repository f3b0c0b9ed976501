/*
 * Checks the numeric test against an integer, a decimal and a 20-digit value. It also checks
 * removal of line breaks and tabs, including null input, and regex mask matching.
 */
using Core.Math;
using Core.String;
using Xunit;

namespace Tests;

public class CoreTests
{
    [Fact]
    public void TextAndNumberHelpers()
    {
        Assert.True(Interger.IsNumeric("1234"));
        Assert.False(Interger.IsNumeric("12.5"));
        Assert.False(Interger.IsNumeric("99999999999999999999"));
        Assert.Equal("a b c", "a\r\n b\t c".Clean_CR_LF());
        Assert.Null(((string)null).Clean_CR_LF());
        Assert.True(RegexTest.IsValidMask(@"^\d{6}$", "123456"));
        Assert.False(RegexTest.IsValidMask(@"^\d{6}$", "12345A"));
    }
}
