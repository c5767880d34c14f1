/*
 * A serializable text label: content, font, size, rotation, color and integer position, each
 * mapped to a JSON property of the same name. The copy constructor duplicates all eight values
 * from another instance.
 */
namespace PDNAnalyzer.DataModel.Visualization.DTO
{
    using Newtonsoft.Json;

    public class TextBlockDto
    {
        public TextBlockDto()
        {
        }

        /// <summary>
        /// copyFrom must be non-null. Only values and string references are copied, so nothing is
        /// shared that could change later.
        /// </summary>
        public TextBlockDto(TextBlockDto copyFrom)
        {
            Color = copyFrom.Color;
            Font = copyFrom.Font;
            Rotation = copyFrom.Rotation;
            Size = copyFrom.Size;
            Text = copyFrom.Text;

            X = copyFrom.X;
            Y = copyFrom.Y;
            Z = copyFrom.Z;
        }

        [JsonProperty("Color")]
        public uint Color { get; set; }

        [JsonProperty("Font")]
        public string Font { get; set; }

        [JsonProperty("Rotation")]
        public double Rotation { get; set; }

        [JsonProperty("Size")]
        public int Size { get; set; }

        [JsonProperty("Text")]
        public string Text { get; set; }

        [JsonProperty("X")]
        public int X { get; set; }

        [JsonProperty("Y")]
        public int Y { get; set; }

        [JsonProperty("Z")]
        public int Z { get; set; }
    }
}
