/*
 * Holds the visualisation choices for simulation results: display and overlay mode, mesh kind,
 * scale types and manual bounds, offsets and arrow options. It also derives colour-scale ranges
 * and Z corrections from them. The constructor runs Init for defaults. GetRange and
 * GetRangeForMeshItemResult both go through GetRangeForNet. That method narrows the items to a net
 * and picks the scale settings for the mesh kind. It then either asks GetRangeForAutoMode for
 * bounds from the items or returns the manual bounds, converting voltage percentages.
 * UpdateMinInterlayerDistance stores the smallest layer gap, which the mesh exporter reads when it
 * offsets synthetic items in Z.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Primitives;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Extensions;
using PDNAnalyzer.Contracts.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.DataModel.Objects
{
    public class VisualisationSettings : IVisualisationSettings
    {
        public INetworkDataModel SelectedNetworkDataModel { get; set; }

        /// <summary>
        /// Backed by a HashSet, so adding an item equal to one already present has no effect.
        /// </summary>
        public ICollection<INetworkDataModel> MeshStylesDictionary { get; } = new HashSet<INetworkDataModel>();

        public VisualisationSettings()
        {
            Init();
        }

        public CurrentDensityUnit CurrentDensityUnit { get; set; }
        public VisualDisplayMode VisualDisplayMode { get; set; }

        public VisualOverlayMode VisualOverlayMode { get; set; }

        public VisualScaleType DensityVisualScaleType { get; set; }

        public VisualScaleType VoltageVisualScaleType { get; set; }

        public double DensityManualScaleMinValue { get; set; }
        public double DensityManualScaleMaxValue { get; set; }
        public double VoltageManualScaleMinValue { get; set; }
        public double VoltageManualScaleMaxValue { get; set; }
        public bool UseLogScale { get; set; }
        public MeshKind MeshKind { get; set; }

        public double XOffsetMils { get; set; }
        public double YOffsetMils { get; set; }
        public double MinimumInterlayerDistance { get; set; }
        public CurrentDirectionArrowsType CurrentDirectionArrowsType { get; set; }
        /// <summary>
        /// Replaced only in Init; callers cannot assign it.
        /// </summary>
        public NetworkSuperRailsSet SuperRailsSet { get; private set; }
        public IEnumerable<INetDataModel> CurrentNets { get; set; }

        public bool ColorFocusPdnResult { get; set; }

        /// <summary>
        /// Specifies how voltage should be displayed: as actual values in Volts or as percentages 
        /// in range between MinValue and MaxValue.
        /// </summary>
        public VoltageHeatmapDisplayMode VoltageHeatmapDisplayMode { get; set; }

        /// <summary>
        /// Gets or sets a value that specifies whether equipotential lines should be displayed in 3D-layout or not.
        /// </summary>
        public bool DrawEquipotentialLines { get; set; }

        public double[] EquipotentialLinesPoints { get; set; }

        /// <summary>
        /// NoDrawSuppressionOn makes this and DrawCurrentDensityArrowsWithSuppression both true.
        /// NoDrawSuppressionOff, the Init default, makes only
        /// DrawCurrentDensityArrowsWithSuppression true.
        /// </summary>
        public bool IsNeedDrawCurrentDensityArrows
        {
            get { return (CurrentDirectionArrowsType == CurrentDirectionArrowsType.DrawWithSuppression) || (CurrentDirectionArrowsType == CurrentDirectionArrowsType.NoDrawSuppressionOn); }
        }

        public bool DrawCurrentDensityArrowsWithSuppression
        {
            get { return (CurrentDirectionArrowsType == CurrentDirectionArrowsType.NoDrawSuppressionOn) || (CurrentDirectionArrowsType == CurrentDirectionArrowsType.NoDrawSuppressionOff); }
        }

        /// <summary>
        /// Resets only the fields listed here. UseLogScale, the voltage manual bounds, the offsets,
        /// the nets and the colour flags keep their values when Init is called again.
        /// </summary>
        public void Init()
        {
            VisualDisplayMode = VisualDisplayMode.PDN2D;
            VisualOverlayMode = VisualOverlayMode.Enabled;
            MeshKind = MeshKind.CurrentDensity;
            DensityVisualScaleType = VisualScaleType.Auto;
            VoltageVisualScaleType = VisualScaleType.Auto;
            CurrentDensityUnit = CurrentDensityUnit.APerMM2;
            DensityManualScaleMinValue = 0;
            DensityManualScaleMaxValue = 0;
            CurrentDirectionArrowsType = CurrentDirectionArrowsType.NoDrawSuppressionOff;
            // Stays 1 until UpdateMinInterlayerDistance computes a real gap from the layers.
            MinimumInterlayerDistance = 1;
            SuperRailsSet = new NetworkSuperRailsSet();
            // The property then refers to the same array as the constant, not a copy.
            EquipotentialLinesPoints = Consts.Visualisation.DefaultEquipotentialLinesValues;
            VoltageHeatmapDisplayMode = VoltageHeatmapDisplayMode.Absolute;
        }


        /// <summary>
        /// В 3d моде Z надо компенсировать, чтобы он был от нуля а не как в odb
        /// </summary>
        public double CalculateBoardZCorrection(IEnumerable<ILayerDataModel> layers)
        {
            CalculateThickness(layers, out var thickness, out var bottomLayerThickness, out var topZ);

            // Example: a total of 62 mils, a top Z of 50 and a bottom thickness of 2 give a
            // correction of 10.
            return thickness - topZ - bottomLayerThickness;
        }

        /// <summary>
        /// Sums the thickness of every non-synthetic layer. Layer Thickness and Z are scaled by
        /// 1000 before ConvertMMsToMil. Top and bottom are found by ODB name, ignoring case; if a
        /// name repeats, the last match wins, and if none matches, that output stays 0. Synthetic
        /// layers are skipped even when named top or bottom.
        /// </summary>
        public void CalculateThickness(IEnumerable<ILayerDataModel> layers, out double thicknessInMils, out double bottomLayerThicknessInMils, out double topZInMils)
        {
            thicknessInMils = 0;
            bottomLayerThicknessInMils = 0;
            topZInMils = 0;

            foreach (ILayerDataModel layer in layers)
            {
                if (layer.IsSynthetic) continue;

                thicknessInMils += MathHelper.ConvertMMsToMil(layer.Thickness * 1000);
                if (layer.OdbName.Equals("bottom", StringComparison.OrdinalIgnoreCase))
                {
                    bottomLayerThicknessInMils = MathHelper.ConvertMMsToMil(layer.Thickness * 1000);
                }

                if (layer.OdbName.Equals("top", StringComparison.OrdinalIgnoreCase))
                {
                    // For the top layer its Z position is used, not its thickness.
                    topZInMils = MathHelper.ConvertMMsToMil(layer.Z * 1000);
                }
            }
        }

        /// <summary>
        /// Passes no net, so the range covers all the given items.
        /// </summary>
        public void GetRange(
            IMeshItemResultDataModel[] meshItems,
            MeshKind? loadMeshKind,
            out double minValue,
            out double maxValue)
        {
            GetRangeForNet(
                meshItems,
                null,
                loadMeshKind,
                out minValue,
                out maxValue);
        }

        public void GetRangeForMeshItemResult(
            IMeshItemResultDataModel[] visibleMeshItems,
            IMeshItemResultDataModel currentMeshItemResult,
            IPDNARepository repository,
            IPDNADocument document,
            MeshKind? loadMeshKind,
            out double minValue,
            out double maxValue)
        {
            // With no current item, no net is looked up and every visible item counts.
            var net = currentMeshItemResult == null ? null : repository.GetNetByName(document, currentMeshItemResult.Net);
            GetRangeForNet(
                visibleMeshItems,
                net,
                loadMeshKind,
                out minValue,
                out maxValue);
        }

        public void GetRangeForNet(
            IMeshItemResultDataModel[] meshItems,
            INetDataModel netDataModel,
            MeshKind? loadMeshKind,
            out double minValue,
            out double maxValue)
        {
            var visualScaleType = VisualScaleType.Auto;
            double manualScaleMinValue = 0;
            double manualScaleMaxValue = 0;

            // A null kind falls back to the current MeshKind setting.
            if (!loadMeshKind.HasValue) loadMeshKind = MeshKind;

            // With a net given, only its items count; if none belong to it, all items are used.
            if (netDataModel != null)
            {
                var netMeshItems = GetMeshItemResultsByNetDataModel(meshItems, new[] { netDataModel }).ToArray();
                if (netMeshItems.Any()) meshItems = netMeshItems;
            }

            // Any other mesh kind keeps Auto with zero manual bounds. The Auto branch then treats
            // it as voltage, because only CurrentDensity selects density bounds.
            switch (loadMeshKind)
            {
                case MeshKind.VoltageDrop:
                    visualScaleType = VoltageVisualScaleType;
                    manualScaleMinValue = VoltageManualScaleMinValue;
                    manualScaleMaxValue = VoltageManualScaleMaxValue;
                    break;
                case MeshKind.CurrentDensity:
                    visualScaleType = DensityVisualScaleType;
                    manualScaleMinValue = DensityManualScaleMinValue;
                    manualScaleMaxValue = DensityManualScaleMaxValue;
                    break;
            }
            switch (visualScaleType)
            {
                case VisualScaleType.Auto:
                    GetRangeForAutoMode(meshItems, loadMeshKind, out minValue, out maxValue);
                    break;
                case VisualScaleType.Manual:
                    // In percent mode the manual bounds are percentages, so they are mapped onto
                    // the items' real voltage range first.
                    if (loadMeshKind == MeshKind.VoltageDrop
                            && VoltageHeatmapDisplayMode == VoltageHeatmapDisplayMode.Percent)
                    {
                        minValue = ConvertVoltageScaleValue(meshItems, manualScaleMinValue);
                        maxValue = ConvertVoltageScaleValue(meshItems, manualScaleMaxValue);
                    }
                    else
                    {
                        minValue = manualScaleMinValue;
                        maxValue = manualScaleMaxValue;
                    }
                    break;
                // A scale type that is neither Auto nor Manual gives a 0..0 range.
                default:
                    minValue = 0;
                    maxValue = 0;
                    break;
            }
        }

        private double ConvertVoltageScaleValue(IMeshItemResultDataModel[] meshItems, double value)
        {
            // Always uses the voltage bounds, since the value is a voltage percentage.
            GetRangeForAutoMode(meshItems, MeshKind.VoltageDrop, out var minValue, out var maxValue);
            // The percentage is divided by 100 first: 25 becomes 0.25 before LinearDenormalize
            // places it within the auto voltage bounds. The bounds are worked out again on each
            // call, so a manual percent range works them out twice.
            return MathHelper.LinearDenormalize(value * 0.01, minValue, maxValue);
        }


        /// <summary>
        /// Needs CurrentNets to be non-null, since ToArray on null throws. If no item belongs to
        /// the current nets, every item is used.
        /// </summary>
        public void GetRangeForAutoModeByCurrentNet(IEnumerable<IMeshItemResultDataModel> allMeshItems, MeshKind? loadMeshKind, out double min, out double max)
        {
            var allMeshItemsArray = allMeshItems.ToArray();
            var netMeshItemsArray = GetMeshItemResultsByNetDataModel(allMeshItemsArray, CurrentNets.ToArray()).ToArray();
            var visibleMeshItems = netMeshItemsArray.Any() ? netMeshItemsArray : allMeshItemsArray;
            GetRangeForAutoMode(visibleMeshItems, loadMeshKind, out var tmpMin, out var tmpMax);
            min = tmpMin;
            max = tmpMax;
        }

        public void GetRangeForAutoMode(IEnumerable<IMeshItemResultDataModel> visibleMeshItems, MeshKind? loadMeshKind, out double minValue, out double maxValue)
        {
            if (!loadMeshKind.HasValue) loadMeshKind = MeshKind;
            // Every kind other than CurrentDensity uses the voltage bounds.
            var scaleRange = loadMeshKind.Value == MeshKind.CurrentDensity ? visibleMeshItems.GetCurrencyBounds() : visibleMeshItems.GetVoltageBounds();

            minValue = scaleRange.Min;
            maxValue = scaleRange.Max;
        }

        public void GetRangeForRail(NetworkSuperRail superRail, MeshKind? loadMeshKind, out double minValue, out double maxValue)
        {
            // Uses all the rail's items, with no filtering by net.
            var allItemsInRail = new List<IMeshItemResultDataModel>(superRail.MeshItemResultDataModels);

            if (!loadMeshKind.HasValue) loadMeshKind = MeshKind;
            var scaleRange = loadMeshKind.Value == MeshKind.CurrentDensity ? allItemsInRail.GetCurrencyBounds() : allItemsInRail.GetVoltageBounds();

            minValue = scaleRange.Min;
            maxValue = scaleRange.Max;
        }

        /// <summary>
        /// Keeps only non-synthetic layers present in the results, sorts their Z2D values and takes
        /// the smallest non-zero gap between neighbours. For example, 0, 5, 5 and 12 give gaps of
        /// 5, 0 and 7, so the result is 5. With fewer than two distinct heights the result is 0,
        /// which replaces the default of 1.
        /// </summary>
        public void UpdateMinInterlayerDistance(IEnumerable<ILayerDataModel> layerDataModels)
        {
            var z2DForLayers = new List<double>();

            foreach (var layerDataModel in layerDataModels)
            {
                if (layerDataModel.PresentedInResults && layerDataModel.IsSynthetic == false)
                {
                    z2DForLayers.Add(layerDataModel.Z2D);
                }
            }
            z2DForLayers.Sort();
            double? minInterlayerDistance = null;
            for (int i = 0; i < z2DForLayers.Count - 1; i++)
            {
                var currentZ = z2DForLayers[i];
                var nextZ = z2DForLayers[i + 1];
                var distance = Math.Abs(currentZ - nextZ);
                // A zero gap means the layers share a Z2D, so it is ignored to keep the minimum
                // above zero.
                if (distance > 0)
                {
                    if (minInterlayerDistance.HasValue)
                    {
                        minInterlayerDistance = Math.Min(minInterlayerDistance.Value, distance);
                    }
                    else
                    {
                        minInterlayerDistance = distance;
                    }
                }
            }

            MinimumInterlayerDistance = minInterlayerDistance.GetValueOrDefault();
        }

        /// <summary>
        /// Names must match exactly, by ordinal comparison, and a null nets array matches nothing.
        /// The filter is deferred, so it runs each time the result is enumerated.
        /// </summary>
        public IEnumerable<IMeshItemResultDataModel> GetMeshItemResultsByNetDataModel(
            IEnumerable<IMeshItemResultDataModel> meshItems,
            INetDataModel[] nets)
        {
            return meshItems.Where(meshItemResult =>
                   nets != null && nets.Any(net => net.Name.Equals(meshItemResult.Net, StringComparison.Ordinal))
            );
        }
    }
}
