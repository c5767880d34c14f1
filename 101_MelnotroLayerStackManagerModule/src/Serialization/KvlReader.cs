using Melnotro.Data.Dimensional;
using System;
using System.Collections.Generic;

namespace Melnotro.LayerStackManager.Module.Serialization
{
    /// <summary>
    /// Reads the whole "|key=value" text into a dictionary at construction; Dispose does nothing,
    /// and the text reader is not owned.
    /// </summary>
    internal class KvlReader : IDisposable
    {
        private readonly Dictionary<string, string> dictionary;

        public KvlReader(System.IO.TextReader reader)
        {
            this.dictionary = Parse(reader);
        }

        public void Dispose()
        {
        }

        public IReadOnlyDictionary<string, string> Properties => dictionary;

        /// <summary>
        /// Missing, null, or blank non-string values call the setter only when a default exists,
        /// and return false; a blank string value is still set.
        /// </summary>
        public bool ReadProperty<TProperty>(string key, Action<TProperty> setter, object defaultValue = null)
        {
            if (!this.Properties.TryGetValue(key, out var s) || s == null || typeof(TProperty) != typeof(string) && string.IsNullOrWhiteSpace(s))
            {
                if (defaultValue != null)
                    setter((TProperty)defaultValue);

                return false;
            };

            var value = (TProperty)ConvertFromString(s, typeof(TProperty), defaultValue);
            setter(value);
            return true;
        }

        /// <summary>Gets the specified value from the config, performing a lookup on the current configuration.</summary>
        /// <param name="key">The key which identifies the value to be retrieved.</param>
        /// <param name="defaultValue">Default value in the case the <c>key</c> is not found. </param>
        /// <returns>The value <c>key</c> maps to, if exists, or <c>defaultValue</c> if <c>key</c> is not present in the configuration.</returns>
        public TProperty GetProperty<TProperty>(string key, TProperty defaultValue = default)
        {
            if (!this.Properties.TryGetValue(key, out var s))
            {
                return defaultValue;
            };

            return (TProperty)ConvertFromString(s, typeof(TProperty), defaultValue);
        }

        public object ConvertFromString(string s, Type type, object defaultValue = null)
        {
            if (s == null || type != typeof(string) && string.IsNullOrWhiteSpace(s))
                return defaultValue;
            // Trims values before parsing, so string values come back trimmed as well.
            s = s.Trim();

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                return ConvertFromString(s, Nullable.GetUnderlyingType(type), null);

            if (type.IsPrimitive)
                return Convert.ChangeType(s, type, System.Globalization.CultureInfo.InvariantCulture);

            if (type.IsEnum)
                return Enum.Parse(type, s);

            if (typeof(IDimValue).IsAssignableFrom(type))
            {
                // The dimension comes from the type's descriptor or unit if known, so a bare
                // number parses in that dimension.
                Dimension? dimension = null;

                if (DimUnitRepository.DescriptorsByType.TryGetValue(type, out var descriptor))
                    dimension = descriptor.Dimension;

                else if (DimUnitRepository.UnitsByType.TryGetValue(type, out var unit))
                    dimension = unit.Dimension;

                var value = dimension.HasValue ? DimValue.Parse(s, dimension.Value) : DimValue.Parse(s);
                return type == typeof(DimValue) ? value : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            }

            var converter = System.ComponentModel.TypeDescriptor.GetConverter(type);
            if (converter != null && converter.CanConvertFrom(typeof(string)))
                return converter.ConvertFromInvariantString(s);

            // Last resort: a static Parse(string) on the type; a type with neither a converter nor
            // Parse throws here.
            return type.GetMethod("Parse", new[] { typeof(string) }).Invoke(null, new object[] { s });
        }

        /// <summary>
        /// Create a id - config value dictionary from the kvl format.
        /// <para/>
        /// Each element should be a key-value string pair in the format of "|&lt;ID&gt;=&lt;VALUE&gt;"
        /// </summary>
        /// <param name="reader">A configuration element representing a kvl formatted string.</param>
        /// <returns>The <see cref="Dictionary{K, V}"/> containing the key and the config value of each element.</returns>
        private Dictionary<string, string> Parse(System.IO.TextReader reader)
        {
            var dict = new Dictionary<string, string>();
            var keyBuilder = new System.Text.StringBuilder();
            var valueBuilder = new System.Text.StringBuilder();
            bool inKey = true;

            while (true)
            {
                // Read returns -1 at end of input; casting it to char is harmless because eof is
                // checked alongside.
                var c = reader.Read();
                bool eof = c == -1;
                char ch = (char)c;

                if (ch == '|' || eof)
                {
                    if (keyBuilder.Length > 0)
                    {
                        // Duplicate keys keep the last value; pairs with an empty key are dropped.
                        // Only the first '=' splits key from value; later '=' characters are
                        // dropped, and values cannot hold '|'.
                        dict[keyBuilder.ToString()] = valueBuilder.ToString();
                        keyBuilder.Clear();
                        valueBuilder.Clear();
                    }

                    if (eof)
                        break;

                    inKey = true;
                }
                else if (ch == '=')
                {
                    inKey = false;
                }
                else if (inKey)
                {
                    keyBuilder.Append(ch);
                }
                else
                {
                    valueBuilder.Append(ch);
                }
            }

            return dict;
        }
    }
}
