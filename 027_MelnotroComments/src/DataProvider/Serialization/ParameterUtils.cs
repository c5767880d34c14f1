/*
 * Parses and builds parameter strings of the form name=value|name=value.
 * ParseParametersStateString produces a case-insensitive dictionary, and the Process overloads
 * then read it one key at a time. They either call an action only when a key is present and valid,
 * or fall back to a default. JoinParametersIntoString writes a dictionary back in the same format.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Melnotro.Comments.DataProvider.Serialization
{
    public static class ParameterUtils
    {

        public static Dictionary<string, string> ParseParametersStateString(string parameters)
        {
            // Keys compare case-insensitively, so "Name" and "name" are the same parameter; a null
            // or empty input returns this empty dictionary.
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(parameters))
            {
                return values;
            }

            var parms = parameters.Split('|');

            foreach (var parm in parms)
            {
                // Only the first '=' splits, so a value may contain '='. A segment without '=' is
                // ignored, the name stays untrimmed and the value is trimmed. On a duplicate key
                // the first occurrence wins. Example: "A=1|b= x |a=2|junk" gives A→"1" and b→"x".
                int indexEqual = parm.IndexOf('=');
                if (indexEqual != -1)
                {
                    var cName = parm.Substring(0, indexEqual);
                    var cValue = parm.Substring(indexEqual + 1).Trim();
                    if (!values.ContainsKey(cName))
                    {
                        values.Add(cName, cValue);
                    }
                }
            }

            return values;
        }

        public static string JoinParametersIntoString(Dictionary<string, string> parameters)
        {
            var buf = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // An empty value is written as a single space, which parsing trims back to an
                // empty string. Example: {A:"1", B:""} gives "A=1|B= ".
                string value = string.IsNullOrEmpty(parameter.Value) ? " " : parameter.Value;
                buf.Append($"{parameter.Key}={value}|");
            }
            // Drops the '|' appended after the last pair; an empty dictionary gives an empty
            // string.
            if (buf.Length > 0)
                buf.Length--;
            return buf.ToString();
        }

        public static string DecodeParameterString(string value)
        {
            // Turns the escapes "[]" and "{}" back into '|' and '=', the two separator characters
            // of the parameter format.
            return value.Replace("[]", "|").Replace("{}", "=");
        }

        #region ProcessSingleValues
        public static bool Process(Dictionary<string, string> values, string propName)
        {
            return values.ContainsKey(propName); 
        }

        public static bool Process(Dictionary<string, string> values, string propName, Action<bool> setAction, Func<bool> getAction)
        {
            // "true" or "false" in any case sets the flag, and any other value, including empty,
            // toggles the current value read through getAction. Returns true whenever the key
            // exists.
            if (values.TryGetValue(propName, out string value))
            {
                if ("true".Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    setAction(true);
                }
                else if ("false".Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    setAction(false);
                }
                else
                {
                    setAction(!getAction());
                }
                return true;
            }

            return false;
        }

        public static bool Process(Dictionary<string, string> values, string propName, Action<string> action)
        {
            if (values.TryGetValue(propName, out string value))
            {
                action(value);
                return true;
            }

            return false;
        }

        public static bool Process(Dictionary<string, string> values, string propName, Action<int> action)
        {
            // The action runs only when the key exists and its value parses; otherwise it is not
            // called and the method returns false.
            if (values.TryGetValue(propName, out string value) && int.TryParse(value, out int result))
            {
                action(result);
                return true;
            }

            return false;
        }

        public static bool Process(Dictionary<string, string> values, string propName, Action<uint> action)
        {
            if (values.TryGetValue(propName, out string value) && uint.TryParse(value, out uint result))
            {
                action(result);
                return true;
            }

            return false;
        }

        public static bool Process(Dictionary<string, string> values, string propName, Action<double> action)
        {
            if (values.TryGetValue(propName, out string value) && double.TryParse(value, out double result))
            {
                action(result);
                return true;
            }

            return false;
        }

        public static bool ProcessEnum<T>(Dictionary<string, string> values, string propName, Action<T> action)
        {
            if (values.TryGetValue(propName, out string value) && int.TryParse(value, out int result))
            {
                // Enum.ToObject does not check that the number names a defined member of T.
                action((T)Enum.ToObject(typeof(T), result));
                return true;
            }

            return false;
        }

        #endregion ProcessSingleValues

        #region ProcessWithDefault

        public static void Process(Dictionary<string, string> values, string propName, out string value, string defaultValue)
        {
            // A present key returns its value even when empty; only a missing key falls back to
            // defaultValue.
            if (!values.TryGetValue(propName, out value))
            {
                value = defaultValue;
            }
        }

        public static void Process(Dictionary<string, string> values, string propName, out int value, int defaultValue)
        {
            // A missing key and a non-integer value both give defaultValue.
            if (!values.TryGetValue(propName, out string cValue) || !int.TryParse(cValue, out value))
            {
                value = defaultValue;
            }
        }

        public static void Process(Dictionary<string, string> values, string propName, out bool value, bool defaultValue)
        {
            // Unlike the toggling overload, a present key with any value other than "true" gives
            // false.
            value = defaultValue;
            if (values.TryGetValue(propName, out string cValue))
            {
                value = "true".Equals(cValue, StringComparison.OrdinalIgnoreCase);
            }
        }

        #endregion ProcessWithDefault

        #region SpecialProcessing

        public static void Process(Dictionary<string, string> values,
           string propNameLeft,
           string propNameTop,
           string propNameRight,
           string propNameBottom,
           out Basic.TCoordRect value)
        {
            // Each side falls back to 0 on its own, so a partly given rectangle has its missing
            // sides at zero.
            Process(values, propNameLeft, out int left, 0);
            Process(values, propNameTop, out int top, 0);
            Process(values, propNameRight, out int right, 0);
            Process(values, propNameBottom, out int bottom, 0);
            value = new Basic.TCoordRect { Left = left, Bottom = bottom, Right = right, Top = top };
        }
        #endregion
    }

}
