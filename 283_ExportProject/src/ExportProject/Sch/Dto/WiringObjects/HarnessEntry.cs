/*
 * Describes one entry on a harness connector. It has a side, a position, a style, plain string
 * text and its own text style. It is a WiringObject, so each entry also carries the base identity
 * and render order.
 */
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.WiringObjects
{
    public class HarnessEntry : WiringObject
    {
        [JsonProperty(PropertyName = "side")]
        public string Side { get; set; }

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "textStyle")]
        public TextStyle TextStyle { get; set; }
            
        /// <summary>
        /// This is the tag that separates entries from their parent "harnessConnector" in the JSON.
        /// </summary>
        public override string Type => "harnessEntry";
    }
}
