/*
 * Checks sorting and naming rules from the DXP library by their results. It covers sorted string
 * lists that compare without case and apply a per-list duplicates rule, and a comparer that orders
 * digit runs by numeric value. It also covers version strings turned into comparable 64-bit
 * numbers, and a check for reserved Windows device names. Each test builds its own objects, so no
 * state is shared and test order does not matter.
 */
using System;
using DXP;
using Melnotro.Dxp.Classes;
using Xunit;

namespace Melnotro.Tests.Dxp
{
    public class SortingRulesTests
    {
        [Fact]
        public void SortedListsKeepOrderIgnoringCaseAndApplyTheirDuplicatesRule()
        {
            // The default list accepts duplicates, so "BETA" is kept beside "beta". "Alpha" lands
            // at index 0 because comparison ignores case.
            var accepting = new TSortedStringList();
            accepting.Add("beta");
            accepting.Add("Alpha");
            accepting.Add("BETA");
            Assert.Equal(3, accepting.Count);
            Assert.Equal("Alpha", accepting[0]);

            var unique = new TSortedUniqueStringList();
            unique.Add("b");
            unique.Add("a");
            // Add does not insert a case-only repeat here and returns the index of the match
            // instead. "b" sits at index 1 after "a", so the result is 1 and Count stays 2.
            Assert.Equal(1, unique.Add("B"));
            Assert.Equal(2, unique.Count);

            var strict = new TSortedStringList { Duplicates = Types.TDuplicates.dupError };
            strict.Add("x");
            // With dupError, a case-only repeat counts as a duplicate, and Add throws instead of
            // inserting.
            Assert.Throws<InvalidOperationException>(() => strict.Add("X"));
        }

        [Fact]
        public void AlphaNumericComparatorOrdersDigitRunsByValue()
        {
            var comparer = new AlphaNumericComparator(StringComparison.Ordinal);
            // Digit runs compare by value, so 2 comes before 10 even though the character '1'
            // sorts before '2'.
            Assert.True(comparer.Compare("S2", "S10") < 0);
            Assert.True(comparer.Compare("100", "21") > 0);
            // Equal numeric values still get an order: "7" comes before "007". A string that is a
            // prefix of another comes first.
            Assert.True(comparer.Compare("7", "007") < 0);
            Assert.True(comparer.Compare("A1", "A1B") < 0);
            // Null sorts before every string, so a list holding one still sorts.
            var names = new object[] { "S10", "S2", null, "S1" };
            // Array.Sort calls the comparer with the null element, so Compare must accept null on
            // either side.
            Array.Sort(names, comparer);
            Assert.Equal(new object[] { null, "S1", "S2", "S10" }, names);

            var delphiLike = new AlphaNumericComparator(StringComparison.Ordinal, true);
            // Delphi-like text runs ignore case and spaces: "B" after "a", "a b" ties with "ab".
            Assert.True(comparer.Compare("B1", "a2") < 0);
            Assert.True(delphiLike.Compare("B1", "a2") > 0);
            // Because "a b" ties with "ab", the digit runs decide the order: 3 > 2.
            Assert.True(delphiLike.Compare("a b3", "ab2") > 0);
        }

        [Fact]
        public void ExtensionVersionsCompareByPartsAndNonNumericTextCountsAsZero()
        {
            Assert.True(RtExtensionUtils.VersionToInt64("1.10.0") > RtExtensionUtils.VersionToInt64("1.9.5"));
            Assert.True(RtExtensionUtils.VersionToInt64("2.0.0.1") > RtExtensionUtils.VersionToInt64("2.0.0"));
            // One part that is not a plain number ("2-beta") makes the whole result 0, not a
            // partial value.
            Assert.Equal(0, RtExtensionUtils.VersionToInt64("1.2-beta"));
        }

        [Fact]
        public void ReservedWindowsNamesMatchOnlyWholeNamesIgnoringCase()
        {
            Assert.True(RtUtils.IsReservedWindowsFileName("con"));
            Assert.True(RtUtils.IsReservedWindowsFileName("LPT7"));
            // Only the bare device name matches: "CON.txt" is rejected, and so is "COMX", which
            // has no digit. Null gives false rather than throwing.
            Assert.False(RtUtils.IsReservedWindowsFileName("CON.txt"));
            Assert.False(RtUtils.IsReservedWindowsFileName("COMX"));
            Assert.False(RtUtils.IsReservedWindowsFileName(null));
        }
    }
}
