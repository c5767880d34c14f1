/*
 * Collects static string helpers for formatting and parsing numbers with engineering prefixes,
 * grouping designator lists, padding text and hashing. Formatting goes through
 * DoubleToEngineerString and its unit wrappers. Parsing goes the other way through
 * TextValueStringToDouble, which tries TryParseDoubleUnitString first and falls back to
 * TryParseDoubleString; IsNumericValue builds on that pair. Number text follows the current
 * culture, while FormatSettingString and DateTimeToCorrectFilePath use the invariant culture. No
 * method writes any shared field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace PDNA.Common
{
    public static class StringUtils
    {
        /// <summary>
        /// Only UnitNumber changes what DoubleToTextValueString produces; Integer and Decimal both
        /// take its plain ToString path.
        /// </summary>
        public enum NumberTextType
        {
            Integer,
            Decimal,
            UnitNumber
        }

        private static string[] months = {
            "January", "February", "March", "April", "May", "June", "July",
            "August", "September", "October", "November", "December"
        };

        /// <summary>
        /// Scales the fraction by 100 before formatting, so 0.125 gives "12.5%"; maxSignificant
        /// builds a G format string that caps the significant digits, 4 by default.
        /// </summary>
        public static string ToPercentString(this double percent, int maxSignificant = 4)
        {
            string significantString = "G" + maxSignificant;
            string number = (percent * 100).ToString(significantString, CultureInfo.CurrentCulture);
            return string.Format(CultureInfo.CurrentCulture, "{0}%", number);
        }

        /// <summary>
        /// Each unit wrapper appends its symbol after the prefix letter, so 4700 volts reads
        /// "4.7KV".
        /// </summary>
        public static string ToEngineerVoltageString(this double voltage, int maxSignificant = 4)
        {
            return string.Format("{0}V", DoubleToEngineerString(voltage, maxSignificant));
        }

        public static string ToEngineerCurrentString(this double current, int maxSignificant = 4)
        {
            return string.Format("{0}A", DoubleToEngineerString(current, maxSignificant));
        }

        public static string ToEngineerResistanceString(this double resistance, int maxSignificant = 4)
        {
            return string.Format("{0}Ω", DoubleToEngineerString(resistance, maxSignificant));
        }

        public static string ToEngineerPowerString(this double power, int maxSignificant = 4)
        {
            return string.Format("{0}W", DoubleToEngineerString(power, maxSignificant));
        }

        /// <summary>
        /// Takes the first threshold the magnitude reaches, from 1e24 down to 1e-15, scales the
        /// signed value into that range and formats it with G digits. For 4700 the 1e3 branch gives
        /// 4.7 and "4.7K"; for -0.00047 the 1e-6 branch gives -470 and "-470u". Kilo is written as
        /// uppercase K, which TryParseDoubleUnitString reads back.
        /// </summary>
        public static string DoubleToEngineerString(this double val, int maxSignificant = 4)
        {
            double actVal = 0;
            string prefix;

            // Comparing the absolute value lets a negative number pick the same prefix as its
            // positive counterpart, while the sign carries through because the scaling uses val.
            double absVal = Math.Abs(val);
            if (absVal >= 1e24)
            {
                prefix = "Y";
                actVal = val * 1e-24;
            }
            else if (absVal >= 1e21)
            {
                prefix = "Z";
                actVal = val * 1e-21;
            }
            else if (absVal >= 1e18)
            {
                prefix = "E";
                actVal = val * 1e-18;
            }
            else if (absVal >= 1e15)
            {
                prefix = "P";
                actVal = val * 1e-15;
            }
            else if (absVal >= 1e12)
            {
                prefix = "T";
                actVal = val * 1e-12;
            }
            else if (absVal >= 1e9)
            {
                prefix = "G";
                actVal = val * 1e-9;
            }
            else if (absVal >= 1e6)
            {
                prefix = "M";
                actVal = val * 1e-6;
            }
            else if (absVal >= 1e3)
            {
                prefix = "K";
                actVal = val * 1e-3;
            }
            else if (absVal >= 1e0)
            {
                prefix = "";
                actVal = val;
            }
            else if (absVal >= 1e-3)
            {
                prefix = "m";
                actVal = val * 1e3;
            }
            else if (absVal >= 1e-6)
            {
                prefix = "u";
                actVal = val * 1e6;
            }
            else if (absVal >= 1e-9)
            {
                prefix = "n";
                actVal = val * 1e9;
            }
            else if (absVal >= 1e-12)
            {
                prefix = "p";
                actVal = val * 1e12;
            }
            else if (absVal >= 1e-15)
            {
                prefix = "f";
                actVal = val * 1e15;
            }
            else
            {
                // Magnitudes below 1e-15, including zero, print as plain "0" with no prefix.
                prefix = "";
                actVal = 0;
            }

            // G with a count drops trailing zeros and can switch to exponent form: with
            // maxSignificant 1, a scaled 470 prints as "5E+02".
            string significantString = "G" + maxSignificant;
            string actValString = actVal.ToString(significantString, CultureInfo.CurrentCulture);
            return string.Format(CultureInfo.CurrentCulture, "{0}{1}", actValString, prefix);
        }

        public static string GetCurrentDecimalSeperator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        /// <summary>
        /// Takes the first signed run of digits anywhere in the text, so "R12a" yields intString
        /// "12" and result 12. A run that overflows int still appears in intString, but the method
        /// returns false with result 0.
        /// </summary>
        public static bool TryParseIntString(string text, out int result, out string intString)
        {
            Regex intRegex = new Regex(@"([-+]?\d+)");
            if (intRegex.IsMatch(text))
            {
                intString = intRegex.Match(text).Groups[1].Value;
                return int.TryParse(intString, out result);
            }

            result = 0;
            intString = "0";
            return false;
        }

        /// <summary>
        /// The pattern's separator follows the current culture, so the matched text agrees with
        /// double.TryParse, which also parses with the current culture; Groups[0] is the whole
        /// first match.
        /// </summary>
        public static bool TryParseDoubleString(string text, out double result, out string doubleString)
        {
            Regex regex = new Regex(@"[-+]?(\d*)(\.\d*)?");
            if (GetCurrentDecimalSeperator() == ",")
            {
                regex = new Regex(@"[-+]?(\d*)(,\d*)?");
            }

            // Null or empty text skips the regex and yields 0, "0" and false.
            if (!string.IsNullOrEmpty(text) && regex.IsMatch(text))
            {
                doubleString = regex.Match(text).Groups[0].Value;
                return double.TryParse(doubleString, out result);
            }

            result = 0;
            doubleString = "0";
            return false;
        }

        /// <summary>
        /// Only UnitNumber values in [1e-4, 1) get the milli form: 0.005 becomes "5m", which
        /// TryParseDoubleUnitString reads back as 0.005. Everything else, including 1 and 0.00005,
        /// uses the plain current-culture ToString.
        /// </summary>
        public static string DoubleToTextValueString(double val, NumberTextType textType)
        {
            //temporarly hack for values smaller than 1 (needed for too small conducting strength) = (m Ohm) max precision = 0.0001
            if (val >= 1e-4 && val < 1 && textType == NumberTextType.UnitNumber)
            {
                string milliString = (val * 1e3).ToString();
                return string.Format("{0}m", milliString);
            }

            return val.ToString();
        }

        /// <summary>
        /// Text counts as numeric only when the parsed portion equals the whole input. "4.7K"
        /// passes, but "5mA" parses only as "5m" and fails.
        /// </summary>
        public static bool IsNumericValue(string strValue)
        {
            if (string.IsNullOrWhiteSpace(strValue))
            {
                return false;
            }

            TextValueStringToDouble(strValue, out string outValString);
            return strValue.Equals(outValString);
        }

        /// <summary>
        /// Tries the prefixed form first, so "4.7K" becomes 4700; otherwise the plain parser runs,
        /// and its result is returned, 0 when both fail.
        /// </summary>
        public static double TextValueStringToDouble(string textVal, out string doubleString)
        {
            double result;
            if (!TryParseDoubleUnitString(textVal, out result, out doubleString))
            {
                TryParseDoubleString(textVal, out result, out doubleString);
            }

            return result;
        }

        public static bool TryParseDoubleUnitString(string text, out double result, out string doubleUnitString)
        {
            // Group 1 holds the signed number and group 4 the single prefix letter right after it.
            // The lookahead requires a digit, optionally after the separator, so a bare "K" or
            // "-.K" does not match. Only the first match in the text is used, so "5mA" reads as
            // 5m.
            Regex regex = new Regex(@"([-+]?(?=\.?\d)(\d*)(\.\d*)?)([TGMKmunpfa])");
            if (GetCurrentDecimalSeperator() == ",")
            {
                regex = new Regex(@"([-+]?(?=,?\d)(\d*)(,\d*)?)([TGMKmunpfa])");
            }

            if (!string.IsNullOrEmpty(text) && regex.IsMatch(text))
            {
                doubleUnitString = regex.Match(text).Groups[1].Value;
                string prefix = regex.Match(text).Groups[4].Value;
                // The matched number always holds at least one digit before the prefix.
                _ = double.TryParse(doubleUnitString, out result);
                // Each letter scales the parsed number by its power of ten, so "4.7K" gives 4700
                // and "2.2u" about 2.2e-6. Uppercase M is mega and lowercase m is milli.
                if (prefix == "T")
                {
                    result *= 1e12;
                }
                else if (prefix == "G")
                {
                    result *= 1e9;
                }
                else if (prefix == "M")
                {
                    result *= 1e6;
                }
                else if (prefix == "K")
                {
                    result *= 1e3;
                }
                else if (prefix == "m")
                {
                    result *= 1e-3;
                }
                else if (prefix == "u")
                {
                    result *= 1e-6;
                }
                else if (prefix == "n")
                {
                    result *= 1e-9;
                }
                else if (prefix == "p")
                {
                    result *= 1e-12;
                }
                else if (prefix == "f")
                {
                    result *= 1e-15;
                }
                else if (prefix == "a")
                {
                    result *= 1e-18;
                }

                // The returned string keeps the prefix so IsNumericValue can compare it with the
                // input text.
                doubleUnitString = doubleUnitString + prefix;
                return true;
            }

            result = 0;
            doubleUnitString = "0";
            return false;
        }

        /// <summary>
        /// The greedy capture runs to the last quote on the line after "exit code '", so "exit code
        /// '3'" gives "3". Blank input or no match leaves codeString empty and returns false.
        /// </summary>
        public static bool ExtractSolverExitCode(string input, out string codeString)
        {
            codeString = "";

            if (string.IsNullOrWhiteSpace(input))
            {
                return false;
            }

            Regex regex = new Regex("exit code '(.+)'");
            if (regex.IsMatch(input))
            {
                codeString = regex.Match(input).Groups[1].Value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Flags text containing a space or a semicolon; null or empty text counts as having none.
        /// </summary>
        public static bool HasInvalidChars(string text)
        {
            string invalidChars = " ;";
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            return text.Any(c => invalidChars.Contains(c));
        }

        /// <summary>
        /// Swaps each space and semicolon for an underscore, so "a b;c" becomes "a_b_c"; null or
        /// empty input becomes the literal text "null".
        /// </summary>
        public static string ReplaceInvalidChars(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "null";
            }

            return text.Replace(' ', '_').Replace(';', '_');
        }

        /// <summary>
        /// Groups with the default case-sensitive equality, so "R1" and "r1" are distinct; an empty
        /// sequence gives false.
        /// </summary>
        public static bool CheckStringsHasDuplicate(IEnumerable<string> stringList)
        {
            return stringList.GroupBy(s => s)
            .Where(g => g.Count() > 1)
            .Select(g => g.Key)
            .Count() > 0;
        }

        /// <summary>
        /// Returns the Base64 text of the 16-byte MD5 digest of the file's bytes, or an empty
        /// string when the file does not exist.
        /// </summary>
        public static string GetFileMD5(string filename)
        {
            if (!File.Exists(filename))
            {
                return "";
            }

            using var md5 = MD5.Create();
            using var stream = File.OpenRead(filename);
            return Convert.ToBase64String(md5.ComputeHash(stream));
        }

        public static string AddQuotes(string str)
        {
            return "\"" + str + "\"";
        }

        /// <summary>
        /// The invariant culture keeps the decimal point as '.', so 1.5 formats as "1.5" even where
        /// the current culture uses a comma.
        /// </summary>
        public static string FormatSettingString(string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }

        /*** Pads 4 strings so they print in aligned to left columns ***/
        public static void AlignFourStrings(
            ref string line1,
            ref string line2,
            ref string line3,
            ref string line4)
        {
            // Nulls are skipped both when measuring and when padding. With lengths 3, 7 and 5 and
            // one null, maxLength becomes 7 plus 5, so each non-null line is padded to 12
            // characters, leaving at least five spaces after the longest.
            int maxLength = 0;
            if (line1 != null)
            {
                maxLength = Math.Max(maxLength, line1.Length);
            }

            if (line2 != null)
            {
                maxLength = Math.Max(maxLength, line2.Length);
            }

            if (line3 != null)
            {
                maxLength = Math.Max(maxLength, line3.Length);
            }

            if (line4 != null)
            {
                maxLength = Math.Max(maxLength, line4.Length);
            }

            const int minDistance = 5;
            maxLength += minDistance;

            AddSpaces(ref line1, maxLength);
            AddSpaces(ref line2, maxLength);
            AddSpaces(ref line3, maxLength);
            AddSpaces(ref line4, maxLength);
        }

        /// <summary>
        /// Appends spaces until the length reaches neededLineLength; lines already that long stay
        /// as they are, and null stays null.
        /// </summary>
        public static void AddSpaces(ref string line, int neededLineLength)
        {
            if (line == null)
            {
                return;
            }

            while (line.Length < neededLineLength)
            {
                line += " ";
            }
        }

        /// <summary>
        /// Prepends chr until the length is reached, so ("7", '0', 3) gives "007"; longer lines
        /// come back unchanged.
        /// </summary>
        public static string AddCharsAtStart(string line, char chr, int neededLineLength)
        {
            while (line.Length < neededLineLength)
            {
                line = chr + line;
            }

            return line;
        }

        /// <summary>
        /// Splits the text into maximal runs of allowed characters and treats everything else as a
        /// separator: ("ab1-cd2", "abcd") gives ["ab", "cd"]. Disallowed characters that are
        /// consecutive, leading or trailing add no empty entries.
        /// </summary>
        public static List<string> SeparateStringByValideCharGroups(string sourceStr, string valideChars)
        {
            List<string> textList = new List<string>();
            string currentGroup = "";
            for (int i = 0; i < sourceStr.Length; i++)
            {
                if (valideChars.Contains(sourceStr[i]))
                {
                    currentGroup += sourceStr[i];
                }
                else if (!string.IsNullOrEmpty(currentGroup))
                {
                    textList.Add(currentGroup);
                    currentGroup = "";
                }
            }

            // Flushes the last run, which the loop adds only when a disallowed character follows
            // it.
            if (!string.IsNullOrEmpty(currentGroup))
            {
                textList.Add(currentGroup);
                currentGroup = "";
            }

            return textList;
        }

        /// <summary>
        /// Left-pads the decimal form with zeros up to length, so (7, 3) gives "007"; values
        /// already that long come back unchanged.
        /// </summary>
        public static string IntToStrWidthLength(int val, int length)
        {
            string padded = val.ToString();

            while (padded.Length < length)
            {
                padded = "0" + padded;
            }

            return padded;
        }

        /// <summary>
        /// Scans linearly with the caller's comparison rule; an empty list gives false.
        /// </summary>
        public static bool CheckInList(IEnumerable<string> list, string str, StringComparison stringComparison)
        {
            foreach (string s in list)
            {
                if (s.Equals(str, stringComparison))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Encodes with ASCII, so each non-ASCII character becomes '?' before hashing, then returns
        /// the Base64 MD5 digest.
        /// </summary>
        public static string CalculateMD5Hash(string input)
        {
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            using MD5 md5 = MD5.Create();
            return Convert.ToBase64String(md5.ComputeHash(inputBytes));
        }

        /// <summary>
        /// Compresses numeric designators into ranges. Duplicates are dropped and the numbers
        /// sorted; runs of three or more consecutive values become "start-end", and shorter runs
        /// stay separate. ["5","1","2","3","7","8","2"] gives "1-3,5,7,8". If any entry is not a
        /// plain positive integer, the original list is joined with commas instead, unsorted and
        /// with duplicates kept.
        /// </summary>
        public static string GroupDesignators(List<string> designators)
        {
            List<int> intList = new List<int>();
            foreach (string designator in designators)
            {
                // Check for correct positive integer number in string
                int intVal = CheckCorrectPositiveIntStr(designator);
                if (intVal == -1)
                {
                    return GroupStringsWithComma(designators);
                }

                // Add if not in the list
                if (!intList.Contains(intVal))
                {
                    intList.Add(intVal);
                }
            }

            // sort
            intList.Sort();

            // group
            List<string> groupedDesignators = new List<string>();
            // start marks the first index of the current run; after the inner loop and the
            // decrement, end is the last index of that run.
            int start = 0;
            while (start < intList.Count)
            {
                int end = start + 1;
                for (; end < intList.Count; end++)
                {
                    if (intList[end] != intList[end - 1] + 1)
                    {
                        break;
                    }
                }

                end--;
                // end - start < 2 means one or two values, so 7 and 8 stay as "7" and "8" rather
                // than "7-8".
                if (end - start < 2)
                {
                    for (int i = start; i <= end; i++)
                    {
                        groupedDesignators.Add(intList[i].ToString());
                    }
                }
                else
                {
                    groupedDesignators.Add(intList[start] + "-" + intList[end]);
                }

                start = end + 1;
            }

            return GroupStringsWithComma(groupedDesignators);
        }

        /// <summary>
        /// Null or empty lists give an empty string; otherwise the entries are joined with commas
        /// and no spaces.
        /// </summary>
        private static string GroupStringsWithComma(List<string> strings)
        {
            if (strings == null)
            {
                return "";
            }

            if (strings.Count == 0)
            {
                return "";
            }

            string joined = strings[0];
            for (int i = 1; i < strings.Count; i++)
            {
                joined += "," + strings[i];
            }

            return joined;
        }

        /// <summary>
        /// Returns -1 for anything other than ASCII digits with no leading zero, so "0", "07", "+5"
        /// and "R1" all fail. Digit strings beyond int range also give -1 through TryParse.
        /// </summary>
        private static int CheckCorrectPositiveIntStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return -1;
            }

            if (str[0] == '0')
            {
                return -1;
            }

            char minChar = '0';
            char maxChar = '9';

            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] < minChar)
                {
                    return -1;
                }

                if (str[i] > maxChar)
                {
                    return -1;
                }
            }

            return !int.TryParse(str, out int retVal) ? -1 : retVal;
        }

        /// <summary>
        /// Keeps only the characters found in availChars, in their original order; ("1.2kV",
        /// "0123456789.") gives "1.2".
        /// </summary>
        public static string FilterString(string str, string availChars)
        {
            string filtered = "";
            for (int i = 0; i < str.Length; i++)
            {
                if (availChars.Contains(str[i]))
                {
                    filtered += str[i];
                }
            }

            return filtered;
        }

        // Removes engineer prefixes from srtring and returns their combined multiplier (e.g. "4.7k" leaves "4.7" and returns 1000).
        public static double ExtractEngineerStringMullers(ref string str)
        {
            // Every prefix letter anywhere in the string multiplies in, so "1kk" leaves "1" and
            // returns 1e6. Case matters: lowercase k is kilo here while uppercase K stays in the
            // number text, and M is mega but m is milli.
            double multiplier = 1;
            string numberStr = "";
            for (int i = 0; i < str.Length; i++)
            {
                char chr = str[i];
                if (chr == 'T')
                {
                    multiplier *= 1e12;
                }
                else if (chr == 'G')
                {
                    multiplier *= 1e9;
                }
                else if (chr == 'M')
                {
                    multiplier *= 1e6;
                }
                else if (chr == 'k')
                {
                    multiplier *= 1e3;
                }
                else if (chr == 'm')
                {
                    multiplier *= 1e-3;
                }
                else if (chr == 'u')
                {
                    multiplier *= 1e-6;
                }
                else if (chr == 'n')
                {
                    multiplier *= 1e-9;
                }
                else if (chr == 'p')
                {
                    multiplier *= 1e-12;
                }
                else if (chr == 'f')
                {
                    multiplier *= 1e-15;
                }
                else if (chr == 'a')
                {
                    multiplier *= 1e-18;
                }
                else
                {
                    numberStr += chr;
                }
            }

            str = numberStr;
            return multiplier;
        }

        /// <summary>
        /// Trims only the searched text, not the keys, then compares case-insensitively under the
        /// invariant culture. The first key that matches in dictionary enumeration order wins, and
        /// null means no match.
        /// </summary>
        public static object TryToFindSignature(string findingSignature, Dictionary<string, object> allSignaturesMap)
        {
            findingSignature = findingSignature.Trim();
            foreach (string signature in allSignaturesMap.Keys)
            {
                if (signature.Equals(findingSignature, StringComparison.InvariantCultureIgnoreCase))
                {
                    return allSignaturesMap[signature];
                }
            }

            return null;
        }

        /// <summary>
        /// Formats as year-month-day_hour.minute with invariant digits, using a dot between hour
        /// and minute so the text holds no colon, which Windows file names do not allow.
        /// </summary>
        public static string DateTimeToCorrectFilePath(DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd_HH.mm", CultureInfo.InvariantCulture);
        }
    }
}
