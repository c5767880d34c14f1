/*
 * Helpers for a parameter-string format of NAME=value entries joined by '|', with values escaped
 * by ReplaceSpecialParameterChars. ParseWideData splits raw bytes into name/value pairs. If the
 * "%UTF8%" marker appears anywhere, it uses a path that merges duplicate names; otherwise it uses
 * a plain path that reports every pair in order. Both paths cut segments with ReadTill and decode
 * them through per-thread reusable buffers. The other helpers read and append single parameters,
 * convert hex, and parse or format doubles with '.' as the decimal separator.
 */
using System.Globalization;
using System.Text;
using Rt_SchNativeWrappers;

namespace Melnotro.Sch.DataModel.Serialization.Types;

public static class StrUtils
{
    /// <summary>
    /// Fixing the separator to '.' makes parsing and formatting independent of the thread culture;
    /// the const declared below is available here because consts are compile-time values.
    /// </summary>
    private static readonly IFormatProvider numberFormatProvider = new NumberFormatInfo { NumberDecimalSeparator = NumberDecimalSeparator };

    private const string NumberDecimalSeparator = ".";
    private const byte CodeChar0 = 0x30;
    private const byte CodeChar9 = 0x39;
    private const byte CodeCharA = 0x41;
    private const byte DigitCount = 10;

    /// <summary>
    /// These are per-thread scratch buffers reused across calls. ThreadStatic fields start null on
    /// each thread, so they are created lazily on first use.
    /// </summary>
    [ThreadStatic] private static Char[]? charBuffer;
    [ThreadStatic] private static Byte[]? replaceSpecialDelimiterCharsBuffer;
    [ThreadStatic] private static Dictionary<string, string>? parseParametersBuffer;
    
    /// <summary>
    /// These are the byte patterns HasDesignatorText searches for, encoded with the same default
    /// encoding as the non-UTF-8 data.
    /// </summary>
    private static readonly byte[] designator1Data = DXP.Utils.EncodingDefault.GetBytes("@DESIGNATOR");
    private static readonly byte[] designator2Data = DXP.Utils.EncodingDefault.GetBytes("@\"DESIGNATOR");

    public const string Utf8Prefix = "%UTF8%";
    private static readonly byte[] utf8PrefixData = DXP.Utils.EncodingDefault.GetBytes(Utf8Prefix);

    public static void ParseWideData(byte[] data, int dataLength, bool doubleEscape, Action<string, string> processAction)
    {
        // The marker is searched for in the raw bytes, so one marked entry anywhere sends the
        // whole buffer down the merging path.
        if (IsContainsSubData(data, 0, dataLength, utf8PrefixData))
        {
            ParseWideUtfData(data, dataLength, doubleEscape, processAction);
            return;
        }
        ParseWideNoUtfData(data, dataLength, doubleEscape, processAction);
    }

    public static string ProcessMBCSString(string data)
    {
        if (!ContainsSpecialMBCSChars(data))
        {
            return data;
        }
        var sb = new StringBuilder(data);
        // Past the early return, the switch reverses ReplaceSpecialParameterChars. For example, a,
        // U+008E, U+008E, b becomes a, U+008E, b, while a single U+008E or a '¦' becomes '|'.
        for (var index = 0; index < sb.Length; index++)
        {
            var c = sb[index];
            switch (c)
            {
                // Removing the first of a doubled U+008E and continuing moves the index past the
                // second, so the pair collapses to one kept U+008E instead of turning into '|'.
                case '\u008E' when index < sb.Length - 1 && sb[index + 1] == '\u008E':
                    sb.Remove(index, 1);
                    continue;
                case '\u008E' or '¦':
                    sb[index] = '|';
                    break;
            }
        }
        return sb.ToString();
    }

    public static byte[] HexStringToBytes(string data)
    {
        // Expects an even number of characters. Each pair gives one byte, high digit first: "1F"
        // is 1*16+15 = 31.
        var bytes = new byte[data.Length / 2];
        for (var i = 0; i < data.Length; i += 2)
        {
            bytes[i / 2] = (byte)(HexCharToByte(data[i]) * 16 + HexCharToByte(data[i + 1]));
        }
        return bytes;
    }

