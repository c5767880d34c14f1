/*
 * Data carrier for a no-ERC marker: position, symbol name, orientation, an active flag and a
 * style.
 */
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A no-ERC directive at (X, Y).
    /// </summary>
    public class NoErc : GraphicalObject
    {
        public override string Type => "noErc";

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        /// <summary>
        /// Symbol and orientation are free strings, written as set.
        /// </summary>
        [JsonProperty(PropertyName = "ercSymbol")]
        public string ErcSymbol { get; set; }

        [JsonProperty(PropertyName = "orientation")]
        public string Orientation { get; set; }

        /// <summary>
        /// The flag travels with the marker, so an inactive marker still serializes, with isActive
        /// false.
        /// </summary>
        [JsonProperty(PropertyName = "isActive")]
        public bool IsActive { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }
    }
}
