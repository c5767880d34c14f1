using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Primitives;
using System.Collections.Generic;

namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Objects
{
    /// <summary>
    /// Параметры раскраски нетов по карте «heatmap».
    /// </summary>
    public interface IVisualisationSettings
    {
        /// <summary>The network the full report is exported for.</summary>
        INetworkDataModel SelectedNetworkDataModel { get; }

        /// <summary>The networks whose mesh styles the report keeps (a network once).</summary>
        ICollection<INetworkDataModel> MeshStylesDictionary { get; }

        /// <summary>
        /// Unit in which current density values are shown and ranged.
        /// </summary>
        CurrentDensityUnit CurrentDensityUnit { get; }

        /// <summary>Режим отображения (2D/3D)</summary>
        VisualDisplayMode VisualDisplayMode { get; }

        /// <summary>Режим отображения (выключить heatmap)</summary>
        VisualOverlayMode VisualOverlayMode { get; }

        /// <summary>
        /// "Auto" or "Manual" for current density
        /// </summary>
        VisualScaleType DensityVisualScaleType { get; }

        /// <summary>
        /// "Auto" or "Manual" for voltage
        /// </summary>
        VisualScaleType VoltageVisualScaleType { get; }

        /// <summary>
        /// Manual scale minimum value for current density
        /// </summary>
        double DensityManualScaleMinValue { get; }

        /// <summary>
        /// Manual scale maximum value for current density
        /// </summary>
        double DensityManualScaleMaxValue { get; }

        /// <summary>
        /// Manual scale minimum value for voltage
        /// </summary>
        double VoltageManualScaleMinValue { get; }

        /// <summary>
        /// Manual scale maximum value for voltage
        /// </summary>
        double VoltageManualScaleMaxValue { get; }

        /// <summary>
        /// When true, the colour scale is logarithmic, so a range must not start at zero or below.
        /// </summary>
        bool UseLogScale { get; }

        MeshKind MeshKind { get; }

        /// <summary>
        /// Board offsets are expressed in mils.
        /// </summary>
        double XOffsetMils { get; }

        double YOffsetMils { get; }

        /// <summary>
        /// Smallest distance between layers, kept current by UpdateMinInterlayerDistance.
        /// </summary>
        double MinimumInterlayerDistance { get; }

        /// <summary>Aggregation network net by its voltage reference drops</summary>
        NetworkSuperRailsSet SuperRailsSet { get; }

        /// <summary>
        /// Nets whose results are presently drawn.
        /// </summary>
        IEnumerable<INetDataModel> CurrentNets { get; }

        /// <summary>
        /// Answer, wichever tips to draw (to arrows, or cat eyes)
        /// </summary>
        CurrentDirectionArrowsType CurrentDirectionArrowsType { get; }

        /// <summary>
        /// Whether to draw current direction arrows, or not.
        /// </summary>
        bool IsNeedDrawCurrentDensityArrows { get; }
        /// <summary>
        /// Whether to suppress displaying of current direction arrows or not for High Resistive Nets.
        /// </summary>
        bool DrawCurrentDensityArrowsWithSuppression { get; }

        /// <summary>
        /// Whether to color player with result for focused pdn network or not.
        /// </summary>
        bool ColorFocusPdnResult { get; }

        /// <summary>
        /// Whether to display equipotential lines or not.
        /// </summary>
        bool DrawEquipotentialLines { get; }

        /// <summary>
        /// Current equipotential line display mode. Absolute(Volt) or Percent(Nominal Volatage) of V.
        /// </summary>
        VoltageHeatmapDisplayMode VoltageHeatmapDisplayMode { get; }

        /// <summary>
        /// An array of double representing equipotential lines points.
        /// </summary>
        double[] EquipotentialLinesPoints { get; }

        /// <summary>
        /// Returns a Z correction for the board computed from the given layers.
        /// </summary>
        double CalculateBoardZCorrection(IEnumerable<ILayerDataModel> layers);

        /// <summary>
        /// Computes the colour range from the visible mesh items only; the null mesh kind means no
        /// load kind is forced.
        /// </summary>
        void GetRangeForAutoMode(
          IEnumerable<IMeshItemResultDataModel> visibleMeshItems,
          MeshKind? loadMeshKind,
          out double minValue,
          out double maxValue);

        /// <summary>
        /// Range for one mesh item result, which may need the repository and document to resolve
        /// its network.
        /// </summary>
        void GetRangeForMeshItemResult(
          IMeshItemResultDataModel[] visibleMeshItems,
          IMeshItemResultDataModel currentMeshItemResult,
          Contracts.Repositories.IPDNARepository repository,
          IPDNADocument document,
          MeshKind? loadMeshKind,
          out double minValue,
          out double maxValue);

        /// <summary>
        /// Range over the given array of mesh items, written to both out values.
        /// </summary>
        void GetRange(
          IMeshItemResultDataModel[] meshItems,
          MeshKind? loadMeshKind,
          out double minValue,
          out double maxValue);

        /// <summary>
        /// Range limited to mesh items of the given net.
        /// </summary>
        void GetRangeForNet(
          IMeshItemResultDataModel[] meshItems,
          INetDataModel netDataModel,
          MeshKind? loadMeshKind,
          out double minValue,
          out double maxValue);

        /// <summary>
        /// Auto range taken from items of the current nets rather than only the visible ones.
        /// </summary>
        void GetRangeForAutoModeByCurrentNet(
          IEnumerable<IMeshItemResultDataModel> allMeshItems,
          MeshKind? loadMeshKind,
          out double minValue,
          out double max);

        /// <summary>
        /// Call this after the layer set changes so MinimumInterlayerDistance stays current.
        /// </summary>
        void UpdateMinInterlayerDistance(IEnumerable<ILayerDataModel> layerDataModels);
    }
}