    public static string BytesToHexString(byte[] data)
    {
        // BitConverter gives "1F-A0"; removing the dashes yields "1FA0", the uppercase form that
        // HexStringToBytes reads back.
        return BitConverter.ToString(data).Replace("-", string.Empty);
    }

    /// <summary>
    /// Example: parameters "|A=1|B=2" with name "b" matches the entry "B=2" case-insensitively and
    /// returns "2". Only the first matching entry is used, and false comes with an empty value.
    /// </summary>
    public static bool GetParameterValue(string? parameters, string name, bool useMBCS, out string value)
    {
        value = string.Empty;
        if (string.IsNullOrEmpty(parameters) || string.IsNullOrEmpty(name))
        {
            return false;
        }
        string[] parameterList  = parameters.Split('|');
        var upperName = name.ToUpper() + '=';
        foreach (var parameter in parameterList)
        {
            if (parameter.StartsWith(upperName, StringComparison.OrdinalIgnoreCase))
            {
                // Skip name and '='
                value = parameter.Substring(upperName.Length, parameter.Length - upperName.Length);
                if (useMBCS)
                {
                    value = ProcessMBCSString(value);
                }
                else
                {
                    // Without MBCS handling, only U+008E is turned back into '|'; a '¦' stays as
                    // it is.
                    value = value.Replace('\u008E', '|');
                }
                return true;
            }
        }
        return false;
    }

    public static void SetParameterValue(ref string parameters, string name, string value)
    {
        var uName = name?.ToUpper() ?? string.Empty;
        // Appends even when the name already exists, and GetParameterValue reads the earliest
        // entry. A null name gives an entry with an empty name.
        parameters = parameters + "|" + uName + "=" + ReplaceSpecialParameterChars(value);
    }

    public static bool HasNonAnsiSymbols(string data)
    {
        // Any character above '~' counts here, except U+008E, which the parameter escaping itself
        // produces.
        return data.Any(c => (c > '~') && (c != '\u008E'));
    }

    public static bool TryParse(string? s, out double result)
    {
        // Accepts only an optional sign and a '.' decimal point: no exponent, thousands separators
        // or surrounding whitespace.
        return double.TryParse(s, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, numberFormatProvider, out result);
    }

    public static bool TryParseExponent(this string? s, out double result)
    {
        return double.TryParse(s, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, numberFormatProvider, out result);
    }

    public static string DoubleToString(double d, string format)
    {
        return d.ToString(format, numberFormatProvider);
    }
    /// <summary>
    /// The "E" format gives six decimals and at least three exponent digits: 1.5E-9 becomes
    /// "1.500000E-009".
    /// </summary>
    public static string DelayToString(this double value) => StrUtils.DoubleToString(value, "E");

    private static string ReplaceSpecialParameterChars(string data)
    {
        if (!ContainsSpecialParameterChars(data))
        {
            return data;
        }
        // When the check passes, each '|' becomes '¦' and each U+008E is doubled; these are the
        // substitutions the switch in ProcessMBCSString reverses.
        var sb = new StringBuilder();
        foreach (var c in data)
        {
            switch (c)
            {
                case '|':
                    sb.Append('¦');
                    continue;
                case '\u008E':
                    sb.Append('\u008E');
                    sb.Append('\u008E');
                    continue;
            }
            sb.Append(c);
        }
        return sb.ToString();
    }

    private static Dictionary<string, string> GetParseParametersBuffer()
    {
        if (parseParametersBuffer == null)
        {
            // Names compare case-insensitively, so "A" and "a" are treated as one parameter; on
            // reuse the dictionary is cleared so that entries from an earlier parse do not carry
            // over.
            parseParametersBuffer = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }
        else
        {
            parseParametersBuffer.Clear();
        }

        return parseParametersBuffer;
    }

