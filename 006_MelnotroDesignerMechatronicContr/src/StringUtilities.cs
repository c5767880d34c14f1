using System;
using Newtonsoft.Json;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// String helpers of the contracts: JSON text of messages and first-occurrence replacement.
    /// </summary>
    public static class StringUtilities
    {
        public static string Serialize<T>(T value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// False (and the default value) where the text is empty or no JSON of that type.
        /// </summary>
        public static bool TryDeserialize<T>(string text, out T value)
        {
            value = default;
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            try
            {
                value = JsonConvert.DeserializeObject<T>(text);
                return value != null;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        /// <summary>The object the JSON text holds.</summary>
        public static T DeserializeJson<T>(this string text)
        {
            return JsonConvert.DeserializeObject<T>(text);
        }

        /// <summary>The text without the given start, the text itself where it does not start so.</summary>
        public static string CutStart(this string text, string start)
        {
            return text != null && text.StartsWith(start, StringComparison.Ordinal) ? text.Substring(start.Length) : text;
        }

        public static string ReplaceFirst(this string text, string search, string replace)
        {
            int index = text.IndexOf(search, StringComparison.Ordinal);
            return index < 0 ? text : text.Substring(0, index) + replace + text.Substring(index + search.Length);
        }
    }
}
