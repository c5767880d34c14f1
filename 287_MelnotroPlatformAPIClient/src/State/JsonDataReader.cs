/*
 * Turns a JSON answer element into typed data objects by reflection. Read<T> picks one named
 * field, and the private Read recurses through strings, numbers, booleans, parsed scalars,
 * read-only lists and plain objects. Values with a server format go through the serializer
 * resolver's leaf parsers, keyed by a scalar or enum name. A field that is absent or JSON null
 * yields null, and nothing is constructed for it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake.Serialization;

namespace Melnotro.PlatformAPIClient.State
{
    /// <summary>
    /// Reads an answer's JSON into the entity data classes: each property from the field of its
    /// camel-cased name (a missing or null field stays null), lists item by item, nested objects
    /// likewise; dates, URLs and the schema's enums through their scalar serializers.
    /// </summary>
    public sealed class JsonDataReader
    {
        /// <summary>
        /// Hands out the string-input parsers for DateTime, URL and DesProjectType values; set once
        /// and never null.
        /// </summary>
        private readonly ISerializerResolver serializerResolver;

        public JsonDataReader(ISerializerResolver serializerResolver)
        {
            this.serializerResolver = serializerResolver ?? throw new ArgumentNullException(nameof(serializerResolver));
        }

        /// <summary>
        /// The boxed result is cast to T, so a missing field read as a non-nullable value type
        /// fails at the unboxing cast.
        /// </summary>
        public T Read<T>(JsonElement obj, string field) => (T)Read(typeof(T), Field(obj, field));

        /// <summary>
        /// Treats an absent field and a field that holds JSON null alike, as null.
        /// </summary>
        private static JsonElement? Field(JsonElement obj, string name)
            => obj.TryGetProperty(name, out var value) && value.ValueKind != JsonValueKind.Null ? value : (JsonElement?)null;

        private object Read(Type type, JsonElement? element)
        {
            if (element == null)
                return null;
            var value = element.Value;
            // Strips Nullable<> so an int? is read like an int; the null case has already returned
            // above.
            type = Nullable.GetUnderlyingType(type) ?? type;

            // A non-string JSON value read as a string keeps its raw text, e.g. the number 42
            // becomes "42".
            if (type == typeof(string)) return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
            // The numeric getters throw when the element is not a number or does not fit, e.g.
            // 3000000000 read as an int.
            if (type == typeof(int)) return value.GetInt32();
            if (type == typeof(long)) return value.GetInt64();
            if (type == typeof(double)) return value.GetDouble();
            if (type == typeof(bool)) return value.GetBoolean();
            if (type == typeof(DateTimeOffset)) return Parse<DateTimeOffset>(ScalarNames.DateTime, value);
            if (type == typeof(Uri)) return Parse<Uri>(ScalarNames.URL, value);
            if (type == typeof(DesProjectType)) return Parse<DesProjectType>(nameof(DesProjectType), value);

            // Only IReadOnlyList<T> counts as a list, and other collection types fall through to
            // object construction. Null array items stay as null entries, so the list keeps the
            // array's length.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IReadOnlyList<>))
            {
                var itemType = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                foreach (var item in value.EnumerateArray())
                    list.Add(Read(itemType, item.ValueKind == JsonValueKind.Null ? (JsonElement?)null : item));
                return list;
            }

            // Any other type needs a public parameterless constructor, and every public property
            // is then assigned from the JSON.
            var data = Activator.CreateInstance(type);
            foreach (var property in type.GetProperties())
            {
                // Names starting with two underscores are looked up unchanged, while others only
                // lower their first letter, e.g. "ProjectType" becomes "projectType" and "URL"
                // becomes "uRL".
                var name = property.Name.StartsWith("__") ? property.Name : char.ToLowerInvariant(property.Name[0]) + property.Name.Substring(1);
                property.SetValue(data, Read(property.PropertyType, Field(value, name)));
            }
            return data;
        }

        /// <summary>
        /// The element must be a JSON string, and GetString throws for other kinds.
        /// </summary>
        private T Parse<T>(string typeName, JsonElement value)
            => serializerResolver.GetLeafValueParser<string, T>(typeName).Parse(value.GetString());
    }
}
