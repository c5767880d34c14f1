using Newtonsoft.Json;
using RT_Comparison.Interfaces;
using System;
using System.Collections.Generic;

namespace Melnotro.Implementation.PcbObjectModel.Serialization
{
    /// <summary>
    /// Writes a point list as a plain JSON array of points and reads such an array back into the
    /// list the object already holds (or a new one of the given class).
    /// </summary>
    class PointListConverter : JsonConverter
    {
        readonly Type interfaceType;
        readonly Type objectType;

        public PointListConverter(Type interfaceType, Type objectType)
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
            var list = (ICMP_PointList)value;
            var points = new List<TCMP_Point>();
            for (int i = 0; i < list.GetCount(); i++)
                points.Add(list.Get(i));
            serializer.Serialize(writer, points);
        }

        public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return existingValue;
            var list = (ICMP_PointList)existingValue ?? (ICMP_PointList)Activator.CreateInstance(objectType, true);
            list.ClearAll();
            foreach (var p in serializer.Deserialize<List<TCMP_Point>>(reader))
                list.Add(p);
            return list;
        }
    }
}
