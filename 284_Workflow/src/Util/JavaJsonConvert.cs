/*
 * Serializes and deserializes JSON through Json.NET using one shared settings object, so property
 * names are camelCased when writing and matched the same way when reading.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Workflow.Util {
    public class JavaJsonConvert {

        private static readonly JsonSerializerSettings serializerSettings;

        /// <summary>
        /// The static constructor builds the settings once before first use, and both methods reuse
        /// that instance.
        /// </summary>
        static JavaJsonConvert() {
            serializerSettings = new JsonSerializerSettings {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            };
        }

        /// <summary>
        /// Serializes the specified object to a JSON string.
        /// </summary>
        public static string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj, serializerSettings);
        }

        public static T DeserializeObject<T>(string value) {

            return JsonConvert.DeserializeObject<T>(value, serializerSettings);
        }
    }
}
