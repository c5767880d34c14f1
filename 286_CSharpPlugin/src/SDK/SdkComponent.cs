using Newtonsoft.Json;

namespace CSharpPlugin.SDK
{
    /// <summary>
    /// This structure is handed over to the SDK API users as a component and part ID.
    /// </summary>
    internal struct SdkComponent
    {
        /// <summary>
        /// Converts the string representation of a component id into an actual id data structure
        /// </summary>
        public static SdkComponent FromFullId(string fullComponentId)
        {
            // The string must be the JSON produced by FullComponentId, with PartId and ComponentId
            // properties.
            return JsonConvert.DeserializeObject<SdkComponent>(fullComponentId);
        }

        public SdkComponent(int partId, int componentId)
        {
            this.PartId = partId;
            ComponentId = componentId;
        }

        public int PartId { get; set; }

        public int ComponentId { get; set; }

        [JsonIgnore]
        public string FullComponentId => JsonConvert.SerializeObject(this);
    }
}
