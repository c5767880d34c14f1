/*
 * Base class for culture-aware natural ordering, in which number sections compare by value and not
 * character by character. Compare runs the PreProcessString hook on both strings. It then asks the
 * derived GetNextSection for the next section of each string, compares each pair, and returns the
 * first non-zero result; the string that still has text left sorts after. Only derived classes
 * decide how a string is split into sections.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Melnotro.BOM;

public abstract class AbstractNaturalStringComparer : IComparer<string>, IEqualityComparer<string>
{
    private readonly CultureInfo cultureInfo;

    protected AbstractNaturalStringComparer(CultureInfo cultureInfo) => this.cultureInfo = cultureInfo;

    public int Compare(string x, string y)
    {
        if (ReferenceEquals(x, y)) return 0;
        if (x == y) return 0;
        if (x == null) return -1;
        if (y == null) return 1;

        PreProcessString(ref x);
        PreProcessString(ref y);

        var xi = 0;
        var yi = 0;

        // GetNextSection must return the section that starts at index and move index past it; this
        // loop only advances through that.
        while (xi < x!.Length && yi < y!.Length) {
            var xSection = GetNextSection(ref x, ref xi);
            var ySection = GetNextSection(ref y, ref yi);

            if (xSection.IsNumber && ySection.IsNumber) {
                var xStr = x.Substring(xSection.Index, xSection.Length);
                var yStr = y.Substring(ySection.Index, ySection.Length);

                // If either number has a fraction, the separator is removed and the shorter
                // fraction is right-padded with zeros so both carry the same number of decimals.
                // For example, "1.5" against "1.25" becomes "150" against "125".
                if (xSection.IsFractionalNumber || ySection.IsFractionalNumber) {
                    var xDecimals = 0;
                    var yDecimals = 0;

                    if (xSection.FractionalSeparatorIndex != null) {
                        xDecimals = xSection.Length - xSection.FractionalSeparatorIndex.Value - 1;
                        xStr = xStr.Remove(xSection.FractionalSeparatorIndex.Value, 1);
                    }
                    if (ySection.FractionalSeparatorIndex != null) {
                        yDecimals = ySection.Length - ySection.FractionalSeparatorIndex.Value - 1;
                        yStr = yStr.Remove(ySection.FractionalSeparatorIndex.Value, 1);
                    }
                    
                    var decimalsDiff = Math.Abs(xDecimals - yDecimals);
                    if (xDecimals > yDecimals) {
                        yStr = yStr.PadRight(yStr.Length + decimalsDiff, '0');
                    } else {
                        xStr = xStr.PadRight(xStr.Length + decimalsDiff, '0');
                    }
                }
                
                // Left-padding with zeros to the longer section length lines up the integer parts
                // for a character comparison. Continuing the example, max(3,4)=4 gives "0150"
                // against "0125", so 1.5 sorts after 1.25.
                var maxLength = Math.Max(xSection.Length, ySection.Length);

                xStr = xStr.PadLeft(maxLength, '0');
                yStr = yStr.PadLeft(maxLength, '0');

                var result = cultureInfo.CompareInfo.Compare(xStr, yStr);

                if (result != 0) {
                    return result;
                }
            } else {
                // Text pairs, and a number paired with text, compare as culture-aware substrings
                // with default options, so case matters here.
                var result = cultureInfo.CompareInfo.Compare(x,
                    xSection.Index, xSection.Length,
                    y,
                    ySection.Index, ySection.Length);
                if (result != 0) {
                    return result;
                }
            }
        }

        if (xi < x.Length)
            return 1;
        if (yi < y.Length)
            return -1;

        return 0;
    }

    /// <summary>
    /// Equals ignores case ordinally and skips the section logic, so strings that Equals calls
    /// equal can still compare non-zero.
    /// </summary>
    public bool Equals(string x, string y) => StringComparer.OrdinalIgnoreCase.Equals(x, y);
    public int GetHashCode(string obj) => StringComparer.OrdinalIgnoreCase.GetHashCode(obj);

    protected sealed class Section
    {
        public int Index { set; get; }

        public int Length { set; get; }

        public bool IsNumber { set; get; }
        
        public bool IsFractionalNumber { set; get; }
        
        /// <summary>
        /// This is an offset within the section, not within the whole string: Compare removes it
        /// from the section substring and counts the characters after it as decimals.
        /// </summary>
        public int? FractionalSeparatorIndex { set; get; }
    }

    protected static readonly char[] NumberSeparators = new[] { ',', '.' };
    
    protected abstract Section GetNextSection(ref string str, ref int index);
    /// <summary>
    /// Lets a derived class rewrite a string before it is split; the default leaves it unchanged.
    /// Section indexes refer to the rewritten string.
    /// </summary>
    protected virtual void PreProcessString(ref string str) { }
}
