/*
 * Lets Json.NET deserialize members declared as IPrimitiveLocationDataModel by reading them as the
 * concrete LocationDataModel. Only that exact interface type is claimed, and writing hands the
 * value back to the serializer.
 */
using System;
using Newtonsoft.Json;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.DataModel;

namespace PDNAnalyzer.Serialization
{
    public class PrimitiveLocationConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IPrimitiveLocationDataModel);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize(reader, typeof(LocationDataModel));
        }

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
