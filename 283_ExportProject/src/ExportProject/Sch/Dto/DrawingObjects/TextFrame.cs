/*
 * Data carrier for a framed text box: two corners, the text, wrapping, fill, border, clipping,
 * transparency, alignment and margins, with separate shape and text styles. Note nests it to hold
 * its text.
 */
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A text frame from (X1, Y1) to (X2, Y2).
    /// </summary>
    public class TextFrame : GraphicalObject
    {
        public override string Type => "textFrame";

        [JsonProperty(PropertyName = "x1")]
        public int X1 { get; set; }

        [JsonProperty(PropertyName = "y1")]
        public int Y1 { get; set; }

        [JsonProperty(PropertyName = "x2")]
        public int X2 { get; set; }

        [JsonProperty(PropertyName = "y2")]
        public int Y2 { get; set; }

        /// <summary>
        /// Carries both a Style and a TextStyle, unlike the single-style siblings.
        /// </summary>
        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "wrap")]
        public bool Wrap { get; set; }

        [JsonProperty(PropertyName = "solid")]
        public bool Solid { get; set; }

        [JsonProperty(PropertyName = "showBorder")]
        public bool ShowBorder { get; set; }

        /// <summary>
        /// Margin as a single integer and Margins as a BoundingBox are stored and serialized
        /// independently; nothing here keeps them in step.
        /// </summary>
        [JsonProperty(PropertyName = "margin")]
        public int Margin { get; set; }

        [JsonProperty(PropertyName = "textStyle")]
        public TextStyle TextStyle { get; set; }

        /// <summary>
        /// Alignment is free text, written as set.
        /// </summary>
        [JsonProperty(PropertyName = "alignment")]
        public string Alignment { get; set; }

        [JsonProperty(PropertyName = "transparent")]
        public bool Transparent { get; set; }

        [JsonProperty(PropertyName = "clipToArea")]
        public bool ClipToArea { get; set; }

        [JsonProperty(PropertyName = "margins")]
        public BoundingBox Margins { get; set; }
    }
}
