/*
 * Describes a font for JSON export, with its name, integer size, color and the bold, italic,
 * underline and strike-out flags. It is used by plain text, harness entries and the schematic
 * frame.
 */
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class TextStyle
    {
        [JsonProperty(PropertyName = "fontName")]
        public string FontName { get; set; }

        [JsonProperty(PropertyName = "fontSize")]
        public int FontSize { get; set; }

        /// <summary>
        /// This is an unsigned value, like the colors in Style, so it is written as a non-negative
        /// number.
        /// </summary>
        [JsonProperty(PropertyName = "color")]
        public uint Color { get; set; }

        [JsonProperty(PropertyName = "italic")]
        public bool Italic { get; set; }

        [JsonProperty(PropertyName = "bold")]
        public bool Bold { get; set; }

        [JsonProperty(PropertyName = "underline")]
        public bool Underline { get; set; }

        [JsonProperty(PropertyName = "strikeOut")]
        public bool StrikeOut { get; set; }
    }
}
