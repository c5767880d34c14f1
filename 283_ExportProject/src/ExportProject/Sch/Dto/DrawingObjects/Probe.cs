/*
 * Data carrier for a probe: position, orientation, an instrument flag and a nested ParameterSet.
 * Unlike most siblings, it carries no Style of its own.
 */
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A probe directive with its parameter set.
    /// </summary>
    public class Probe : GraphicalObject
    {
        public override string Type => "probe";

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        [JsonProperty(PropertyName = "orientation")]
        public string Orientation { get; set; }

        /// <summary>
        /// Serialized as a whole parameter set object, with its own type tag, position, lists and
        /// style.
        /// </summary>
        [JsonProperty(PropertyName = "parameterSet")]
        public ParameterSet ParameterSet { get; set; }

        [JsonProperty(PropertyName = "isInstrumentProbe")]
        public bool IsInstrumentProbe { get; set; }
    }
}
