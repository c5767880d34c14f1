/*
 * Newtonsoft.Json converter that reads whatever it is attached to as the concrete type T, so an
 * interface-typed property can be deserialized; CanConvert accepts every type, and writing uses
 * normal serialization.
 */
using Newtonsoft.Json;
using System;

namespace CSharpPlugin.PCBLoad.Serialization
{
    public class ConcreteConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType) => true;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) =>
            serializer.Deserialize<T>(reader);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
            serializer.Serialize(writer, value);
    }
}
