using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A parameter shown on the sheet: its name and calculated value.
    /// </summary>
    public class Parameter : Label
    {
        public override string Type => "parameter";

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "calculatedValue")]
        public string CalculatedValue { get; set; }

        [JsonProperty(PropertyName = "showName")]
        public bool ShowName { get; set; }
    }
}
