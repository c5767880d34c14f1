/*
 * Decides whether two rule data objects hold the same settings, per rule kind. Equals requires
 * both objects to be non-null and of one RuleType, then casts both to that kind's data interface
 * and hands them to a private comparer for it; same-net clearance reuses the physical clearance
 * comparer. The flat comparers test properties with != and return false at the first difference.
 * The map-based ones compare collection sizes before looking up each key of x in y, and the width
 * and differential pair comparers pair layer stacks by position rather than by key.
 */
using System.Linq;

using Melnotro.Data.Dimensional;

using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

namespace ConstraintsManager.UI.Infrastructure.Comparators
{
    public class RuleDataComparer
    {
        /// <summary>
        /// Single shared instance; the comparer holds no instance fields, so one object serves
        /// every caller.
        /// </summary>
        public static readonly RuleDataComparer Instance = new RuleDataComparer();

        /// <summary>
        /// Returns true only when every property checked for the rule kind matches. Two nulls, or a
        /// RuleType with no case below, give false, so even Equals(x, x) is false for such an x.
        /// </summary>
        public bool Equals(IRuleData x, IRuleData y)
        {
            // The RuleType test comes before the switch because each case casts both arguments to
            // one interface; y is only cast once its kind is known to match x.
            if (x is null || y is null || x.RuleType != y.RuleType) return false;

            switch (x.RuleType)
            {
                case RuleType.Width:
                    return CompareMaxMinWidth((IWidthData)x, (IWidthData)y);
                case RuleType.RoutingVias:
                    return CompareRoutingVias((IRoutingViasData)x, (IRoutingViasData)y);
                case RuleType.PolygonConnectStyle:
                    return ComparePolygonConnectStyle((IPolygonConnectStyleData)x, (IPolygonConnectStyleData)y);
                case RuleType.DiffPairsRouting:
                    return CompareDiffPairsRouting((IDiffPairsRoutingData)x, (IDiffPairsRoutingData)y);
                case RuleType.PhysicalClearance:
                    return ComparePhysicalClearance((IPhysicalClearanceData)x, (IPhysicalClearanceData)y);
                case RuleType.Length:
                    return CompareMaxMinLength((ILengthData)x, (ILengthData)y);
                case RuleType.StubLength:
                    return CompareStubLengthData((IStubLengthData)x, (IStubLengthData)y);
                case RuleType.RoutingTopology:
                    return CompareRoutingTopology((IRoutingTopologyData)x, (IRoutingTopologyData)y);
                case RuleType.RoutingLayers:
                    return CompareRoutingLayers((IRoutingLayersData)x, (IRoutingLayersData)y);
                case RuleType.MaximumViaCount:
                    return CompareMaximumViaCount((IMaximumViaCountData)x, (IMaximumViaCountData)y);
                case RuleType.MaxMinImpedance:
                    return CompareMaxMinImpedance((IMaxMinImpedanceData)x, (IMaxMinImpedanceData)y);
                case RuleType.BackDrilling:
                    return CompareBackDrilling((IBackDrillingData)x, (IBackDrillingData)y);
                case RuleType.MatchedLengths:
                    return CompareMatchedLengths((IMatchedLengthsData)x, (IMatchedLengthsData)y);
                case RuleType.SameNetClearance:
                    return CompareSameNetClearance((ISameNetClearanceData)x, (ISameNetClearanceData)y);
                case RuleType.RoutingNeckDown:
                    return CompareRoutingNetDown((IRoutingNeckDownData)x, (IRoutingNeckDownData)y);
                // A rule kind needs its own case here; without one, identical data of that kind
                // still compares as unequal.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Neck-down layers are matched by map key, not by position, and each matched pair must
        /// agree on order, id, name, color, type and length.
        /// </summary>
        private bool CompareRoutingNetDown(IRoutingNeckDownData routingNeckDownDataX, IRoutingNeckDownData routingNeckDownDataY)
        {
            // Equal sizes plus every x key found in y means both maps hold the same keys, since
            // keys in a map are unique.
            if (routingNeckDownDataX.LayersDataMap.Count != routingNeckDownDataY.LayersDataMap.Count) return false;

            foreach (var (layerIdX, layerDataX) in routingNeckDownDataX.LayersDataMap)
            {
                if (!routingNeckDownDataY.LayersDataMap.TryGetValue(layerIdX, out var layerDataY)) return false;
                if (layerDataX.Order != layerDataY.Order) return false;
                if (layerDataX.LayerId != layerDataY.LayerId) return false;
                if (layerDataX.LayerName != layerDataY.LayerName) return false;
                if (layerDataX.LayerColor != layerDataY.LayerColor) return false;
                if (layerDataX.LayerType != layerDataY.LayerType) return false;
                if (layerDataX.Length != layerDataY.Length) return false;
            }

            return true;
        }

        /// <summary>
        /// The call passes same-net data as IPhysicalClearanceData, so same-net clearance rules are
        /// equal exactly when the physical clearance comparison says they are.
        /// </summary>
        private bool CompareSameNetClearance(ISameNetClearanceData sameNetClearanceDataX, ISameNetClearanceData sameNetClearanceDataY)
        {
            return ComparePhysicalClearance(sameNetClearanceDataX, sameNetClearanceDataY);
        }

        /// <summary>
        /// Compares two nested map levels: per-layer clearance settings, and within each a matrix
        /// of clearances by object type. Each level checks its count first, then looks up x's keys
        /// in y, so a key present only in y shows up as a count mismatch.
        /// </summary>
        private bool ComparePhysicalClearance(IPhysicalClearanceData physicalClearanceDataX, IPhysicalClearanceData physicalClearanceDataY)
        {
            if (physicalClearanceDataX.LayerToClearancePrimitivesMap.Count != physicalClearanceDataY.LayerToClearancePrimitivesMap.Count) return false;

            foreach (var x in physicalClearanceDataX.LayerToClearancePrimitivesMap)
            {
                if (!physicalClearanceDataY.LayerToClearancePrimitivesMap.TryGetValue(x.Key, out var clearanceDataY)) return false;
                // The matrix size is checked here, before the entry loop, so extra entries in y's
                // matrix are not missed.
                if (x.Value.ClearanceByObjectTypeMatrix.Count != clearanceDataY.ClearanceByObjectTypeMatrix.Count) return false;
                if (x.Value.NetScope != clearanceDataY.NetScope) return false;
                if (x.Value.IgnorePadToPadClearance != clearanceDataY.IgnorePadToPadClearance) return false;
                if (x.Value.IsPartial != clearanceDataY.IsPartial) return false;

                foreach (var cX in x.Value.ClearanceByObjectTypeMatrix)
                {
                    if (!clearanceDataY.ClearanceByObjectTypeMatrix.TryGetValue(cX.Key, out var clearanceByTypeDataY))
                        return false;

                    // A matrix cell contributes only its Minimum to the result.
                    if (cX.Value.Minimum != clearanceByTypeDataY.Minimum)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Layer stacks are paired by position, not by key: each side's LayerStackToLayerDataMap
        /// values are listed in that map's enumeration order and compared index by index. Inside a
        /// stack, layers are matched by key.
        /// </summary>
        private bool CompareMaxMinWidth(IWidthData widthDataX, IWidthData widthDataY)
        {
            // LayerStacks and the map's values are different collections, so both counts are
            // checked before pairing.
            if (widthDataX.LayerStacks.Count != widthDataY.LayerStacks.Count) return false;

            var stackDataListX = widthDataX.LayerStackToLayerDataMap.Values.ToList();
            var stackDataListY = widthDataY.LayerStackToLayerDataMap.Values.ToList();
            if (stackDataListX.Count != stackDataListY.Count) return false;

            // If x enumerates stacks A then B and y enumerates B then A, index 0 compares x's A
            // layers with y's B layers, so the same data in another enumeration order can compare
            // as unequal.
            for (int i = 0; i < stackDataListX.Count; i++)
            {
                var layerDataMapX = stackDataListX[i];
                var layerDataMapY = stackDataListY[i];

                // Only keys from x are looked up in y, so the inner maps' sizes are compared first
                // to catch extra keys in y's layer map.
                if (layerDataMapX.Count != layerDataMapY.Count) return false;
                foreach (var x in layerDataMapX)
                {
                    if (!layerDataMapY.TryGetValue(x.Key, out var stackDataY)) return false;
                    if (x.Value.Minimum != stackDataY.Minimum) return false;
                    if (x.Value.Preferred != stackDataY.Preferred) return false;
                    if (x.Value.Maximum != stackDataY.Maximum) return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Every via diameter and hole size limit and the via type must match; no property is
        /// skipped.
        /// </summary>
        private bool CompareRoutingVias(IRoutingViasData routingViasDataX, IRoutingViasData routingViasDataY)
        {
            if (routingViasDataX.ViaDiameterMin != routingViasDataY.ViaDiameterMin) return false;
            if (routingViasDataX.ViaDiameterPreferred != routingViasDataY.ViaDiameterPreferred) return false;
            if (routingViasDataX.ViaDiameterMax != routingViasDataY.ViaDiameterMax) return false;
            if (routingViasDataX.ViaHoleSizeMin != routingViasDataY.ViaHoleSizeMin) return false;
            if (routingViasDataX.ViaHoleSizePreferred != routingViasDataY.ViaHoleSizePreferred) return false;
            if (routingViasDataX.ViaHoleSizeMax != routingViasDataY.ViaHoleSizeMax) return false;
            if (routingViasDataX.ViaType != routingViasDataY.ViaType) return false;

            return true;
        }

        /// <summary>
        /// The SMDPad and Via settings only matter when Advanced is on.
        /// </summary>
        private bool ComparePolygonConnectStyle(IPolygonConnectStyleData polygonConnectStyleDataX, IPolygonConnectStyleData polygonConnectStyleDataY)
        {
            if (polygonConnectStyleDataX.ConnectStyle != polygonConnectStyleDataY.ConnectStyle) return false;
            if (polygonConnectStyleDataX.AirGap != polygonConnectStyleDataY.AirGap) return false;
            if (polygonConnectStyleDataX.ConductorWidth != polygonConnectStyleDataY.ConductorWidth) return false;
            if (polygonConnectStyleDataX.ConductorsCount != polygonConnectStyleDataY.ConductorsCount) return false;
            if (polygonConnectStyleDataX.Rotation != polygonConnectStyleDataY.Rotation) return false;
            if (polygonConnectStyleDataX.Advanced != polygonConnectStyleDataY.Advanced) return false;

            // Advanced is already known to be equal on both sides here, so this only tests whether
            // it is true; with Advanced false, differing SMDPad or Via values still leave the
            // rules equal.
            if (polygonConnectStyleDataX.Advanced && polygonConnectStyleDataY.Advanced)
            {
                if (polygonConnectStyleDataX.SMDPad.ConnectStyle != polygonConnectStyleDataY.SMDPad.ConnectStyle) return false;
                if (polygonConnectStyleDataX.SMDPad.AirGap != polygonConnectStyleDataY.SMDPad.AirGap) return false;
                if (polygonConnectStyleDataX.SMDPad.ConductorWidth != polygonConnectStyleDataY.SMDPad.ConductorWidth) return false;
                if (polygonConnectStyleDataX.SMDPad.ConductorsCount != polygonConnectStyleDataY.SMDPad.ConductorsCount) return false;
                if (polygonConnectStyleDataX.SMDPad.Rotation != polygonConnectStyleDataY.SMDPad.Rotation) return false;

                if (polygonConnectStyleDataX.Via.ConnectStyle != polygonConnectStyleDataY.Via.ConnectStyle) return false;
                if (polygonConnectStyleDataX.Via.AirGap != polygonConnectStyleDataY.Via.AirGap) return false;
                if (polygonConnectStyleDataX.Via.ConductorWidth != polygonConnectStyleDataY.Via.ConductorWidth) return false;
                if (polygonConnectStyleDataX.Via.ConductorsCount != polygonConnectStyleDataY.Via.ConductorsCount) return false;
                if (polygonConnectStyleDataX.Via.Rotation != polygonConnectStyleDataY.Via.Rotation) return false;
            }

            return true;
        }

        /// <summary>
        /// Works like CompareMaxMinWidth: stacks paired by enumeration position, layers by key,
        /// then width and gap limits compared per layer.
        /// </summary>
        private bool CompareDiffPairsRouting(IDiffPairsRoutingData diffPairsRoutingDataX, IDiffPairsRoutingData diffPairsRoutingDataY)
        {
            if (diffPairsRoutingDataX.LayerStacks.Count != diffPairsRoutingDataY.LayerStacks.Count) return false;

            var stackDataListX = diffPairsRoutingDataX.LayerStackToLayerDataMap.Values.ToList();
            var stackDataListY = diffPairsRoutingDataY.LayerStackToLayerDataMap.Values.ToList();
            if (stackDataListX.Count != stackDataListY.Count) return false;

            for (int i = 0; i < stackDataListX.Count; i++)
            {
                var layerDataMapX = stackDataListX[i];
                var layerDataMapY = stackDataListY[i];

                if (layerDataMapX.Count != layerDataMapY.Count) return false;
                foreach (var x in layerDataMapX)
                {
                    if (!layerDataMapY.TryGetValue(x.Key, out var stackDataY)) return false;
                    if (x.Value.PreferredWidth != stackDataY.PreferredWidth) return false;
                    if (x.Value.MaximumWidth != stackDataY.MaximumWidth) return false;
                    if (x.Value.MinimumWidth != stackDataY.MinimumWidth) return false;
                    if (x.Value.PreferredGap != stackDataY.PreferredGap) return false;
                    if (x.Value.MaximumGap != stackDataY.MaximumGap) return false;
                    if (x.Value.MinimumGap != stackDataY.MinimumGap) return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Length limits and delay limits are both compared whatever UseDelayUnits says, so a
        /// difference in the pair not in use still makes the rules unequal.
        /// </summary>
        private bool CompareMaxMinLength(ILengthData lengthDataX, ILengthData lengthDataY)
        {
            if (lengthDataX.Minimum != lengthDataY.Minimum) return false;
            if (lengthDataX.MinimumDelay != lengthDataY.MinimumDelay) return false;
            if (lengthDataX.Maximum != lengthDataY.Maximum) return false;
            if (lengthDataX.MaximumDelay != lengthDataY.MaximumDelay) return false;
            if (lengthDataX.UseDelayUnits != lengthDataY.UseDelayUnits) return false;

            return true;
        }

        private bool CompareStubLengthData(IStubLengthData stubLengthDataX, IStubLengthData stubLengthDataY)
        {
            if (stubLengthDataX.Length != stubLengthDataY.Length) return false;

            return true;
        }

        private bool CompareRoutingTopology(IRoutingTopologyData routingTopologyDataX, IRoutingTopologyData routingTopologyDataY)
        {
            if (routingTopologyDataX.Topology != routingTopologyDataY.Topology) return false;

            return true;
        }

        private bool CompareRoutingLayers(IRoutingLayersData routingLayersDataX, IRoutingLayersData routingLayersDataY)
        {
            // Layers are matched by name below, so list order does not matter, but the counts must
            // agree first.
            if (routingLayersDataX.RoutingLayers.Count != routingLayersDataY.RoutingLayers.Count) return false;

            foreach (var routingLayerDataX in routingLayersDataX.RoutingLayers)
            {
                // string.Equals on two strings is ordinal and case-sensitive, and each x layer
                // takes the first y layer with its name. Several x layers sharing a name can all
                // match one y layer, so equal counts alone do not prove every y layer was matched.
                var routingLayerDataY = routingLayersDataY.RoutingLayers.FirstOrDefault(routingLayerY => string.Equals(routingLayerDataX.Name, routingLayerY.Name));
                // A name in x with no layer in y means the rules differ.
                if (routingLayerDataY is null) return false;
                if (routingLayerDataX.IsEnabled != routingLayerDataY.IsEnabled) return false;
            }

            return true;
        }

        private bool CompareMaximumViaCount(IMaximumViaCountData maximumViaCountDataX, IMaximumViaCountData maximumViaCountDataY)
        {
            if (maximumViaCountDataX.ViaCount != maximumViaCountDataY.ViaCount) return false;

            return true;
        }

        private bool CompareMaxMinImpedance(IMaxMinImpedanceData maxMinImpedanceDataX, IMaxMinImpedanceData maxMinImpedanceDataY)
        {
            if (maxMinImpedanceDataX.Minimum != maxMinImpedanceDataY.Minimum) return false;
            if (maxMinImpedanceDataX.Maximum != maxMinImpedanceDataY.Maximum) return false;

            return true;
        }

        /// <summary>
        /// All six properties are compared; the stub length and tolerances count even when both
        /// layer flags are off.
        /// </summary>
        private bool CompareBackDrilling(IBackDrillingData backDrillingDataX, IBackDrillingData backDrillingDataY)
        {
            if (backDrillingDataX.StubLength != backDrillingDataY.StubLength) return false;
            if (backDrillingDataX.OverSize != backDrillingDataY.OverSize) return false;
            if (backDrillingDataX.TolerancePlus != backDrillingDataY.TolerancePlus) return false;
            if (backDrillingDataX.ToleranceMinus != backDrillingDataY.ToleranceMinus) return false;
            if (backDrillingDataX.UseTopLayer != backDrillingDataY.UseTopLayer) return false;
            if (backDrillingDataX.UseBottomLayer != backDrillingDataY.UseBottomLayer) return false;

            return true;
        }

        /// <summary>
        /// The phase values are compared even when PhaseMatching is off, and Tolerance and Delay
        /// are both compared whatever UseDelayUnits says.
        /// </summary>
        private bool CompareMatchedLengths(IMatchedLengthsData matchedLengthsDataX, IMatchedLengthsData matchedLengthsDataY)
        {
            if (matchedLengthsDataX.Tolerance != matchedLengthsDataY.Tolerance) return false;
            if (matchedLengthsDataX.Delay != matchedLengthsDataY.Delay) return false;
            if (matchedLengthsDataX.WithinDiffPairLength != matchedLengthsDataY.WithinDiffPairLength) return false;
            if (matchedLengthsDataX.UseDelayUnits != matchedLengthsDataY.UseDelayUnits) return false;
            if (matchedLengthsDataX.SourceTarget != matchedLengthsDataY.SourceTarget) return false;
            if (matchedLengthsDataX.PhaseMatching != matchedLengthsDataY.PhaseMatching) return false;
            if (matchedLengthsDataX.PhaseTolerance != matchedLengthsDataY.PhaseTolerance) return false;
            if (matchedLengthsDataX.PhaseDelayTolerance != matchedLengthsDataY.PhaseDelayTolerance) return false;
            if (matchedLengthsDataX.PhaseDistance != matchedLengthsDataY.PhaseDistance) return false;

            return true;
        }
    }
}
