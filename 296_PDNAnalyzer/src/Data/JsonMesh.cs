/*
 * Builds a triangle mesh for drawing from one result child, or from several synthetic children.
 * Vertices are shifted by the settings' X/Y offsets, Z-flipped around the board correction and
 * converted to integer coordinates. Patch indices are made zero-based or rebased, and each vertex
 * gets one packed color. Ordinary children are colored from current density or voltage, normalized
 * against the displayed range, while synthetic children get one forced color. BoundBox grows from
 * the raw input positions, before any offset. ToJsonString wraps the serialized mesh under a
 * "name" key.
 */
using Newtonsoft.Json;
using PDNAnalyzer.Common;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Data.Settings;
using System;
using System.Collections.Generic;

namespace PDNAnalyzer.Data
{
    public class JsonMesh
    {
        [JsonProperty("Colors")]
        public IList<uint> Colors { get; set; }
        [JsonProperty("Layer")]
        public string Layer { get; set; }
        /// <summary>
        /// Grown by ToMeshVertices from each raw input vertex and left out of serialization.
        /// </summary>
        [JsonIgnore]
        public BoundBox BoundBox { get; private set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("Patches")]
        public IList<IList<int>> Patches { get; set; }
        [JsonProperty("Vertices")]
        public IList<IList<int>> Vertices { get; set; }

        public JsonMesh(JsonResultChild jsonResultChild, VisualisationSettings settings)
        {
            BoundBox = new BoundBox();
            Layer = jsonResultChild.Layer;
            Name = jsonResultChild.Name;
            Vertices = ToMeshVertices(jsonResultChild, settings);
            // Synthetic children keep their patch indices as given and get one forced color per
            // vertex; other children have 1-based patches shifted down and colors computed per
            // value.
            if (jsonResultChild.IsSynthetic())
            {
                Patches = CopyPatches(jsonResultChild.Patches);
                Colors = GenerateMeshColors(jsonResultChild.Vertices.Count, (jsonResultChild as JsonResultChildSynthetic).ForcedColor);
            }
            else
            {
                Patches = ToMeshPatches(jsonResultChild.Patches);

                settings.GetMinMaxDisplayedValueRangeForResultChild(out double minValue, out double maxValue,
                    jsonResultChild, null);

                // With log scale, colors come from current density; otherwise they come from
                // voltage. ToMeshColors checks the same flag to choose the normalization.
                if (settings.UseLogScale)
                {
                    Colors = ToMeshColors(jsonResultChild.CurrentDensity, minValue, maxValue, settings);
                }
                else
                {
                    Colors = ToMeshColors(jsonResultChild.Voltage, minValue, maxValue, settings);
                }
            }
        }
        /// <summary>
        /// Merges synthetic children into one mesh. Layer and Name come from the first child, so
        /// the list must not be empty, because index 0 throws on an empty list.
        /// </summary>
        public JsonMesh(List<JsonResultChildSynthetic> jsonResultChildren, VisualisationSettings settings)
        {
            BoundBox = new BoundBox();
            Layer = jsonResultChildren[0].Layer;
            Name = jsonResultChildren[0].Name;

            var vertices = new List<IList<int>>();
            var patches = new List<IList<int>>();
            var colors = new List<uint>();

            foreach (var child in jsonResultChildren)
            {
                // Patches must be rebased before this child's vertices are appended, so the offset
                // equals the vertex count of earlier children: if the first child has 4 vertices,
                // the second child's patch [0,1,2] becomes [4,5,6].
                patches.AddRange(CopyPatches(child.Patches, vertices.Count));
                vertices.AddRange(ToMeshVertices(child, settings));
                colors.AddRange(GenerateMeshColors(child.Vertices.Count, child.ForcedColor));
            }
            Vertices = vertices;
            Patches = patches;
            Colors = colors;
        }

        public string ToJsonString()
        {
            var jsonChild = JsonConvert.SerializeObject(this);
            // Produces {"name" :{...}} with the serialized mesh as the value.
            return "{"+String.Format("\"name\" :{0}", jsonChild)+"}";
        }

