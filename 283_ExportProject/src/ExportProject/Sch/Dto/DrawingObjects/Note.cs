/*
 * Data carrier for a schematic note: its position, author, collapsed state, style and a nested
 * text frame holding its text.
 */
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A note: its text frame, author and whether it is collapsed.
    /// </summary>
    public class Note : GraphicalObject
    {
        public override string Type => "note";

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        /// <summary>
        /// Serializes as a complete nested text frame object with its own type tag, corners and
        /// text settings.
        /// </summary>
        [JsonProperty(PropertyName = "textFrame")]
        public TextFrame TextFrame { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        [JsonProperty(PropertyName = "author")]
        public string Author { get; set; }

        [JsonProperty(PropertyName = "isCollapsed")]
        public bool IsCollapsed { get; set; }
    }
}
