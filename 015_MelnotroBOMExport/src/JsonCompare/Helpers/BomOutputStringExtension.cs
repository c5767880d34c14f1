using System;

namespace Melnotro.BOM.Export.JsonCompare.Helpers
{
    public static class BomOutputStringExtension
    {
        /// <summary>
        /// This method take the of string value, then convert first character to lower case
        /// </summary>
        /// <param name="str">string to convert</param>
        /// <returns>converted value</returns>
        public static string ToCamelCase(this string str)
        {
            // Null and empty strings are returned unchanged.
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            // Covert first character to lower to convert str to json attribute name
            return str.Substring(0, 1).ToLower() + str.Substring(1);
        }
    }
}
