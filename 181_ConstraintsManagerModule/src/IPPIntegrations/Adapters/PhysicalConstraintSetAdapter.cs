/*
 * Turns a physical constraint set view model into fixed display strings for the constraint set
 * pages. Each string is computed once in the constructor from the set's rules-by-type map and then
 * returned unchanged by its getter. Width, differential-pair and same-net clearance values are
 * reduced to a minimum-to-maximum range across all layers. Via style, polygon connect and
 * neck-down are described by formatter helpers. Any rule type missing from the map leaves its
 * string at "N/A".
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.ViewModels.Physical;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters
{
    internal class PhysicalConstraintSetAdapter : IPhysicalConstraintSetEntity
    {
        private readonly PhysicalConstraintSetViewModel constraintSet;
        private readonly bool isValidForCurrentBoard;

        /// <summary>
        /// Every display field starts as "N/A" and keeps that value when its rule type is absent
        /// from the map.
        /// </summary>
        private string minWidth = "N/A";
        private string maxWidth = "N/A";
        private string prefWidth = "N/A";

        private string minDiffPair = "N/A";
        private string maxDifPair = "N/A";
        private string prefDifPair = "N/A";

        private string minDiffPairGap = "N/A";
        private string maxDifPairGap = "N/A";
        private string prefDifPairGap = "N/A";

        private string viaStyle = "N/A";
        private string polygonConnect = "N/A";

        private string sameNetClearance = "N/A";

        private string neckDown = "N/A";

        public PhysicalConstraintSetAdapter(PhysicalConstraintSetViewModel constraintSet, bool isValidForCurrentBoard)
        {
            this.constraintSet = constraintSet;
            this.isValidForCurrentBoard = isValidForCurrentBoard;
            Initialize();
        }

        /// <summary>
        /// Null-propagating, so a missing view model, constraint set or map makes each ContainsKey
        /// check below evaluate to false through the ?? false.
        /// </summary>
        private IReadOnlyDictionary<RuleType, IRuleData?>? RulesByTypeMap => constraintSet?.ConstraintSet?.RulesByTypeMap;

        /// <summary>
        /// Runs only from the constructor, so later edits to the view model's rules are not
        /// reflected in the cached strings.
        /// </summary>
        private void Initialize()
        {
            if (RulesByTypeMap?.ContainsKey(RuleType.Width) ?? false)
            {
                // Flattens the per-layer entries of every layer stack into one list, so each range
                // spans all stacks and layers. For example, minimum widths of 4 and 6 on two
                // layers give GetRangeValue(4, 6).
                List<IWidthByLayerData> widthByLayerRules = ((IWidthData)RulesByTypeMap[RuleType.Width]!).LayerStackToLayerDataMap.SelectMany(x => x.Value.Values).ToList();
                minWidth = RuleFormatterHelper.GetRangeValue(widthByLayerRules.Min(x => x.Minimum), widthByLayerRules.Max(x => x.Minimum));
                prefWidth = RuleFormatterHelper.GetRangeValue(widthByLayerRules.Min(x => x.Preferred), widthByLayerRules.Max(x => x.Preferred));
                maxWidth = RuleFormatterHelper.GetRangeValue(widthByLayerRules.Min(x => x.Maximum), widthByLayerRules.Max(x => x.Maximum));
            }

            if (RulesByTypeMap?.ContainsKey(RuleType.DiffPairsRouting) ?? false)
            {
                // Uses the same flattening as width. Each of the six width and gap fields is then
                // reduced separately to its own smallest and largest value across all layers.
                List<IDiffPairsRoutingByLayerData> diffPairRules = ((IDiffPairsRoutingData)RulesByTypeMap[RuleType.DiffPairsRouting]!).LayerStackToLayerDataMap.SelectMany(x => x.Value.Values).ToList();
                minDiffPair = RuleFormatterHelper.GetRangeValue(diffPairRules.Min(x => x.MinimumWidth), diffPairRules.Max(x => x.MinimumWidth));
                prefDifPair = RuleFormatterHelper.GetRangeValue(diffPairRules.Min(x => x.PreferredWidth), diffPairRules.Max(x => x.PreferredWidth));
                maxDifPair = RuleFormatterHelper.GetRangeValue(diffPairRules.Min(x => x.MaximumWidth), diffPairRules.Max(x => x.MaximumWidth));

                minDiffPairGap = RuleFormatterHelper.GetRangeValue(diffPairRules.Min(x => x.MinimumGap), diffPairRules.Max(x => x.MinimumGap));
                prefDifPairGap = RuleFormatterHelper.GetRangeValue(diffPairRules.Min(x => x.PreferredGap), diffPairRules.Max(x => x.PreferredGap));
                maxDifPairGap = RuleFormatterHelper.GetRangeValue(diffPairRules.Min(x => x.MaximumGap), diffPairRules.Max(x => x.MaximumGap));
            }

            // Via style, polygon connect and neck-down are rendered whole by their
            // RuleFormatterHelper description methods rather than as ranges.
            if (RulesByTypeMap?.ContainsKey(RuleType.RoutingVias) ?? false)
            {
                viaStyle = RuleFormatterHelper.GetRoutingViaStyleDescription((IRoutingViasData)RulesByTypeMap[RuleType.RoutingVias]!);
            }

            if (RulesByTypeMap?.ContainsKey(RuleType.PolygonConnectStyle) ?? false)
            {
                polygonConnect = RuleFormatterHelper.GetPolygonConnectDescription((IPolygonConnectStyleData)RulesByTypeMap[RuleType.PolygonConnectStyle]!);
            }

            if (RulesByTypeMap?.ContainsKey(RuleType.SameNetClearance) ?? false)
            {
                // The entry is cast through ISameNetClearanceData to IPhysicalClearanceData to
                // reach the per-layer clearance primitives map.
                IPhysicalClearanceData physicalClearanceRule = (IPhysicalClearanceData)(ISameNetClearanceData)RulesByTypeMap[RuleType.SameNetClearance]!;

                // For each layer, this takes the largest Minimum over its object-type entries,
                // then the largest of those over all layers. The next line mirrors this with the
                // smallest. For example, layer A with 3 and 5 and layer B with 4 and 8 give max 8
                // and min 3.
                LengthValue max = physicalClearanceRule.LayerToClearancePrimitivesMap.Values.Select((IClearanceData clearanceData) => clearanceData.ClearanceByObjectTypeIgnoreHoleScope.Max((KeyValuePair<ClearanceKey, IClearanceByTypeData> item) => item.Value.Minimum)).Max(item => item);
                LengthValue min = physicalClearanceRule.LayerToClearancePrimitivesMap.Values.Select((IClearanceData clearanceData) => clearanceData.ClearanceByObjectTypeIgnoreHoleScope.Min((KeyValuePair<ClearanceKey, IClearanceByTypeData> item) => item.Value.Minimum)).Min(item => item);

                sameNetClearance = RuleFormatterHelper.GetRangeValue(min, max);
            }

            if (RulesByTypeMap?.ContainsKey(RuleType.NeckDownConstraintSet) ?? false)
            {
                neckDown = RuleFormatterHelper.GetNeckDownDescription((IRoutingNeckDownData)RulesByTypeMap[RuleType.NeckDownConstraintSet]!);
            }
        }

        /// <summary>
        /// Returns the board-validity flag supplied by the caller at construction; it is not
        /// re-evaluated here.
        /// </summary>
        public bool IsValidForCurrentBoard() => isValidForCurrentBoard;

        public string GetName() => constraintSet.Name;

        public ConstraintSetType GetSetType() => ConstraintSetType.Physical;

        public string MinWidth() => minWidth;

        public string PrefWidth() => prefWidth;

        public string MaxWidth() => maxWidth;

        public string MinDiffPair() => minDiffPair;

        public string PrefDiffPair() => prefDifPair;

        public string MaxDiffPair() => maxDifPair;

        public string MinDiffPairGap() => minDiffPairGap;

        public string PrefDiffPairGap() => prefDifPairGap;

        public string MaxDiffPairGap() => maxDifPairGap;

        public string ViaStyle() => viaStyle;

        public string PolygonConnect() => polygonConnect;

        public string SameNetClearance() => sameNetClearance;

        public string NeckDown() => neckDown;

        public PhysicalConstraintSetViewModel GetSourceObject() => constraintSet;
    }
}
