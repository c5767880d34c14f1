using Newtonsoft.Json;

namespace CSharpPlugin.SDK
{
    /// <summary>
    /// This structure is handed over to the SDK API users as a face, component, and part ID.
    /// </summary>
    internal struct SdkFace
    {
        /// <summary>
        /// Converts the string representation of a face id into an actual id data structure
        /// </summary>
        public static SdkFace FromFullId(string fullFaceId)
        {
            // The string must be the JSON produced by FullFaceId, with PartId, ComponentId and
            // FaceId properties.
            return JsonConvert.DeserializeObject<SdkFace>(fullFaceId);
        }

        public SdkFace(int partId, int componentId, int faceId)
        {
            this.PartId = partId;
            ComponentId = componentId;
            FaceId = faceId;
        }

        public int PartId { get; set; }

        public int ComponentId { get; set; }

        public int FaceId { get; set; }

        [JsonIgnore]
        public string FullFaceId => JsonConvert.SerializeObject(this);
    }
}
