/*
 * Lets Json.NET deserialize members declared as IRenamedPrimitiveDataModel by reading them as the
 * concrete RenamedPrimitiveDataModel. Only that exact interface type is claimed, and writing
 * passes the value straight back to the serializer.
 */
using System;
using Newtonsoft.Json;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.DataModel;

namespace PDNAnalyzer.Serialization
{
    public class RenamedPrimitiveConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IRenamedPrimitiveDataModel);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize(reader, typeof(RenamedPrimitiveDataModel));
        }

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