    private static void ParseWideUtfData(byte[] data, int dataLength, bool doubleEscape, Action<string, string> processAction)
    {
        var index = 0;
        var result = GetParseParametersBuffer();
        // The byte at dataLength - 1 never becomes part of a name or value, because ReadTill stops
        // before it.
        while (index < dataLength - 1)
        {
            var name = ReadTill(ref index, data, dataLength, (byte)'=', false, doubleEscape, true, false);
            if (!string.IsNullOrEmpty(name))
            {
                // A "%UTF8%" marker in the name means this entry's value is UTF-8; the marker is
                // stripped before the name is trimmed.
                var isUtf8 = name!.Contains(Utf8Prefix);
                if (isUtf8)
                {
                    name = name.Replace(Utf8Prefix, string.Empty);
                }
                name = name.Trim();
                if (!string.IsNullOrEmpty(name))
                {
                    var isExistingName = result.ContainsKey(name);
                    // For a repeated name whose value will be discarded, ignoreResult skips
                    // decoding while the index still advances past the value.
                    var value = ReadTill(ref index, data, dataLength, (byte)'|', isUtf8, doubleEscape, false, isExistingName && !isUtf8);
                    // The first value of a name is kept unless a later entry of that name is
                    // UTF-8, which overwrites it. For example, "A=x|%UTF8%A=y" yields A=y, while
                    // "A=x|A=z" yields A=x.
                    if (isExistingName)
                    {
                        if (isUtf8)
                        {
                            result[name] = value!;
                        }
                    }
                    else
                    {
                        result.Add(name, value!);
                    }
                }
            }
        }
        // Pairs are reported only after the whole buffer is read, once per distinct name; an empty
        // value is reported as null.
        foreach (var item in result)
        {
            processAction(item.Key, item.Value);
        }
    }

    private static void ParseWideNoUtfData(byte[] data, int dataLength, bool doubleEscape, Action<string, string> processAction)
    {
        var index = 0;
        while (index < dataLength - 1)
        {
            var name = ReadTill(ref index, data, dataLength, (byte)'=', false, doubleEscape, true, false);
            if (!string.IsNullOrEmpty(name))
            {
                // Each pair is reported at once, duplicates included. Values are trimmed but names
                // are not, and an empty value arrives as null.
                var value = ReadTill(ref index, data, dataLength, (byte)'|', false, doubleEscape, false, false);
                if (!string.IsNullOrEmpty(value))
                {
                    value = value!.Trim();
                }
                processAction(name!, value!);
            }
        }
    }

    private static string ConvertToString(Encoding encoding, byte[] bytes, int index, int count)
    {
        var chars = charBuffer;
        var charCount = encoding.GetCharCount(bytes, index, count);
        // The buffer grows only when it is too small; the returned string copies the chars, so
        // later reuse cannot change it.
        if ((chars == null) || (chars.Length < charCount))
        {
            chars = new char[charCount];
            charBuffer = chars;
        }
        encoding.GetChars(bytes, index, count, chars, 0);
        return new string(chars, 0, charCount);
    }

    private static string? ReadTill(ref int index, byte[] data, int dataLength, byte terminalByte, bool isUtf8, bool doubleEscape, bool canSkipLeading, bool ignoreResult)
    {
        // Skips pipes left between entries, so "A=1||B=2" still yields B as the next name.
        while (canSkipLeading && (data[index] == '|'))
        {
            index++;
        }
        var begin = index;
        // Stops at the terminal byte or at dataLength - 1, whichever comes first; begin..index is
        // the segment without its terminator.
        while ((index < dataLength - 1) && (data[index] != terminalByte))
        {
            index++;
        }
        string? s = null;
        var len = index - begin;
        if (len > 0)
        {
            if (isUtf8)
            {
                s = ConvertToString(Encoding.UTF8, data, begin, len);
            }
            else if (!ignoreResult)
            {
                // An empty segment, or a non-UTF-8 segment read with ignoreResult, returns null.
                // Escape handling runs only when the segment contains byte 0x8E.
                if (doubleEscape && HasDelimiterChar(data, begin, begin + len))
                {
                    ReplaceSpecialDelimiterChars(data, begin, len, out var unescapedData, out var unescapedLength);
                    s = ConvertToString(DXP.Utils.EncodingDefault, unescapedData, 0, unescapedLength);
                }
                else
                {
                    s = ConvertToString(DXP.Utils.EncodingDefault, data, begin, len);
                }
            }
        }
        if (index < dataLength - 1)
        {
            index++;
        }
        return s;
    }

