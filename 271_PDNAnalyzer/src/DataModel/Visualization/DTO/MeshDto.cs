/*
 * Converts mesh results into a JSON shape made of integer vertex coordinates, triangle index lists
 * and one opaque ARGB color per vertex, and grows BoundingBox with every raw vertex. The
 * single-item constructor copies the patches of a synthetic item and gives it one forced color.
 * For any other item it shifts patches from one-based to zero-based and maps current density or
 * voltage over the given range to colors. The array constructor merges several synthetic items
 * into one mesh, offsetting each item's patch indices by the vertices already merged.
 */
namespace PDNAnalyzer.DataModel.Visualization.DTO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Newtonsoft.Json;

    using Contracts.DataModel;
    using Contracts.DataModel.Enums;
    using Contracts.DataModel.Interfaces.Objects;
    using Contracts.DataModel.Interfaces.Results;
    using Contracts.Helpers;

    using Results;

    public class MeshDto
    {
        /// <summary>
        /// Alpha byte ORed into every forced color so the result is fully opaque.
        /// </summary>
        private const uint ColorMask = 0xFF000000;

        /// <summary>
        /// Gets bounding box.
        /// </summary>
        [JsonIgnore]
        public BoundingBox BoundingBox { get; }

        [JsonProperty("Colors")]
        public IList<uint> Colors { get; set; }

        /// <summary>
        /// Gets or sets layer name.
        /// </summary>
        [JsonProperty("Layer")]
        public string Layer { get; set; }

        /// <summary>
        /// Gets or sets name.
        /// </summary>
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Patches")]
        public IList<int[]> Patches { get; set; }

        [JsonProperty("Vertices")]
        public IList<IList<int>> Vertices { get; set; }

        public MeshDto(IMeshItemResultDataModel meshItemResultData, IVisualisationSettings visualisationSettings, double boardZCorrection, double minRangeValue, double maxRangeValue)
        {
            // Must be created before ToMeshVertices runs, because that method adds each vertex to
            // it.
            BoundingBox = new BoundingBox();

            Layer = meshItemResultData.LayerOdbName;
            Name = meshItemResultData.Name;

            Vertices = ToMeshVertices(meshItemResultData, visualisationSettings, boardZCorrection);
            if (meshItemResultData.IsSynthetic)
            {
                // Synthetic patches are copied as they are, without the minus-one shift applied to
                // other items.
                Patches = CopyPatches(meshItemResultData.Patches).ToArray();
                // One forced color for each source vertex. The cast requires a synthetic item to
                // be a SynthethicMeshItemResultDataModel.
                Colors = GenerateMeshColors(meshItemResultData.Vertices.Count, ((SynthethicMeshItemResultDataModel)meshItemResultData).ForcedColor);
            }
            else
            {
                Patches = ToMeshPatches(meshItemResultData.Patches).ToArray();
                // Colors come from current density or voltage depending on MeshKind, one color for
                // each value in the chosen list.
                Colors = visualisationSettings.MeshKind == MeshKind.CurrentDensity
                    ? ToMeshColors(meshItemResultData.CurrentDensity, minRangeValue, maxRangeValue, visualisationSettings).ToArray()
                    : ToMeshColors(meshItemResultData.Voltage, minRangeValue, maxRangeValue, visualisationSettings).ToArray();
            }
        }

        public MeshDto(ISynthethicMeshItemResultDataModel[] meshItems, IVisualisationSettings visualisationSettings, double boardZCorrection)
        {
            BoundingBox = new BoundingBox();

            // meshItems must be non-empty; the layer and the name come from the first item only.
            Layer = meshItems[0].LayerOdbName;
            Name = meshItems[0].Name;

            var vertices = new List<IList<int>>();
            var patches = new List<int[]>();
            var colors = new List<uint>();
            foreach (var meshItem in meshItems)
            {
                // Patches are shifted by the vertices already merged, so their indices refer to
                // positions in the merged list.
                var offset = vertices.Count;
                // For example, if the first item added 4 vertices, index 0 of the second item
                // becomes 4 and index 2 becomes 6.
                patches.AddRange(CopyPatches(meshItem.Patches).Select(patch => patch.Select(index => index + offset).ToArray()));
                vertices.AddRange(ToMeshVertices(meshItem, visualisationSettings, boardZCorrection));
                colors.AddRange(GenerateMeshColors(meshItem.Vertices.Count, meshItem.ForcedColor));
            }

            Vertices = vertices;
            Patches = patches;
            Colors = colors;
        }

        /// <summary>
        /// Subtracts one from every index, so patch [1, 2, 3] becomes [0, 1, 2]. The input lists
        /// are left untouched, and an empty input gives an empty result.
        /// </summary>
        private static IEnumerable<int[]> ToMeshPatches(IEnumerable<IList<int>> patches)
        {
            var result = new List<int[]>();
            foreach (var patch in patches)
            {
                var convertedPatch = patch.Select(index => index - 1).ToArray();

                result.Add(convertedPatch);
            }

            return result;
        }

        private static IList<uint> GenerateMeshColors(int count, uint color)
        {
            // Sets the alpha byte, so 0x00FF8800 becomes 0xFFFF8800 and an already opaque color is
            // unchanged. A count of zero returns an empty array.
            color = color | ColorMask;

            var result = new uint[count];
            for (var i = 0; i < count; i++)
            {
                result[i] = color;
            }

            return result;
        }

        /// <summary>
        /// Lazily yields one color per value. Log normalization is used only for current density
        /// with log scale enabled; every other case is linear.
        /// </summary>
        private static IEnumerable<uint> ToMeshColors(IEnumerable<double> values, double minValue, double maxValue, IVisualisationSettings settings)
        {
            foreach (var value in values)
            {
                float x;
                if (settings.UseLogScale && settings.MeshKind == MeshKind.CurrentDensity)
                {
                    x = (float)MathHelper.LogNormalize(value, minValue, maxValue);
                }
                else
                {
                    x = (float)MathHelper.LinearNormalize(value, minValue, maxValue);
                }

                // Clamps to 0..1, so values outside the min–max range land on the ends of the
                // color scale.
                x = Math.Max(0.0f, Math.Min(1.0f, x));

                var r = 0f;
                var g = 0f;
                var b = 0f;
                MathHelper.CalculateColorRgbFromIndex(x, ref r, ref g, ref b);

                // Packs an opaque ARGB color, scaling and truncating each channel to 0..255. For
                // example, r = 1, g = 0.5, b = 0 gives 0xFFFF7F00.
                var color4 = 0xFF000000
                             | (((uint)(r * 255) & 0xFF) << 16)
                             | (((uint)(g * 255) & 0xFF) << 8)
                             | (((uint)(b * 255) & 0xFF) << 0);
                yield return color4;
            }
        }

        /// <summary>
        /// Copies every patch into a new array, so the DTO does not share its index storage with
        /// the source lists.
        /// </summary>
        private static IEnumerable<int[]> CopyPatches(IEnumerable<IList<int>> patches)
        {
            var result = new List<int[]>();
            foreach (var patch in patches)
            {
                var convertedPatch = new int[patch.Count];
                patch.CopyTo(convertedPatch, 0);

                result.Add(convertedPatch);
            }

            return result;
        }

        private IList<IList<int>> ToMeshVertices(IMeshItemResultDataModel meshItemResult, IVisualisationSettings settings, double boardZCorrection)
        {
            // Synthetic items are pushed down by a quarter of AdditionalZOffset interlayer
            // distances. For example, offset 2 with distance 10 gives -5. The offset is used only
            // in the 2D branch below.
            var zAdditionalOffset = meshItemResult.IsSynthetic
                ? -0.25 * ((SynthethicMeshItemResultDataModel)meshItemResult).AdditionalZOffset * settings.MinimumInterlayerDistance
                : 0;

            var resultVertices = new List<IList<int>>();
            var vertices = meshItemResult.Vertices;

            foreach (var vertice in vertices)
            {
                // Every raw vertex grows the bounding box, including vertices that are not
                // converted below.
                this.BoundingBox.AddPoint(vertice);

                var convertedVertices = new List<int>();
                // Only three-component vertices are converted; any other vertex becomes an empty
                // list, which keeps output positions aligned with the patch indices.
                if (vertice.Count == 3)
                {
                    convertedVertices.Add(MathHelper.ConvertMilToCoord(vertice[0] + settings.XOffsetMils));
                    convertedVertices.Add(MathHelper.ConvertMilToCoord(vertice[1] + settings.YOffsetMils));
                    // X and Y get the user offsets in mils. Z is measured down from
                    // boardZCorrection and shifted by the 3D overlay constant.
                    convertedVertices.Add(MathHelper.ConvertMilToCoord(boardZCorrection - vertice[2] + Consts.Graphic.ZCorrectionFor3DOverlayMode));

                    if (settings.VisualDisplayMode == VisualDisplayMode.PDN2D && meshItemResult.LayerInfo != null)
                    {
                        // In 2D mode with layer info, the layer's 2D height plus the synthetic
                        // offset replaces the vertex's own depth.
                        convertedVertices[2] = MathHelper.ConvertMsToCoord(meshItemResult.LayerInfo.Z2D + zAdditionalOffset + Consts.Graphic.ZCorrectionFor2DOverlayMode);
                    }
                }

                resultVertices.Add(convertedVertices);
            }

            return resultVertices;
        }
    }
}
