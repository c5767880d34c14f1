using System.Globalization;

namespace DXP
{
    /// <summary>
    /// The shared parameter list plug-ins fill and read through static calls, written as the host's
    /// parameter string "Name=Value|Name1=Value1" (see ParameterList). Callers clear it before they
    /// build or read a string, since every caller works on the same list.
    /// </summary>
    public static class CParameterList
    {
        private static readonly ParameterList parameters = new ParameterList();

        public static void ClearAllParameters() => parameters.Clear();

        /// <summary>
        /// Replaces the whole list by the entries of the parameter string.
        /// </summary>
        public static void SetState(string argParameters) => parameters.SetParameters(argParameters);

        public static string GetState() => parameters.ToString();

        public static string GetStateToString() => parameters.ToString();

        /// <summary>
        /// Sets the value of that name; a name not yet in the list is appended.
        /// </summary>
        public static void SetStateAddParameter(string argName, string argValue) => parameters.AddOrReplaceParameter(argName, argValue);

        /// <summary>
        /// The value is written "True" or "False".
        /// </summary>
        public static void SetStateAddParameter(string argName, bool argValue) => parameters.AddOrReplaceParameter(argName, argValue);

        public static void SetStateAddParameter(string argName, int argValue) => parameters.AddOrReplaceParameter(argName, argValue.ToString(CultureInfo.InvariantCulture));

        /// <summary>
        /// False, with a null value, when the name is not in the list.
        /// </summary>
        public static bool GetStateParameterAsString(string argName, out string argValue)
        {
            argValue = null;
            return parameters.GetParameterAsString(argName, ref argValue);
        }

        /// <summary>
        /// False, with 0, when the name is not in the list or its value is no number from 0 to 65535.
        /// </summary>
        public static bool GetStateParameterAsWord(string argName, out ushort argValue)
        {
            argValue = 0;
            return GetStateParameterAsString(argName, out string text)
                && ushort.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out argValue);
        }
    }
}
