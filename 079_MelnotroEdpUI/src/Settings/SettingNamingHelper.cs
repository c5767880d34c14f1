/*
 * Adds and removes the type prefixes that let boolean and string settings be stored as plain
 * strings. GetStringForRegistry puts the prefix for the setting's type code in front of the value.
 * GetRegistryParameterValue strips that prefix again when the value is read back.
 */
using System;

namespace Melnotro.Edp.UI.Settings
{
    class SettingNamingHelper
    {
        private static string booleanName = "Boolean:";
        private static string stringName = "String:";

        public static object GetRegistryParameterValue(object parameterValue)
        {
            string valueString = parameterValue.ToString();
            if (IsBoolParameter(valueString))
            { 
                // For example, "Boolean:True" parses to true. If the text after the prefix does
                // not parse, the original value falls through and is returned unchanged.
                if (Boolean.TryParse(valueString.Substring(booleanName.Length), out bool result))
                    return result;
            }
            else if (IsStringParameter(valueString))
                return valueString.Substring(stringName.Length); 

            return parameterValue;
        }

        public static bool IsBoolParameter(string parameterString)
        {
            return parameterString.StartsWith(booleanName);
        }

        public static bool IsStringParameter(string parameterString)
        {
            return parameterString.StartsWith(stringName);
        }

        public static string GetStringForRegistry(TypeCode thisTypeCode, object value)
        {
            if (thisTypeCode == TypeCode.Boolean)
                return string.Format(booleanName + "{0}", value);
            if (thisTypeCode == TypeCode.String)
                return string.Format(stringName + "{0}", value);
            // Any other type is written with plain ToString and no prefix.
            return value.ToString();
        }
    }
}
