using System.Text;
using System.Text.RegularExpressions;

namespace Melnotro.Importers.Common.Utils;

public static class StringExtension
{
    /// <summary>
    /// Stops at the first zero byte, or at stringSize if there is none; stringSize is clamped to
    /// the array length first.
    /// </summary>
    public static String CreateFromBytes(Byte[] stringBytes, Int32 stringSize)
    {
        // Clamping keeps the Span from running past the array when a caller passes an oversized
        // length.
        if (stringSize > stringBytes.Length)
            stringSize = stringBytes.Length;
        // Only a zero found within stringSize becomes the new length.
        int dataIn7BitChars = Array.IndexOf(stringBytes, (byte)0, 0, stringSize);
        if (dataIn7BitChars != -1)
            stringSize = dataIn7BitChars;
        return Encoding.GetEncoding("ISO-8859-1").GetString(stringBytes, 0, stringSize);
    }
    
    public static bool ContainsIgnoreCase(this string text, String sub)
    {
        // A null text returns false instead of throwing.
        return text != null && text.Contains(sub, StringComparison.InvariantCultureIgnoreCase);
    }

    public static int IndexOfIgnoreCase(this string text, String sub)
    {
        return text.IndexOf(sub, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Joins values with the delimiter and quotes only values that need it, doubling inner quote
    /// chars, e.g. [a, b c] with ',' and '"' gives a,"b c".
    /// </summary>
    public static String GetDelimetedText(this List<string> list, char delimeter, char quoteChar, bool strict = false)
    {
        bool ContainsControlChars(String s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] < ' ')
                {
                    return true;
                }
            }
            return false;
        }

        // http://stackoverflow.com/questions/3508/better-way-to-parse-a-delimited-list-of-data-in-c-sharp/30134#30134
        if (list.Count == 0)
        {
            return string.Empty;
        }
        StringBuilder sb = new StringBuilder();
        var quoteAsString = quoteChar.ToString();
        var twoQuotes = quoteAsString + quoteAsString;
        for (int i = 0; i < list.Count; i++)
        {
            var value = list[i];
            // Non-strict mode also quotes spaces and control chars, because the non-strict
            // splitter treats those as delimiters.
            if (strict ? value.Contains(delimeter) || value.Contains(quoteChar) : value.Contains(delimeter) || value.Contains(quoteChar) || value.Contains(' ') || ContainsControlChars(value))
            {
                sb.Append(quoteChar);
                sb.Append(value.Replace(quoteAsString, twoQuotes));
                sb.Append(quoteChar);
            }
            else
            {
                sb.Append(value);
            }
            if (i < list.Count - 1)
            {
                sb.Append(delimeter);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Returns a list of values based on a delimited string. This will also respect quote and
    /// escaped quote characters.
    /// 
    /// Taken from: http://stackoverflow.com/questions/3507498/how-to-split-a-string-using-delimiters-in-c-sharp
    ///             http://stackoverflow.com/questions/3508/better-way-to-parse-a-delimited-list-of-data-in-c-sharp/30134#30134
    /// </summary>
    /// <param name="strict">If false, any line-break, space (or control-char) counts as an delimiter</param>
    public static List<string> SplitDelimetedText(this String delimetedText, char delimeter, char quoteChar = '\"', bool strict = true)
    {
        bool IsDelimiter(char l)
        {
            if (l == delimeter)
            {
                return true;
            }
            if (!strict)
            {
                if (l == ' ' || l < ' ') //line-break, control-char also means delimeter
                {
                    return true;
                }
            }
            return false;

        }

        List<string> resultList = new List<string>();
        // Null or empty input gives an empty list; any other input gives at least one value.
        if (String.IsNullOrEmpty(delimetedText))
        {
            return resultList;
        }

        StringBuilder curValue = new StringBuilder();
        bool inQuotes = false;
        for (int i = 0; i < delimetedText.Length; i++)
        {
            char c = delimetedText[i];
            if (inQuotes)
            {
                if (c == quoteChar)
                {
                    // Inside quotes a doubled quote char stands for one literal quote, e.g. "a""b"
                    // gives a"b.
                    if (i + 1 < delimetedText.Length && delimetedText[i + 1] == quoteChar)
                    {   // quoted quote-char       
                        curValue.Append(quoteChar);
                        i++;
                    }
                    else
                    {
                        inQuotes = false;
                    }
                }
                else
                {
                    curValue.Append(c);
                }
            }
            else
            {
                if (c == quoteChar)
                {
                    inQuotes = true;
                }
                else if (IsDelimiter(c))
                {
                    // Adjacent delimiters give empty values; in non-strict mode two spaces in a
                    // row give an empty entry.
                    resultList.Add(curValue.ToString());
                    curValue.Clear();
                }
                else
                {
                    curValue.Append(c);
                }
            }
        }
        // The last value is always added, so a trailing delimiter gives a final empty value.
        resultList.Add(curValue.ToString());
        return resultList;
    }

    /// <summary>
    /// Only the end is clamped; a startIndex past the string end still makes Substring throw.
    /// </summary>
    public static string SafeSubstring(this String str, int startIndex, int length)
    {
        var lastIndex = Math.Min(startIndex + length, str.Length);
        length = lastIndex - startIndex;
        return str.Substring(startIndex, length);
    }

    public static String ReplaceIgnoreCase(this String source, string oldPattern, string newPattern)
    {
        // There is a special case in RegEx new pattern can contains $ char.
        return Regex.Replace(source, Regex.Escape(oldPattern), newPattern.Replace("$", "$$"), RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// Trims zeroes from the end of the decimal numeric string.
    /// The string must be in dotted format. Zeroes before the dot sign are preserved.
    /// </summary>
    public static String TrimZeroes(this String s)
    {
        if (String.IsNullOrEmpty(s))
            return s;
        s = s.TrimEnd('0');
        // Strips a dot left bare by trimming, e.g. "12.500" becomes "12.5" and "3.000" becomes
        // "3".
        if (s.Length > 0 && s[s.Length - 1] == '.')
            s = s.Substring(0, s.Length - 1);
        return s;
    }

    /// <summary>
    /// Transforms the multi-line strings to single-line strings. Needed by routines doing
    /// parsing line-by-line.
    /// We use three characters as a marker, and these marker-characters will be stored as additional 
    /// '~' characters in the string in the melnotro file - yet we leave them in the string getting stored in Melnotro.
    /// </summary>
    public static String EncodeMultiline(this String s)
    {
        // "~" must be escaped first, otherwise a literal "~1" in the input would decode as a line
        // break.
        return s.Replace("~", "~~").Replace("\r\n", "~1").Replace("|", "~2");
    }

    /// <summary>
    /// Whether the texts are equal, case ignored (a null text is taken as empty).
    /// </summary>
    public static bool SameText(this String s1, String s2)
    {
        return DXP.StringUtils.SameText(s1, s2);
    }
}
