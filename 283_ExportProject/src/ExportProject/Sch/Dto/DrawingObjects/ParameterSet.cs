/*
 * Data carrier for a parameter set: name, kind, placement, three lists of Property values, a
 * differential-pair flag and a style. Probe nests it, so the same shape appears both on its own
 * and inside a probe.
 */
using System.Collections.Generic;
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A parameter set directive: its properties, the classes and rules among them.
    /// </summary>
    public class ParameterSet : GraphicalObject
    {
        public override string Type => "parameterSet";

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "kind")]
        public string Kind { get; set; }

        [JsonProperty(PropertyName = "orientation")]
        public string Orientation { get; set; }

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        /// <summary>
        /// These lists have setters and no initializer, so they start null; a caller must assign a
        /// list before adding to it.
        /// </summary>
        [JsonProperty(PropertyName = "properties")]
        public List<Property> Properties { get; set; }

        [JsonProperty(PropertyName = "classNames")]
        public List<Property> ClassNames { get; set; }

        [JsonProperty(PropertyName = "rules")]
        public List<Property> Rules { get; set; }

        [JsonProperty(PropertyName = "isDiffPairSymbol")]
        public bool IsDiffPairSymbol { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }
    }
}
