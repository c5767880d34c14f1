namespace PDNAnalyzer.DataModel.Visualization.DTO
{
    using System.Collections.Generic;
    using System.Linq;

    using Newtonsoft.Json;

    public class ColorLegendDto
    {
        /// <summary>
        /// All collections start empty and Name as an empty string, so consumers need not check for
        /// null.
        /// </summary>
        public ColorLegendDto()
        {
            Name = string.Empty;

            Colors = new List<uint>();
            Patches = new List<IList<int>>();
            Texts = new List<TextBlockDto>();
            Vertices = new List<IList<int>>();
        }

        /// <summary>
        /// Deep copy: every list and each text block is duplicated, so editing the copy never
        /// changes the source. A null collection in the source throws.
        /// </summary>
        public ColorLegendDto(ColorLegendDto copyFrom)
        {
            Colors = new List<uint>(copyFrom.Colors.ToArray());

            Name = copyFrom.Name;

            Patches = new List<IList<int>>(copyFrom.Patches.Count);
            foreach (var patch in copyFrom.Patches)
            {
                Patches.Add(new List<int>(patch.ToArray()));
            }

            Texts = new List<TextBlockDto>(copyFrom.Texts.Count);
            foreach (var textBlock in copyFrom.Texts)
            {
                Texts.Add(new TextBlockDto(textBlock));
            }

            Vertices = new List<IList<int>>(copyFrom.Vertices.Count);
            foreach (var vertex in copyFrom.Vertices)
            {
                Vertices.Add(new List<int>(vertex.ToArray()));
            }
        }

        /// <summary>
        /// Gets or sets collection of colors.
        /// </summary>
        [JsonProperty("Colors")]
        public IList<uint> Colors { get; set; }

        /// <summary>
        /// Gets or sets name.
        /// </summary>
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets indicies to use for creating triangle patches.
        /// </summary>
        [JsonProperty("Patches")]
        public IList<IList<int>> Patches { get; set; }

        /// <summary>
        /// Gets or sets collection of text blocks.
        /// </summary>
        [JsonProperty("Texts")]
        public IList<TextBlockDto> Texts { get; set; }

        /// <summary>
        /// Gets or sets collection of 3D points.
        /// </summary>
        [JsonProperty("Vertices")]
        public IList<IList<int>> Vertices { get; set; }
    }
}
