/*
 * Reads and writes parameter strings of the form "Key=Value|Key=Value". ParseParametersStateString
 * turns such a string into a case-insensitive dictionary, and JoinParametersIntoString writes one
 * back; SetStateParameter combines the two to change one entry. EncodeParameterString and
 * DecodeParameterString swap the two separator characters for bracket pairs and back. The Process
 * overloads and ParameterExists* helpers read single entries out of the dictionary and convert
 * them to int, uint, double, bool, enum or rectangle values. Those that return bool report whether
 * the key was present and, for most, parsable.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Text;

namespace Melnotro.Edp.Classes.StringParameters
{
    public static class ParameterUtils
    {
        /// <summary>
        /// Adapter for ParameterExistsAndParseValue that wraps int.TryParse, so text that is not an
        /// int gives Result false with Value 0.
        /// </summary>
        public static Func<string, ParseResult<int>> ParseInt { get; } = rawValue =>
        {
            var parseResult = int.TryParse(rawValue, out var value);
            return new ParseResult<int>(parseResult, value);
        };

        /// <summary>
        /// Texts that the bool ParameterExistsAndEquals overload compares against, ignoring case.
        /// </summary>
        public const string BoolParametersValuesTrue  = "True";
        public const string BoolParametersValuesFalse = "False";

        /// <remarks>
        /// Parameter keys are compared using <see cref="StringComparer.OrdinalIgnoreCase"/>.
        /// </remarks>
        public static Dictionary<string, string> ParseParametersStateString(this string? parameters)
        {
            // A null or empty input gives an empty dictionary, never null.
            var dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(parameters))
            {
                return dictionary;
            }

            // Each '|'-separated segment is read on its own. A segment with no '=' is skipped,
            // only the first '=' splits key from value, and both sides are trimmed. For " A =
            // 1|b=2=3|a=9|x" the result is {A: "1", b: "2=3"}.
            var pairs = parameters.Split('|');

            foreach (var parameter in pairs)
            {
                var equalsIndex = parameter.IndexOf('=');
                if (equalsIndex == -1)
                {
                    continue;
                }

                var key = parameter.Substring(0, equalsIndex).Trim();
                // The first occurrence of a key wins; later ones with the same key in any case are
                // ignored.
                if (dictionary.ContainsKey(key))
                {
                    continue;
                }
                
                // A segment such as "=5" has an empty key after trimming and is dropped.
                if (key.Length > 0)
                {
                    var value = parameter.Substring(equalsIndex + 1).Trim();
                    dictionary.Add(key, value);
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Writes every entry as Key=Value followed by '|', then cuts the trailing pipe, so {A:
        /// "1", b: "2"} becomes "A=1|b=2". Keys and values are written as they are, without
        /// encoding.
        /// </summary>
        public static string JoinParametersIntoString(this Dictionary<string, string> parameters)
        {
            // Without this early return, the cut below would ask the empty builder for a length of
            // -1.
            if (parameters.Count == 0)
                return string.Empty;

            var builder = new StringBuilder();

            foreach (var row in parameters)
            {
                builder.Append(row.Key);
                builder.Append('=');
                builder.Append(row.Value);
                builder.Append('|');
            }

            var lastPipeIndex = builder.Length - 1;
            return builder.ToString(0, lastPipeIndex);
        }

        /// <summary>
        /// Replaces each '|' with "[]" and each '=' with "{}", e.g. "a=b|c" becomes "a{}b[]c". Null
        /// or empty gives an empty string.
        /// </summary>
        public static string EncodeParameterString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            return value
                .Replace("|", "[]")
                .Replace("=", "{}");
        }

        /// <summary>
        /// Reverses EncodeParameterString, so "a{}b[]c" becomes "a=b|c". Null or empty gives an
        /// empty string.
        /// </summary>
        public static string DecodeParameterString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            return value
                .Replace("[]", "|")
                .Replace("{}", "=");
        }

        /// <summary>
        /// Returns the value of the specified parameter or null if the parameter is not found.
        /// </summary>
        /// <param name="text">Text from which to extract the parameter value.</param>
        /// <param name="name">The name of the parameter.</param>
        public static string? GetParamValueString(string text, string name)
        {
            // Works on the raw text without building a dictionary. The first segment whose name
            // matches ignoring case wins; the name is not trimmed before comparing, and only the
            // value is trimmed. For "RULEKIND=Clearance | X=1" and name "rulekind" it returns
            // "Clearance".
            var vals = text.Split('|');
            foreach (var val in vals)
            {
                var index = val.IndexOf('=');
                // index > 0 skips segments without '=' as well as those that start with it.
                if (index > 0)
                {
                    if (val.Substring(0, index).Equals(name, StringComparison.OrdinalIgnoreCase))
                        return val.Substring(index + 1).Trim();
                }
            }

            return null;
        }

        /// <summary>
        /// The parser runs only when the key exists, and value is then overwritten with the
        /// parser's Value even if parsing failed. With ParseInt, "abc" sets value to 0 and returns
        /// false. A missing key leaves value untouched.
        /// </summary>
        public static bool ParameterExistsAndParseValue<T>(Dictionary<string, string> parameters, string parameterName, ref T value, Func<string, ParseResult<T>> parser)
        {
            if(parameters.TryGetValue(parameterName, out var rawValue))
            {
                var parseResult = parser(rawValue);

                value = parseResult.Value;

                return parseResult.Result;
            }

            return false;
        }

        public static bool ParameterExistsAndParseValue<T>(Dictionary<string, string> parameters, string parameterName, Func<string, ParseResult<T>> parser, out T value)
        {
            // Starts from default(T) so a missing key yields default, then reuses the ref
            // overload.
            value = default!;
            return ParameterExistsAndParseValue(parameters, parameterName, ref value, parser);
        }

        /// <summary>
        /// Parses, sets one entry and joins again. A key already present in any case is overwritten
        /// rather than duplicated, and the new text is trimmed. SetStateParameter("A=1", "b", " 2
        /// ") gives "A=1|b=2".
        /// </summary>
        public static string SetStateParameter(string? parameters, string name, string text)
        {
            var values = ParameterUtils.ParseParametersStateString(parameters);

            values[name] = text.Trim();

            return JoinParametersIntoString(values);
        }

        /// <summary>
        /// Maps the bool to "True" or "False" and compares ignoring case, so a stored "true"
        /// matches expectedValue true.
        /// </summary>
        public static bool ParameterExistsAndEquals(this Dictionary<string, string> parameters, string parameterName, bool expectedValue)
        {
            var expectedValueStr = expectedValue ? BoolParametersValuesTrue : BoolParametersValuesFalse;
            return ParameterExistsAndEquals(parameters, parameterName, expectedValueStr);
        }

        /// <summary>
        /// Returns false when the key is missing.
        /// </summary>
        public static bool ParameterExistsAndEquals(this Dictionary<string, string> parameters, string parameterName, string expectedValue)
        {
            return parameters.TryGetValue(parameterName, out var actualValue) &&
                   actualValue.Equals(expectedValue, StringComparison.OrdinalIgnoreCase);
        }

        #region Process overloads

        /// <summary>
        /// Only tests for the key; the value is ignored.
        /// </summary>
        public static bool Process(this Dictionary<string, string> values, string propName) => values.ContainsKey(propName);

        /// <remarks>
        /// Finds a boolean parameter and calls either `setAction(true)` or `setAction(false)`.
        /// If the parameter value is not a known boolean, `getAction(): bool` is called to receive a current value and the opposite
        /// of it is passed to `setAction`.
        /// </remarks>
        public static bool Process(this Dictionary<string, string> values, string propName, Action<bool> setAction, Func<bool> getAction)
        {
            if (values.TryGetValue(propName, out var value))
            {
                if (value.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    setAction(true);
                }
                else if (value.Equals("false", StringComparison.OrdinalIgnoreCase))
                {
                    setAction(false);
                }
                else
                {
                    // Any other text, including an empty value, toggles the current state read
                    // through getAction.
                    setAction(!getAction());
                }
            
                return true;
            }

            return false;
        }

        public static bool Process(this Dictionary<string, string> values, string propName, Action<string> action)
        {
            if (values.TryGetValue(propName, out var value))
            {
                action(value);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the toggle overload, any value other than "true" in any case, such as "yes" or
        /// "1", passes false.
        /// </summary>
        public static bool Process(this Dictionary<string, string> values, string propName, Action<bool> action)
        {
            if (values.TryGetValue(propName, out var value))
            {
                action("true".Equals(value, StringComparison.OrdinalIgnoreCase));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false without calling action, both for a missing key and for text that
        /// int.TryParse rejects.
        /// </summary>
        public static bool Process(this Dictionary<string, string> values, string propName, Action<int> action)
        {
            if (values.TryGetValue(propName, out var value) && int.TryParse(value, out var intValue))
            {
                action(intValue);
                return true;
            }

            return false;
        }

        public static bool Process(this Dictionary<string, string> values, string propName, Action<uint> action)
        {
            if (values.TryGetValue(propName, out var value) && uint.TryParse(value, out var uintValue))
            {
                action(uintValue);
                return true;
            }

            return false;
        }

        /// <summary>
        /// double.TryParse uses the current culture, so "1.5" can fail or parse differently where
        /// the decimal separator is a comma.
        /// </summary>
        public static bool Process(this Dictionary<string, string> values, string propName, Action<double> action)
        {
            if (values.TryGetValue(propName, out var value) && double.TryParse(value, out var doubleValue))
            {
                action(doubleValue);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The stored text must be the enum's integer value, e.g. "2" gives (T)2. Enum.ToObject
        /// does not check that the number is a defined member, and it throws ArgumentException if T
        /// is not an enum type.
        /// </summary>
        public static bool ProcessEnum<T>(this Dictionary<string, string> values, string propName, Action<T> action)
        {
            if (values.TryGetValue(propName, out var value) && int.TryParse(value, out var enumIndexValue))
            {
                action((T)Enum.ToObject(typeof(T), enumIndexValue));
                return true;
            }

            return false;
        }

        /// <summary>
        /// A missing key yields defaultValue.
        /// </summary>
        public static void Process(this Dictionary<string, string> values, string propName, out string value, string defaultValue)
        {
            if (!values.TryGetValue(propName, out value!))
            {
                value = defaultValue;
            }
        }

        /// <summary>
        /// Falls back to defaultValue both when the key is missing and when its text is not an int.
        /// </summary>
        public static void Process(this Dictionary<string, string> values, string propName, out int value, int defaultValue)
        {
            if (!values.TryGetValue(propName, out var rawValue) || !int.TryParse(rawValue, out value))
            {
                value = defaultValue;
            }
        }

        /// <summary>
        /// When the key exists but its text is not a valid uint, TryParse still sets value to 0
        /// before false is returned. When the key is missing, value is left unchanged.
        /// </summary>
        public static bool Process(this Dictionary<string, string> values, string propName, ref uint value)
        {
            if (values.TryGetValue(propName, out var rawValue))
            {
                return uint.TryParse(rawValue, out value);
            }

            return false;
        }

        /// <summary>
        /// Same as the uint overload: an unparsable value resets value to 0 and returns false.
        /// </summary>
        public static bool Process(this Dictionary<string, string> values, string propName, ref int value)
        {
            if (values.TryGetValue(propName, out var rawValue))
            {
                return int.TryParse(rawValue, out value);
            }

            return false;
        }

        /// <summary>
        /// Leaves value null when the key is missing, because TryGetValue writes the out argument
        /// either way.
        /// </summary>
        public static bool Process(this Dictionary<string, string> values, string propName, ref string value) =>
            values.TryGetValue(propName, out value!);

        public static bool Process(this Dictionary<string, string> values, string propName, ref bool value)
        {
            if (!values.TryGetValue(propName, out var rawValue))
            {
                return false;   // Parameter doesn't exist
            }

            // Parse boolean value, flip the parameter value if the string value is not a boolean
            if (bool.TryParse(rawValue, out var parsedValue))
            {
                value = parsedValue;
            }
            else
            {
                // bool.TryParse accepts only "True" or "False" in any case (surrounding whitespace
                // allowed), so "1" or "yes" toggles the incoming value.
                value = !value;
            }
            return true;
        }

        public static bool Process<T>(this Dictionary<string, string> values, string propName, ref T value)
            where T : struct
        {
            // The text is parsed as a byte (0 to 255) and unboxed to T, so T has to be byte or an
            // enum whose underlying type is byte; any other struct throws InvalidCastException.
            // "300" does not fit a byte, so it returns false.
            if (values.TryGetValue(propName, out var rawValue) && byte.TryParse(rawValue, out var byteValue))
            {
                value = (T)(object)byteValue;
                return true;
            }

            return false;
        }

        public static void Process(this Dictionary<string, string> values, string propName, out bool value, bool defaultValue)
        {
            // A present key yields true only for "true" in any case. Every other text gives false,
            // not the default.
            value = defaultValue;

            if (values.TryGetValue(propName, out var rawValue))
            {
                value = "true".Equals(rawValue, StringComparison.OrdinalIgnoreCase);
            }
        }

        public static void Process(this Dictionary<string, string> values, string propNameLeft, string propNameTop, string propNameRight, string propNameBottom, out Basic.TCoordRect value)
        {
            // Each missing or non-integer side becomes 0. For example, with only Left=5 present
            // the rectangle has Left 5 and Top, Right and Bottom all 0.
            Process(values, propNameLeft, out int left, 0);
            Process(values, propNameTop, out int top, 0);
            Process(values, propNameRight, out int right, 0);
            Process(values, propNameBottom, out int bottom, 0);

            value = new Basic.TCoordRect { Left = left, Bottom = bottom, Right = right, Top = top };
        }

        #endregion Process overloads
        
        /// <summary>
        /// Given a parameter value, this method determines whether it belongs to a rule of specific kind, given its RULEKIND.
        /// </summary>
        /// <param name="parameterValue">The parameter value of a rule, as '|'-separated key-value pairs.</param>
        /// <param name="ruleKindValue">The value expected for the RULEKIND key.</param>
        public static bool IsRuleParameterValueOfSpecificKind(string parameterValue, string ruleKindValue)
        {
            // A text without a RULEKIND entry yields null, which matches only a null
            // ruleKindValue.
            return string.Equals(GetParamValueString(parameterValue, @"RULEKIND"), ruleKindValue, StringComparison.OrdinalIgnoreCase);
        }
        
        /// <summary>
        /// Helper class for `ParameterExistsAndParseValue`
        /// </summary>
        public sealed class ParseResult<T>
        {
            /// <summary>`true` if parse was successful</summary>
            public bool Result { get; }
            /// <summary>Parsed value</summary>
            public T    Value { get; }
            public ParseResult(bool parseResult, T value)
            {
                Result = parseResult;
                Value = value;
            }
        }
    }
}
