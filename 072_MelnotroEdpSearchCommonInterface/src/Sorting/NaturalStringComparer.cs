/*
 * Splits strings into runs of digits and runs of non-digits. A digit run may take in one '.' or
 * ',' as a fraction separator. It may also end with an uppercase 'E' followed by an optional minus
 * sign and digits, read as an integer exponent. Default is a lazily created shared instance that
 * uses the culture current at its first access.
 */
using System.Globalization;
using System.Text;

namespace Melnotro.Edp.Search.Common.Interfaces.Sorting;

public class NaturalStringComparer : AbstractNaturalStringComparer
{
    private static readonly Lazy<NaturalStringComparer> DefaultComparer = new(() => new NaturalStringComparer());

    public NaturalStringComparer()
        : base(CultureInfo.CurrentCulture)
    { }

    public NaturalStringComparer(CultureInfo cultureInfo)
        : base(cultureInfo)
    { }

    public static NaturalStringComparer Default => DefaultComparer.Value;

    /// <summary>
    /// The first character decides whether the section is numeric or text. A text section ends at
    /// the first digit.
    /// </summary>
    protected override Section GetNextSection(ref string str, ref int index)
    {
        bool isNumber = char.IsDigit(str[index]);
        bool isFractionalNumber = false;
        int startIndex = index++;
        int? fractionalSeparatorIndex = null;
        int? exponentialValue = null;
        int exponentialSymbolIndex = 0;
        while (index < str.Length)
        {
            char nextSymbol = str[index];
            if (char.IsDigit(nextSymbol) != isNumber)
            {
                if (!isNumber)
                {
                    break;
                }

                // Only the first separator is taken. "1.2.3" splits into "1.2", then ".", then
                // "3".
                if (NumberSeparators.Contains(nextSymbol) && !isFractionalNumber)
                {
                    fractionalSeparatorIndex = (index - startIndex);
                    isFractionalNumber = true;
                    ++index;
                    continue;
                }

                // Only uppercase 'E' counts, so a lowercase 'e' ends the number. Reading an
                // exponent always ends the section.
                if (ExponentialSymbol == nextSymbol)
                {
                    exponentialSymbolIndex = (index - startIndex);
                    ++index;

                    exponentialValue = ReadExponentialValue(str, ref index);
                    break;
                }

                break;
            }
            ++index;
        }

        return new Section
        {
            Index = startIndex,
            Length = index - startIndex,
            IsNumber = isNumber,
            IsFractionalNumber = isFractionalNumber,
            FractionalSeparatorIndex = fractionalSeparatorIndex,
            ExponentialValue = exponentialValue,
            ExponentialSymbolIndex = exponentialSymbolIndex
        };
    }

    /// <summary>
    /// Returns null when 'E' is the last character. Returns 0 when no digits follow, for example
    /// "-" alone, or when the digits overflow int. For example, "3E-2" yields -2.
    /// </summary>
    private int? ReadExponentialValue(string str, ref int index)
    {
        if (index >= str.Length)
        {
            return null;
        }

        char nextSymbol = str[index];
        var tempStr = new StringBuilder();
        if (ExpValueMinusSigns.Contains(nextSymbol))
        {
            tempStr.Append(nextSymbol);
            ++index;
        }

        while (index < str.Length)
        {
            nextSymbol = str[index];
            if (!char.IsDigit(nextSymbol))
            {
                break;
            }

            tempStr.Append(nextSymbol);
            ++index;
        }

        return int.TryParse(tempStr.ToString(), out int expValue)
            ? expValue
            : 0;
    }
}