        private IList<IList<int>> ToMeshVertices(JsonResultChild jsonResultItem, VisualisationSettings settings)
        {
            // Synthetic children sink by a quarter of the minimum interlayer distance per unit of
            // AdditionalZOffset: offset 1 with distance 4 gives -1. The value only takes effect
            // when overlay mode replaces Z below.
            double innerOffsetMils = jsonResultItem.IsSynthetic() ? (-0.25 * (jsonResultItem as JsonResultChildSynthetic).AdditionalZOffset * settings.MinimumInterlayerDistance) : 0;
            var vertices = jsonResultItem.Vertices;

            double zCorrection = settings.CalculateBoardZCorrection();
            var resultVertices = new List<IList<int>>();
            foreach (IList<double> vertex in vertices)
            {
                BoundBox.AddPoint(vertex);
                IList<int> point = new List<int>();

                // A vertex without exactly three components still adds an empty point, so later
                // indices keep their positions.
                if (vertex.Count == 3)
                {
                    point.Add(Common.Math.ConvertMilToCoord(vertex[0] + settings.XOffsetMils));
                    point.Add(Common.Math.ConvertMilToCoord(vertex[1] + settings.YOffsetMils));
                    // Z is mirrored around the board correction, so a larger input Z gives a
                    // smaller output Z.
                    point.Add(Common.Math.ConvertMilToCoord(zCorrection - vertex[2] + GraphicConstants.ZCorrectionFor3DOverlayMode));

                    if (settings.CurrentOverlayMode == VisualisationSettings.OverlayMode.Enabled &&
                        jsonResultItem.LayerObject.Info != null)
                    {
                        // In overlay mode with layer info, the computed Z is replaced by the
                        // layer's flat 2D height plus the synthetic offset.
                        point[2] = Common.Math.ConvertMsToCoord(jsonResultItem.LayerObject.Info.Z2D + innerOffsetMils + GraphicConstants.ZCorrectionFor2DOverlayMode);
                    }
                }
                resultVertices.Add(point);
            }
            return resultVertices;
        }

        private IList<IList<int>> ToMeshPatches(IList<IList<int>> patches)
        {
            var resultPatches = new List<IList<int>>();
            foreach (IList<int> value in patches)
            {
                var resultTriangle = new List<int>();
                foreach (var point in value)
                {
                    // Input indices are 1-based: [1,2,3] becomes [0,1,2].
                    resultTriangle.Add(point - 1);
                }
                resultPatches.Add(resultTriangle);
            }
            return resultPatches;
        }

        public IList<IList<int>> CopyPatches(IList<IList<int>> patches)
        {
            var resultPatches = new List<IList<int>>();
            foreach (IList<int> value in patches)
            {
                List<int> triangle = new List<int>(value);
                resultPatches.Add(triangle);
            }
            return resultPatches;
        }
        public IList<IList<int>> CopyPatches(IList<IList<int>> patches, int offset)
        {
            var resultPatches = new List<IList<int>>();
            foreach (IList<int> value in patches)
            {
                // Only the first three indices of each patch are read.
                List<int> triangle = new List<int>(3) { value[0] + offset, value[1] + offset, value[2] + offset };
                resultPatches.Add(triangle);
            }
            return resultPatches;
        }
        private IList<uint> GenerateMeshColors(int count, uint color)
        {
            // Forces the top byte to 0xFF, the same fixed top byte that ToMeshColors sets.
            color |= 0xFF000000;
            var resultColors = new uint[count];
            for (int i = 0; i < count; i++)
            {
                resultColors[i] = color;
            }
            return resultColors;
        }

        private IList<uint> ToMeshColors(IList<double> values, double minValue, double maxValue, VisualisationSettings settings)
        {
            IList<uint> result = new List<uint>();
            float index;
            foreach (var value in values)
            {
                if (settings.UseLogScale)
                {
                    index = (float)Common.Math.LogNormalize(value, minValue, maxValue);
                }
                else
                {
                    index = (float)Common.Math.LinearNormalize(value, minValue, maxValue);
                }

                float r=0, g=0, b=0;
                Common.Math.CalculateColorRgbFromIndex(index, ref r, ref g, ref b);
                // Channels in 0..1 scale to bytes and pack as 0xFFRRGGBB: r=1, g=0.5, b=0 gives
                // 255, 127, 0, which is 0xFFFF7F00.
                uint t = 0xFF000000 | (((uint)(r * 255) & 0xFF) << 16) | (((uint)(g * 255) & 0xFF) << 8) | ((uint)(b * 255) & 0xFF);

                result.Add(t);
            }

            return result;
        }
    }
}
