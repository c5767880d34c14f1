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
    }
}
