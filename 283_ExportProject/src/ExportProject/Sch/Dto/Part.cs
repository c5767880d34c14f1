/*
 * Describes a placed part for JSON export. It carries its position, designator, pins, graphics,
 * properties, orientation and physical designator, together with the identity and bounding box it
 * inherits from SchematicObject. The list properties have setters and no initializer, so they stay
 * null until the exporter assigns them.
 */
using System.Collections.Generic;
using ExportProject.Sch.Dto.DrawingObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class Part : SchematicObject
    {
        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        [JsonProperty(PropertyName = "designator")]
        public Designator Designator { get; set; }

        [JsonProperty(PropertyName = "pins")]
        public List<Pin> Pins { get; set; }

        [JsonProperty(PropertyName = "graphics")]
        public List<GraphicalObject> Graphics { get; set; }

        [JsonProperty(PropertyName = "properties")]
        public List<Property> Properties { get; set; }

        [JsonProperty(PropertyName = "orientation")]
        public string Orientation { get; set; }

        [JsonProperty(PropertyName = "physicalDesignator")]
        public string PhysicalDesignator { get; set; }

        /// <summary>
        /// This is a fixed tag that lets a JSON reader tell parts from other schematic objects.
        /// </summary>
        public override string Type => "part";
    }
}
