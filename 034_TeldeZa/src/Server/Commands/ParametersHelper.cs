/*
 * Reads named values from a parameter string of the form Name=Value|Name=Value. Strings come
 * through DXP.Utils, while enum parsing uses its own splitter, in which every second part is a
 * name.
 */
using System;
using System.Linq;

namespace TeldeZa.Server.Commands
{
    internal class ParametersHelper
    {
        readonly string arguments;

        public ParametersHelper(string arguments)
        {
            // An encoded pipe, %7C, is turned back into the separator before any parsing.
            this.arguments = arguments.Replace("%7C", "|");
        }


        public bool GetParameterValue(string paramName, out string value)
        {
            value = string.Empty;
            return DXP.Utils.GetParamterValue(arguments, paramName, ref value);
        }

        public string GetOptionalStringParameter(string paramName, string defaultValue = "")
        {
            return GetParameterValue(paramName, out string value) ? value : defaultValue;
        }

        public string GetRequiredStringParameter(string paramName)
        {
            return GetParameterValue(paramName, out string value) ? value : throw new ArgumentException("Required parameter " + paramName + " not found");
        }

        /// <summary>
        /// For a [Flags] enum, the comma-separated names are ORed case-sensitively and unknown
        /// names are skipped. If none match, the result is zero, not the default. Other enums parse
        /// ignoring case and fall back to the default.
        /// </summary>
        public T GetOptionalEnumParameter<T>(string paramName, T @default)
            where T: struct, IConvertible
        {
            string value = string.Empty;
            if (!GetParameterValue(arguments, paramName, ref value))
                return @default;
            T result = default(T);
            if (typeof(T).GetCustomAttributes(typeof(FlagsAttribute), false).Any())
            {
                foreach (var optionStr in value.Split(','))
                {
                    if (Enum.TryParse(optionStr, false, out T option))
                        result = (T)(object)((int)(object)result | (int)(object)option);
                }
            }
            else
            {
                if (!Enum.TryParse(value, true, out result))
                    return @default;
            }
            return result;
        }

        /// <summary>
        /// Splitting on both | and = turns A=1|B=2 into A, 1, B, 2. The extra ++index makes the
        /// loop test only A and B as names. A name in the last part yields an empty value.
        /// </summary>
        private bool GetParameterValue(string argParams, string argParamName, ref string argVal)
        {
            if (string.IsNullOrEmpty(argParams))
                return false;
            char[] separators = new char[2] { '|', '=' };
            string[] parts = argParams.Split(separators);
            for (int index = 0; index < parts.Length; ++index)
            {
                if (parts[index].Equals(argParamName, StringComparison.OrdinalIgnoreCase))
                {
                    if (index < parts.Length - 1)
                    {
                        argVal = parts[index + 1];
                        return true;
                    }
                    argVal = string.Empty;
                    return true;
                }
                ++index;
            }
            return false;
        }
    }
}
