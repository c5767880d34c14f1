/*
 * Turns embedded JSON resource bytes into text for the settings classes, decoding them as UTF-8
 * and dropping a leading byte order mark.
 */
using System;
using System.Text;

namespace Melnotro.Edp.PartSource.Melnotro.Settings
{
    internal static class Utils
    {
        /// <summary>
        /// The three preamble bytes decode to the single character U+FEFF. Encoding.UTF8.GetString
        /// keeps that character in decoded text, so the check below can find it and remove it.
        /// </summary>
        private static readonly string ByteOrderMarkUtf8 =
            Encoding.UTF8.GetString(Encoding.UTF8.GetPreamble());

        /// <summary>
        /// Remove the leading UTF-8 byte order mark from the JSON text
        /// </summary>
        public static string ConvertToJsonString(byte[] json)
        {
            var jsonString = Encoding.UTF8.GetString(json);
            if (jsonString.StartsWith(ByteOrderMarkUtf8, StringComparison.Ordinal))
            {
                jsonString = jsonString.Remove(0, ByteOrderMarkUtf8.Length);
            }
            return jsonString;
        }
    }
}
