/*
 * A read-only Json.NET converter that lets interface-typed members be deserialized by mapping each
 * interface type to a concrete class. Lookups are linear over the pairs given to the constructor,
 * the first match wins, and writing is left to the default serializer.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Implementation.PcbObjectModel.Serialization
{
    class InterfaceToObjectConverter : JsonConverter
    {
        readonly Tuple<Type, Type>[] supportedTypes;

        public InterfaceToObjectConverter(params Tuple<Type, Type>[] types)
        {
            this.supportedTypes = types;
        }

        /// <summary>
        /// Returns the concrete type of the first pair whose interface matches exactly. An unknown
        /// interface throws KeyNotFoundException.
        /// </summary>
        Type FindTypeByInterfaceType(Type interfaceType)
        {
            foreach (var t in supportedTypes)
            {
                if (t.Item1 == interfaceType)
                    return t.Item2;
            };
            throw new KeyNotFoundException("No implementation for interface \"" + interfaceType.Name + "\" found");
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize(reader, this.FindTypeByInterfaceType(objectType));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // not supported
        }

        public override bool CanRead => true;

        /// <summary>
        /// Returning false makes Json.NET serialize these values normally and never call the empty
        /// WriteJson.
        /// </summary>
        public override bool CanWrite => false;

        /// <summary>
        /// Only exact interface types match, so the concrete classes themselves, and derived
        /// interfaces, go through normal handling.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return supportedTypes.Any(t => t.Item1 == objectType);
        }
    }
}
