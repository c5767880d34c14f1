/*
 * Compares strings in natural order. A subclass's GetNextSection splits each string into sections.
 * Two numeric sections are compared by value after their fraction digits and exponents are
 * aligned; any other pair of sections is compared as text with the culture's CompareInfo.
 * PreProcessString lets a subclass rewrite both strings before splitting. Equals and GetHashCode
 * do not use this ordering; they use ordinal, case-insensitive comparison.
 */
using System.Globalization;

namespace Melnotro.Edp.Search.Common.Interfaces.Sorting;

public abstract class AbstractNaturalStringComparer : IComparer<string>, IEqualityComparer<string>
{
    private readonly CultureInfo cultureInfo;

    /// <summary>
    /// Characters a subclass may accept as the decimal separator inside a numeric section.
    /// </summary>
    protected static readonly char[] NumberSeparators = { ',', '.' };

    protected static readonly char ExponentialSymbol = 'E';

    protected static readonly char[] ExpValueMinusSigns = { '-' };

    /// <summary>
    /// Index and Length locate the section in the preprocessed string. FractionalSeparatorIndex and
    /// ExponentialSymbolIndex are offsets relative to Index, not positions in the whole string.
    /// </summary>
    protected sealed class Section
    {
        public int Index
        {
            get;
            set;
        }

        public int Length
        {
            get;
            set;
        }

        public bool IsNumber
        {
            get;
            set;
        }

        public bool IsFractionalNumber
        {
            get;
            set;
        }

        public int? FractionalSeparatorIndex
        {
            get;
            set;
        }

        public int? ExponentialValue
        {
            get;
            set;
        }

        public int ExponentialSymbolIndex
        {
            get;
            set;
        }
    }

    protected AbstractNaturalStringComparer(CultureInfo cultureInfo)
    {
        this.cultureInfo = cultureInfo;
    }

    /// <summary>
    /// A null string sorts before any non-null string, and two nulls are equal.
    /// </summary>
    public int Compare(string x, string y)
    {
        if (ReferenceEquals(x, y))
        {
            return 0;
        }
        if (x == y)
        {
            return 0;
        }
        if (x == null)
        {
            return -1;
        }
        if (y == null)
        {
            return 1;
        }

        // The strings are rewritten locally; all later indexes refer to the rewritten text.
        PreProcessString(ref x);
        PreProcessString(ref y);

        int i = 0;
        int j = 0;
        while (i < x.Length && j < y.Length)
        {
            // Each pass consumes one section from each string, so sections are paired by position.
            Section section1 = GetNextSection(ref x, ref i);
            Section section2 = GetNextSection(ref y, ref j);
            if (section1.IsNumber && section2.IsNumber)
            {
                // When an exponent is present, only the mantissa before 'E' is taken as the
                // digits.
                var section1Length = section1.ExponentialValue.HasValue ? section1.ExponentialSymbolIndex : section1.Length;
                var section2Length = section2.ExponentialValue.HasValue ? section2.ExponentialSymbolIndex : section2.Length;
                string numAsStr1 = x.Substring(section1.Index, section1Length);
                string numAsStr2 = y.Substring(section2.Index, section2Length);
                // Removes the separator and pads the shorter fraction with trailing zeros so both
                // digit strings share one scale. For example, "1.5" against "1.25" becomes "15"
                // and "125", with one and two fraction digits. "15" is padded to "150", so the
                // first is greater.
                if (section1.IsFractionalNumber || section2.IsFractionalNumber)
                {
                    int numAsStr1SymbolsAfterDot = 0;
                    int numAsStr2SymbolsAfterDot = 0;
                    if (section1.FractionalSeparatorIndex.HasValue)
                    {
                        numAsStr1SymbolsAfterDot = (section1Length - section1.FractionalSeparatorIndex.Value - 1);
                        numAsStr1 = numAsStr1.Remove(section1.FractionalSeparatorIndex.Value, 1);
                    }
                    if (section2.FractionalSeparatorIndex.HasValue)
                    {
                        numAsStr2SymbolsAfterDot = (section2Length - section2.FractionalSeparatorIndex.Value - 1);
                        numAsStr2 = numAsStr2.Remove(section2.FractionalSeparatorIndex.Value, 1);
                    }

                    int symbolsAfterDotDiffCount = Math.Abs(numAsStr1SymbolsAfterDot - numAsStr2SymbolsAfterDot);
                    if (numAsStr1SymbolsAfterDot > numAsStr2SymbolsAfterDot)
                    {
                        numAsStr2 = numAsStr2.PadRight(numAsStr2.Length + symbolsAfterDotDiffCount, '0');
                    }
                    else
                    {
                        numAsStr1 = numAsStr1.PadRight(numAsStr1.Length + symbolsAfterDotDiffCount, '0');
                    }
                }

                var exp1 = section1.ExponentialValue ?? 0;
                var exp2 = section2.ExponentialValue ?? 0;
                // The difference is taken in long because subtracting two extreme int exponents
                // can overflow int. The side with the larger exponent gets that many trailing
                // zeros, capped at the other side's length plus one. For example, "2E3" against
                // "1500" becomes "2000" against "1500". "5E-1" against "5" pads the second side to
                // "50".
                var diff = (long)exp1 - exp2;
                if(diff != 0)
                {
                    if (diff > 0)
                    {
                        numAsStr1 = numAsStr1.PadRight((int)Math.Min(diff, numAsStr2.Length + 1) + numAsStr1.Length, '0');
                    }
                    else
                    {
                        numAsStr2 = numAsStr2.PadRight((int)Math.Min(-diff, numAsStr1.Length + 1) + numAsStr2.Length, '0');
                    }
                }

                // Leading zeros give both strings the same length, so a digit-by-digit comparison
                // follows numeric order. For example, "9" against "10" becomes "09" against "10".
                var maxCompareLength = Math.Max(numAsStr1.Length, numAsStr2.Length);
                numAsStr1 = numAsStr1.PadLeft(maxCompareLength, '0');
                numAsStr2 = numAsStr2.PadLeft(maxCompareLength, '0');

                var result = cultureInfo.CompareInfo.Compare(numAsStr1, numAsStr2);
                if (result != 0)
                {
                    return result;
                }
            }
            else
            {
                // Non-numeric pairs, including a number paired with text, are compared as
                // culture-aware substrings.
                var result = cultureInfo.CompareInfo.Compare(x, section1.Index, section1.Length, y, section2.Index, section2.Length);
                if (result != 0)
                {
                    return result;
                }
            }
        }
        // If one string still has sections left, it sorts after the other. For example, "abc"
        // sorts before "abc1".
        if (i < x.Length)
        {
            return 1;
        }
        if (j < y.Length)
        {
            return -1;
        }
        return 0;
    }

    public bool Equals(string x, string y)
    {
        return StringComparer.OrdinalIgnoreCase.Equals(x, y);
    }

    public int GetHashCode(string obj)
    {
        return StringComparer.OrdinalIgnoreCase.GetHashCode(obj);
    }

    /// <summary>
    /// Must return the section that starts at index and move index past it; the Compare loop
    /// depends on index growing on every call.
    /// </summary>
    protected abstract Section GetNextSection(ref string str, ref int index);

    protected virtual void PreProcessString(ref string str)
    {
    }
}
