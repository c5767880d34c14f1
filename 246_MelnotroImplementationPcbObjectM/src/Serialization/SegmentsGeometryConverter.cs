using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RT_Comparison.Interfaces;
using System;

namespace Melnotro.Implementation.PcbObjectModel.Serialization
{
    /// <summary>
    /// Writes a segment list as a JSON array of its segments and reads it back, each item made by
    /// its geometry kind (segment or arc) into the list the object already holds (or a new one of
    /// the given class).
    /// </summary>
    class SegmentsGeometryConverter : JsonConverter
    {
        readonly Type interfaceType;
        readonly Type objectType;

        public SegmentsGeometryConverter(Type interfaceType, Type objectType)
        {
            this.interfaceType = interfaceType;
            this.objectType = objectType;
        }

        public override bool CanConvert(Type type)
        {
            return type == interfaceType || type == objectType;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var list = (ICMP_SegmentGeometryList)value;
            writer.WriteStartArray();
            for (int i = 0; i < list.GetCount(); i++)
                serializer.Serialize(writer, list.Get(i));
            writer.WriteEndArray();
        }

        public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return existingValue;
            var list = (ICMP_SegmentGeometryList)existingValue ?? (ICMP_SegmentGeometryList)Activator.CreateInstance(objectType, true);
            list.ClearAll();
            foreach (JObject item in JArray.Load(reader))
            {
                var segment = (ICMP_SegmentGeometry)JsonHelper.CreateObjectFromJsonObject(item);
                serializer.Populate(item.CreateReader(), segment);
                list.Add(segment);
            }
            return list;
        }
    }
}
