/*
 * Calls PDNA.Common.StringUtils to print and parse engineering-notation values and to group
 * designators. Formatting and parsing run under the invariant culture, so the decimal point is a
 * dot whatever the machine's culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using PDNA.Common;
using Xunit;

namespace Melnotro.Tests.PDNACommon
{
    /// <summary>
    /// The analyzer's engineering-notation values: how they print, how typed text is read back,
    /// and how designators are grouped for reports.
    /// </summary>
    public class StringUtilsTests
    {
        /// <summary>
        /// Sets the invariant culture on the current thread for this call only. The finally block
        /// restores the saved culture even when the action throws, so later tests on the same
        /// thread keep their culture.
        /// </summary>
        private static T InvariantCulture<T>(System.Func<T> action)
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                return action();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        /// <summary>
        /// 4700 is 4.7 × 1000 and gets K; 0.0022 is 2.2 thousandths and gets m; 12 needs no prefix;
        /// 1e-16 prints as 0.
        /// </summary>
        [Theory]
        [InlineData(4700, "4.7K")]
        [InlineData(0.0022, "2.2m")]
        [InlineData(12, "12")]
        [InlineData(1e-16, "0")]
        public void DoubleToEngineerString_PicksThePrefixOfThePowerOf1000(double value, string expected)
        {
            Assert.Equal(expected, InvariantCulture(() => StringUtils.DoubleToEngineerString(value)));
        }

        [Theory]
        [InlineData("4.7K", 4700)]
        [InlineData("2.2u", 2.2e-6)]
        [InlineData("3.5", 3.5)]
        [InlineData("12 Amps", 12)]
        public void TextValueStringToDouble_ReadsAnEngineeringPrefix(string text, double expected)
        {
            // The last argument compares to 12 decimal places, so 2.2e-6 need not come back
            // bit-exact.
            Assert.Equal(expected, InvariantCulture(() => StringUtils.TextValueStringToDouble(text, out _)), 12);
        }

        [Theory]
        [InlineData("4.7K", true)]
        [InlineData("12", true)]
        [InlineData("12V", false)]
        [InlineData(" ", false)]
        public void IsNumericValue_OnlyWhenTheNumberIsTheWholeText(string text, bool expected)
        {
            // A unit suffix such as V, or blank text, makes the value non-numeric, while an
            // engineering prefix such as K is accepted.
            Assert.Equal(expected, InvariantCulture(() => StringUtils.IsNumericValue(text)));
        }

        [Fact]
        public void GroupDesignators_CollapsesRunsOfThreeOrMore()
        {
            // The input comes back sorted with the duplicate 2 dropped. The run 1, 2, 3 collapses
            // to 1-3, while 7 and 8, a run of only two, stay listed separately.
            Assert.Equal("1-3,5,7,8", StringUtils.GroupDesignators(new List<string> { "5", "1", "2", "3", "7", "8", "2" }));
        }

        [Fact]
        public void GroupDesignators_KeepsTheInputWhenOneIsNotAPlainNumber()
        {
            // Because "07" is not a plain number, the list is returned in its given order,
            // unsorted.
            Assert.Equal("3,07,1", StringUtils.GroupDesignators(new List<string> { "3", "07", "1" }));
        }
    }
}
