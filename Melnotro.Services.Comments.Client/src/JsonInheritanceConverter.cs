/*
 * Serializes an object as a JSON object whose first field, "kind", is the object's runtime class
 * name, followed by its readable members that are not ignored. On reading, it creates the class of
 * that name from this converter's namespace and assembly. Types opt in through the JsonConverter
 * attribute, which is why CanConvert accepts every type.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Melnotro.Services.Comments.Client
{
    /// <summary>
    /// Writes a binding, property or content block with its kind (the class's name) and reads it back
    /// as that class of this assembly.
    /// </summary>
    public class JsonInheritanceConverter : JsonConverter
    {
        private const string Discriminator = "kind";

        public override bool CanConvert(Type objectType) => true;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var contract = (JsonObjectContract)serializer.ContractResolver.ResolveContract(value.GetType());
            writer.WriteStartObject();
            writer.WritePropertyName(Discriminator);
            writer.WriteValue(value.GetType().Name);
            // Members are written one at a time rather than by serializing the whole value, which
            // would lead back into this converter. Each member value still goes through the
            // serializer, so nested tagged objects get their own kind.
            foreach (var property in contract.Properties)
            {
                if (property.Ignored || !property.Readable)
                    continue;
                writer.WritePropertyName(property.PropertyName);
                serializer.Serialize(writer, property.ValueProvider.GetValue(value));
            }
            writer.WriteEndObject();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            var json = JObject.Load(reader);
            var kind = json[Discriminator]?.ToString();
            // For example, kind "TextContentBlock" resolves to
            // Melnotro.Services.Comments.Client.TextContentBlock. A missing kind, an unknown name,
            // a class that is not assignable to the requested type, or an abstract class all give
            // null instead of an exception.
            var type = kind == null ? null : typeof(JsonInheritanceConverter).Assembly.GetType(typeof(JsonInheritanceConverter).Namespace + "." + kind);
            if (type == null || !objectType.IsAssignableFrom(type) || type.IsAbstract)
                return null;

            var result = Activator.CreateInstance(type);
            // Populate fills the instance that was already created, so no converter is looked up
            // for the root object and reading does not recurse into ReadJson.
            serializer.Populate(json.CreateReader(), result);
            return result;
        }
    }
}
