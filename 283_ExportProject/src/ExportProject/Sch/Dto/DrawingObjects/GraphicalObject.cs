using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A drawn shape of a sheet; its JSON type names the concrete kind (GraphicalObjectConverter reads it back).
    /// </summary>
    public abstract class GraphicalObject
    {
        [JsonProperty(PropertyName = "type")]
        public abstract string Type { get; }

        [JsonProperty(PropertyName = "identifierString")]
        public string IdentifierString { get; set; }

        [JsonProperty(PropertyName = "renderOrder")]
        public int RenderOrder { get; set; }
    }
}
