using Newtonsoft.Json;
using System;

namespace SelsaRix.Serializer.Model
{
    /// <summary>
    /// Converts float values to an integer when number is natural when serializing.
    /// 
    /// This is to make sure we don't get quantity as 1.00000011
    /// </summary>
    public class QuantityConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(float);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Value is float
            var floatValue = (float)value;

            // Natural number
            if (floatValue % 1 == 0)
            {
                // Whole floats are written as integers, so 3.0f is emitted as 3 rather than 3.0.
                // Casting to long assumes the value fits the long range.
                writer.WriteValue((long)floatValue);
                return;
            }

            // Not natural number
            writer.WriteValue(value);
        }        

        /// <summary>
        /// Reading is disabled, so Newtonsoft deserializes the float field with its default
        /// handling and never calls ReadJson.
        /// </summary>
        public override bool CanRead
        {
            get { return false; }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotImplementedException("Unnecessary because CanRead is false. The type will skip the converter.");
        }
    }
}
