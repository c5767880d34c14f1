/*
 * Describes a name/value property for JSON export, with an optional label and a flag for whether
 * the name is shown.
 */
using ExportProject.Sch.Dto.DrawingObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class Property
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "label")]
        public Label Label { get; set; }

        [JsonProperty(PropertyName = "showName")]
        public bool ShowName { get; set; }
    }
}
