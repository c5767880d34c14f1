/*
 * Controls how Json.NET writes float values so that whole numbers keep a decimal point. Reading is
 * left to Json.NET's default float handling.
 */
using System;
using Newtonsoft.Json;
using Melnotro.Dxp.Classes;

namespace CSharpPlugin.PCBLoad.Serialization
{
    internal class FloatJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(float);
        }

        /// <summary>
        /// With CanRead false, Json.NET never calls ReadJson and parses floats itself.
        /// </summary>
        public override bool CanRead => false;

        public override object ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            // WriteRawValue emits the text exactly as given, so whatever FloatToString returns
            // goes into the JSON without quoting or checks.
            writer.WriteRawValue(FloatToString((float)value));
        }

        /// <summary>
        /// On Mono the text comes straight from JsonConvert.ToString. On other runtimes the
        /// round-trip text gets a decimal point added when it has none.
        /// </summary>
        private static string FloatToString(float value)
        {
#pragma warning disable CA1416 // Validate platform compatibility
            if (DXP.Utils.CurrentDotNetRuntime == DXP.DotNetRuntime.Mono)
#pragma warning restore CA1416 // Validate platform compatibility
            {
                return JsonConvert.ToString(value); // returns quoted string
            }
            else
            {
                string roundTripText = value.ToStringNetFxRoundTrip();
                return EnsureDecimalPlace((double)value, roundTripText);
            }
        }

        /// <summary>
        /// Appends .0 only to finite values whose text has no point and no exponent. For example, 3
        /// becomes 3.0, while 2.5, 1E+20 and NaN pass through unchanged.
        /// </summary>
        private static string EnsureDecimalPlace(double value, string text)
        {
            if (double.IsNaN(value) || double.IsInfinity(value) || text.IndexOf('.') != -1 || text.IndexOf('E') != -1 || text.IndexOf('e') != -1)
            {
                return text;
            }
            return text + ".0";
        }
    }
}