    private static bool HasDelimiterChar(byte[] data, int startIndex, int stop)
    {
        for (var i = startIndex; i < stop; i++)
        {
            if (data[i] == '\u008E')
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The output is never longer than the input: a doubled 0x8E consumes two bytes and writes one
    /// or two, and every other byte writes one. The per-thread buffer stays valid only until the
    /// next call, which is why ReadTill decodes it at once.
    /// </summary>
    private static void ReplaceSpecialDelimiterChars(byte[] data, int startIndex, int dataLength, out byte[] resultData, out int resultDataLength)
    {
        resultData = replaceSpecialDelimiterCharsBuffer;
        if (resultData == null || resultData.Length < dataLength)
        {
            resultData = new byte[dataLength];
            replaceSpecialDelimiterCharsBuffer = resultData;
        }
        resultDataLength = 0;
        var i = startIndex;
        bool? dataHasDesignator = null;
        while (i < startIndex + dataLength)
        {
            // Example without designator text: a, 0x8E, b becomes "a|b", and a, 0x8E, 0x8E, b
            // becomes a, 0x8E, b. If either designator pattern occurs in the segment, a doubled
            // 0x8E becomes "||"; that search runs at most once per call.
            if (data[i] == '\u008E')
            {
                if (data[i + 1] == '\u008E')
                {
                    i++;
                    dataHasDesignator ??= HasDesignatorText(data, startIndex, dataLength);
                    if (dataHasDesignator.Value)
                    {
                        resultData[resultDataLength] = (byte)'|';
                        resultDataLength++;
                        resultData[resultDataLength] = (byte)'|';
                    }
                    else
                    {
                        resultData[resultDataLength] = (byte)'\u008E';
                    }
                }
                else
                {
                    resultData[resultDataLength] = (byte)'|';
                }
            }
            else
            {
                resultData[resultDataLength] = data[i];
            }
            i++;
            resultDataLength++;
        }
    }
    
    private static bool HasDesignatorText(byte[] data, int startIndex, int dataLength)
    {
        return IsContainsSubData(data, startIndex, dataLength, designator1Data)
            || IsContainsSubData(data, startIndex, dataLength, designator2Data);
    }

    /// <summary>
    /// Digits map to 0..9 and uppercase 'A'..'F' to 10..15; any other character goes through the
    /// letter formula.
    /// </summary>
    private static byte HexCharToByte(Char value) => ((byte)value >= CodeChar0) && ((byte)value <= CodeChar9)
        ? (byte)(value - CodeChar0)
        : (byte)(value - CodeCharA + DigitCount);

    private static bool IsContainsSubData(byte[] data, int startIndex, int dataLength, byte[] subData)
    {
        if (dataLength < subData.Length)
        {
            return false;
        }
        var firstByte = subData[0];
        // Checks every start at which subData still fits in the range; with dataLength 10 and a
        // 6-byte pattern, starts startIndex through startIndex+4 are tried.
        for (var i = startIndex; i < startIndex + dataLength - subData.Length + 1; i++)
        {
            if (data[i] == firstByte)
            {
                if (IsMatchSubData(data, i, subData))
                {
                    return true;
                }
            }
        }
        return false;
    }

    private static bool IsMatchSubData(byte[] data, int startIndex, byte[] subData)
    {
        for (var i = 0; i < subData.Length; i++)
        {
            if (data[startIndex + i] != subData[i])
            {
                return false;
            }
        }
        return true;
    }

    private static bool ContainsSpecialMBCSChars(string data)
    {
        foreach (var c in data)
        {
            switch (c)
            {
                case ParameterSpecChars.ExtParameterChar:
                case ParameterSpecChars.MBCSParameterChar:
                    return true;
            }
        }
        return false;
    }

    private static bool ContainsSpecialParameterChars(string data)
    {
        foreach (var c in data)
        {
            switch (c)
            {
                case ParameterSpecChars.ExtParameterChar:
                case ParameterSpecChars.ParametersDelimiter:
                    return true;
            }
        }
        return false;
    }
}
