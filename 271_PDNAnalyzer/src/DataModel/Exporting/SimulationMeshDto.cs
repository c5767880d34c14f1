/*
 * Builds objects that Newtonsoft.Json turns into simulation mesh output. SimulationMeshDto holds
 * the board origin, voltage and density bounds, and a list of SimulationResultsDto, one per mesh
 * result. Each SimulationResultsDto is filled from a mesh result model and the visualisation
 * settings. Its constructor copies the scalar fields and clones the patch index lists into arrays.
 * It converts vertices from mils to integer coordinates, shifting X and Y by the settings' offsets
 * and choosing Z by display mode. The voltage, direction and current density lists are taken
 * directly from the source.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.Helpers;

namespace PDNAnalyzer.DataModel.Exporting
{
    /// <summary>
    /// JSON names come from the attributes, so renaming a C# property does not change the output;
    /// the object name also differs from the class name.
    /// </summary>
    [JsonObject("SimulationResults")]
    public class SimulationMeshDto
    {
        public SimulationMeshDto()
        {
            // Meshes starts as an empty list rather than null, so callers can add to it at once.
            Meshes = new List<SimulationResultsDto>();
        }

        [JsonProperty("BoardOriginX")]
        public int BoardOriginX { get; set; }

        [JsonProperty("BoardOriginY")]
        public int BoardOriginY { get; set; }

        [JsonProperty("MinVoltage")]
        public double MinVoltage { get; set; }

        [JsonProperty("MaxVoltage")]
        public double MaxVoltage { get; set; }

        [JsonProperty("MinDensity")]
        public double MinDensity { get; set; }

        [JsonProperty("MaxDensity")]
        public double MaxDensity { get; set; }

        [JsonProperty("Meshes")]
        public List<SimulationResultsDto> Meshes { get; set; }
    }

    [JsonObject("Mesh")]
    public class SimulationResultsDto
    {
        public SimulationResultsDto(IMeshItemResultDataModel source, IVisualisationSettings settings, double boardZCorrection)
        {
            // A missing LayerInfo gives a null Id, which GetValueOrDefault turns into LayerId 0.
            LayerId = (uint)(source.LayerInfo?.Id).GetValueOrDefault();
            Layer = source.LayerOdbName;
            // When NetInfo is missing, the nominal voltage is 0.
            NominalVoltage = source.NetInfo?.NominalVoltage ?? 0;
            Name = source.Name;
            Frequency = source.Frequency;
            Net = source.Net;
            Units = source.Units;
            // Each patch is copied into a new array, so later changes to the source lists do not
            // reach this object.
            Patches = CopyPatches(source.Patches);
            Vertices = ToMeshVertices(source, settings, boardZCorrection);
            // These lists are assigned as references, not copied.
            Direction = source.Direction;
            Voltage = source.Voltage;
            CurrentDensity = source.CurrentDensity;
            VertexCurrentDensityX = source.VertexCurrentDensityX;
            VertexCurrentDensityY = source.VertexCurrentDensityY;
            VertexCurrentDensityZ = source.VertexCurrentDensityZ;
            PatchCurrentDensityX = source.PatchCurrentDensityX;
            PatchCurrentDensityY = source.PatchCurrentDensityY;
            PatchCurrentDensityZ = source.PatchCurrentDensityZ;
        }

        [JsonProperty("LayerId")]
        public uint LayerId { get; set; }

        [JsonProperty("Layer")]
        public string Layer { get; set; }

        [JsonProperty("NominalVoltage")]
        public double NominalVoltage { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Frequency")]
        public string Frequency { get; set; }

        [JsonProperty("Net")]
        public string Net { get; set; }

        [JsonProperty("Units")]
        public string Units { get; set; }

        [JsonProperty("Patches")]
        public IList<int[]> Patches { get; set; }

        [JsonProperty("Vertices")]
        public IList<IList<int>> Vertices { get; set; }

        [JsonProperty("Direction")]
        public IList<IList<double>> Direction { get; set; }

        [JsonProperty("Voltage")]
        public IList<double> Voltage { get; set; }

        /// <summary>
        /// The vertex density lists are written as CurrentDensityX/Y/Z, without a prefix, while the
        /// patch lists keep the Patch prefix.
        /// </summary>
        [JsonProperty("CurrentDensityX")]
        public IList<double> VertexCurrentDensityX { get; set; }

        [JsonProperty("CurrentDensityY")]
        public IList<double> VertexCurrentDensityY { get; set; }

        [JsonProperty("CurrentDensityZ")]
        public IList<double> VertexCurrentDensityZ { get; set; }

        [JsonProperty("PatchCurrentDensityX")]
        public IList<double> PatchCurrentDensityX { get; set; }

        [JsonProperty("PatchCurrentDensityY")]
        public IList<double> PatchCurrentDensityY { get; set; }

        [JsonProperty("PatchCurrentDensityZ")]
        public IList<double> PatchCurrentDensityZ { get; set; }

        [JsonProperty("CurrentDensity")]
        public IList<double> CurrentDensity { get; set; }

        /// <summary>
        /// Keeps the order and length of each inner list; an empty patch becomes an empty array.
        /// Enumerating a null sequence throws.
        /// </summary>
        private static IList<int[]> CopyPatches(IEnumerable<IList<int>> patches)
        {
            var result = new List<int[]>();
            foreach (var patch in patches)
            {
                var newPatch = new int[patch.Count];
                patch.CopyTo(newPatch, 0);
                result.Add(newPatch);
            }
            return result;
        }

        /// <summary>
        /// В 3d моде Z надо компенсировать, чтобы он был от нуля а не как в odb
        /// </summary>
        private IList<IList<int>> ToMeshVertices(
            IMeshItemResultDataModel meshItemResult,
            IVisualisationSettings settings,
            double boardZCorrection)
        {
            // Only synthetic items get an offset: minus a quarter of AdditionalZOffset times
            // MinimumInterlayerDistance. For example, 2 and 10 give -5 mils. IsSynthetic must only
            // be true for SynthethicMeshItemResultDataModel, or the cast throws.
            double expectedZCalculationOffsetMils = meshItemResult.IsSynthetic
                ? -0.25 * ((Results.SynthethicMeshItemResultDataModel)meshItemResult).AdditionalZOffset * settings.MinimumInterlayerDistance
                : 0;

            var meshes = meshItemResult.Vertices;
            var verticesCollection = new List<IList<int>>();

            foreach (var source in meshes)
            {
                var target = new List<int>();
                // Only three-component vertices are converted. Any other vertex still adds an
                // empty entry, so list positions keep following the source order.
                if (source.Count == 3)
                {
                    target.Add(MathHelper.ConvertMilToCoord(source[0] + settings.XOffsetMils));
                    target.Add(MathHelper.ConvertMilToCoord(source[1] + settings.YOffsetMils));
                    // Z is measured down from boardZCorrection: with a correction of 60 and a
                    // source Z of 10, the value is 50 plus the 3D overlay constant.
                    target.Add(MathHelper.ConvertMilToCoord(boardZCorrection - source[2] + Consts.Graphic.ZCorrectionFor3DOverlayMode));
                    // In 2D mode with a known layer, the 3D Z is replaced by the layer's Z2D plus
                    // the synthetic offset and the 2D constant. This goes through
                    // ConvertMsToCoord, not ConvertMilToCoord. Without LayerInfo the 3D value
                    // stays.
                    if (settings.VisualDisplayMode == VisualDisplayMode.PDN2D &&
                        meshItemResult.LayerInfo != null)
                    {
                        target[2] = MathHelper.ConvertMsToCoord(
                            meshItemResult.LayerInfo.Z2D +
                            expectedZCalculationOffsetMils +
                              Consts.Graphic.ZCorrectionFor2DOverlayMode);
                    }
                }
                verticesCollection.Add(target);
            }
            return verticesCollection;
        }
    }
}
