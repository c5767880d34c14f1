/*
 * Text label stored in result JSON under the listed keys, with color, font, rotation, size and
 * integer X/Y/Z position.
 */
using Newtonsoft.Json;

namespace PDNAnalyzer.Data
{
    public class JsonText
    {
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

        public JsonText()
        {

        }

        /// <summary>
        /// Copies all eight properties one by one into a new instance.
        /// </summary>
        public JsonText(JsonText copyFrom)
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
    }
}
