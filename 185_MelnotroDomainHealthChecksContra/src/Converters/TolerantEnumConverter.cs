/*
 * Newtonsoft.Json converter that reads enums and nullable enums leniently. Integers must equal a
 * declared value, and strings match a declared name in any letter case. Any other input falls back
 * to a member named "Unknown" (any case) or to the first declared name; for a nullable target type
 * it gives null instead. Writing always emits the value's ToString text.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace Melnotro.Domain.HealthChecks.Contracts.Converters
{
    public class TolerantEnumConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // For Nullable<SomeEnum> the underlying enum type is what gets tested, so enum?
            // properties use this converter too.
            var t = IsNullableType(objectType) ? Nullable.GetUnderlyingType(objectType) : objectType;
            return t.IsEnum;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            var isNullable = IsNullableType(objectType);
            var enumType = isNullable ? Nullable.GetUnderlyingType(objectType) : objectType;

            var names = Enum.GetNames(enumType);

            switch (reader.TokenType)
            {
                case JsonToken.Integer:
                {
                    var value = Convert.ToInt32(reader.Value);
                    // Only declared numbers pass: with members 0..3, an input of 7 breaks out and
                    // reaches the fallback below.
                    if (((int[])Enum.GetValues(enumType)).Contains(value))
                    {
                        return Enum.Parse(enumType, value.ToString());
                    }

                    break;
                }

                case JsonToken.String:
                {
                    var enumText = reader.Value.ToString();
                    if (!string.IsNullOrEmpty(enumText))
                    {
                        // Case-insensitive name match, so "warning" resolves to a member named
                        // Warning.
                        var matchedValue = names.FirstOrDefault(n => string.Equals(n, enumText,
                            StringComparison.OrdinalIgnoreCase));

                        if (matchedValue != null)
                            return Enum.Parse(enumType, matchedValue);
                    }

                    break;
                }
            }

            // Non-nullable targets never get null: for names [Ok, Unknown] any unmatched token
            // gives Unknown, and for [Low, High] it gives Low.
            if (!isNullable)
            {
                var unknownValue = names.FirstOrDefault(n => string.Equals(n, "Unknown", StringComparison.OrdinalIgnoreCase)) ??
                                   names.First();
                return Enum.Parse(enumType, unknownValue);
            }

            return null;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writes the name rather than the number; the String branch of ReadJson reads that
            // name back.
            writer.WriteValue(value.ToString());
        }

        private static bool IsNullableType(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>);
        }
    }
}
