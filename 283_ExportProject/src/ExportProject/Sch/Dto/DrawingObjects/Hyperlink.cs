using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A text that links to an address.
    /// </summary>
    public class Hyperlink : Label
    {
        public override string Type => "hyperlink";

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }
    }
}
