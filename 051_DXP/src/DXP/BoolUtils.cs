using System;

namespace DXP
{
    /// <summary>
    /// Boolean text forms of the host: "True"/"False", or the numeric "-1"/"0"
    /// (ParameterListConsts).
    /// </summary>
    public static class BoolUtils
    {
        public static string ToNumString(bool value) => value ? ParameterListConsts.TrueNumString : ParameterListConsts.FalseNumString;

        /// <summary>
        /// "True"/"False" when useBoolStrs, else "-1"/"0".
        /// </summary>
        public static string BoolToString(bool value, bool useBoolStrs) => useBoolStrs ? (value ? ParameterListConsts.TrueString : ParameterListConsts.FalseString) : ToNumString(value);

        /// <summary>
        /// Accepts "True"/"False" in any case, or an integer: zero is false, any other number true.
        /// Anything else (null, empty, other text) fails and gives false.
        /// </summary>
        public static bool TryParse(string text, out bool value)
        {
            text = text?.Trim();
            if (bool.TryParse(text, out value))
            {
                return true;
            }
            if (int.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int number))
            {
                value = number != 0;
                return true;
            }
            value = false;
            return false;
        }
    }
}
