/*
 * Checks Utility's conversions between a value and its text in each show style, and its bit-field
 * helpers, against inputs whose expected results can be worked out by hand.
 */
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using Xunit;

namespace PeltaRo.Tests
{
    /// <summary>
    /// The value conversions that the monitor and configuration windows show and edit values with.
    /// </summary>
    public class UtilityTests
    {
        [Fact]
        public void ShownValuesConvertBackAndOutOfRangeTextIsRefused()
        {
            short s;
            foreach (ShowStyleEnum style in new[] { ShowStyleEnum.Decimal, ShowStyleEnum.Bin, ShowStyleEnum.Hex, ShowStyleEnum.NoSign })
            {
                // Each of the four styles formats -2 and parses its own text back to -2, so
                // formatting and parsing agree in every one of these styles.
                Assert.True(Utility.GetShortFromShowStyle(style, Utility.GetShowStyleValue(style, (short)-2), out s));
                Assert.Equal(-2, s);
            }
            // Hex shows the 16-bit two's complement, so -2 appears as the four upper-case digits
            // FFFE.
            Assert.Equal("FFFE", Utility.GetShowStyleValue(ShowStyleEnum.Hex, (short)-2));
            // A short tops out at 32767, so 32768 is refused rather than wrapped; NoSign refuses a
            // minus sign.
            Assert.False(Utility.GetShortFromShowStyle(ShowStyleEnum.Decimal, "32768", out s));
            Assert.False(Utility.GetShortFromShowStyle(ShowStyleEnum.NoSign, "-1", out s));

            int i;
            Assert.True(Utility.GetIntFromShowStyle(ShowStyleEnum.Float, Utility.GetShowStyleValue(ShowStyleEnum.Float, 0x3FC00000), out i));
            Assert.Equal(0x3FC00000, i);
        }

        [Fact]
        public void BitFieldsAreReadAndReplacedInPlace()
        {
            // 0x0A50 has 0101 0000 in its low byte, so bits 4 to 6 are 101, which is 5; writing 3
            // (011) there gives 0011 0000, so 0x0A30; setting bit 0 gives 0x0A51.
            Assert.Equal(5, Utility.GetBits(0x0A50, 4, 3));
            Assert.Equal(0x0A30, Utility.SetBits(0x0A50, 3, 4, 3));
            Assert.Equal(0x0A51, Utility.SetBit(0x0A50, 1, 0));
        }
    }
}
