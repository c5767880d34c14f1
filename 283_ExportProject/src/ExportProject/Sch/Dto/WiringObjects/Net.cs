/*
 * Describes one net as its name, wire segments, net labels and pin points. Flags mark whether the
 * net is a bus or a harness.
 */
using System.Collections.Generic;
using ExportProject.Sch.Dto.DrawingObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.WiringObjects
{
    public class Net : WiringObject
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "segments")]
        public List<Segment> Segments { get; set; }

        [JsonProperty(PropertyName = "netLabels")]
        public List<Label> NetLabels { get; set; }

        /// <summary>
        /// These are stored as PointDto values, which compare by coordinates, so the same pin
        /// position found twice can be collapsed in a set.
        /// </summary>
        [JsonProperty(PropertyName = "pins")]
        public List<PointDto> Pins { get; set; }

        [JsonProperty(PropertyName = "isBus")]
        public bool IsBus { get; set; }

        [JsonProperty(PropertyName = "isHarness")]
        public bool IsHarness { get; set; }

        public override string Type => "net";
    }
}
