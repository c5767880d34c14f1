/*
 * Describes a port for JSON export. It has a net name, IO and harness types, an orientation, a
 * style, properties and the connected-end string.
 */
using System.Collections.Generic;
using ExportProject.Sch.Dto.DrawingObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.WiringObjects
{
    public class Port : WiringObject
    {
        /// <summary>
        /// This uses Text, not Label, so it carries alignment and a font style but no position of
        /// its own.
        /// </summary>
        [JsonProperty(PropertyName = "netName")]
        public Text NetName { get; set; }

        [JsonProperty(PropertyName = "ioType")]
        public string IoType { get; set; }

        [JsonProperty(PropertyName = "harnessType")]
        public string HarnessType { get; set; }

        [JsonProperty(PropertyName = "orientation")]
        public string Orientation { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        [JsonProperty(PropertyName = "properties")]
        public List<Property> Properties { get; set; }

        [JsonProperty(PropertyName = "connectedEnd")]
        public string ConnectedEnd { get; set; }

        [JsonProperty(PropertyName = "isHarnessObject")]
        public bool IsHarnessObject { get; set; }
            
        public override string Type => "port";
    }
}
