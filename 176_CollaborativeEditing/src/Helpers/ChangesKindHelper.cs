/*
 * Classifies differences between two PCB document states. It maps comparison change kinds to this
 * module's enum and sorts each ICMP_ObjectDifference into categories: physical, copper,
 * silkscreen, polygon pour, mechanical, board, layers, rules and other. The checks read the object
 * kind string, the old and new layer ids and, for regions, the JSON metadata. Each check is
 * independent, so one difference can match several categories; "ViaStitching", for example, is
 * both physical and other. No state is shared between the methods.
 */
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using CollaborativeEditing.Enums;
using RT_Comparison.Interfaces;
using RT_PCB;

namespace CollaborativeEditing.Helpers
{
    public static class ChangesKindHelper
    {
        /// <summary>
        /// Updated becomes Modified, and any value not listed becomes NotUpdated.
        /// </summary>
        public static ChangesKind MapChangesKind(TCMP_ChangesKind changesKind) => changesKind switch
        {
            TCMP_ChangesKind.Added => ChangesKind.Added,
            TCMP_ChangesKind.Removed => ChangesKind.Removed,
            TCMP_ChangesKind.Updated => ChangesKind.Modified,
            _ => ChangesKind.NotUpdated,
        };

        /// <summary>
        /// Returns true only for a "Region" whose metadata parses and whose RegionKind is a cutout.
        /// Any other kind, and a region with unreadable metadata, is kept.
        /// </summary>
        public static bool NeedSkipChange(this ICMP_ObjectDifference diffObj)
        {
            if (diffObj.GetObjectKind() == "Region")
            {
                if (!CommonHelper.TryParseJson<PcbRegionMetadata>(diffObj.GetMetadata(), out var metadata))
                {
                    return false;
                }

                if (metadata.RegionKind == TRegionKind.eRegionKind_Cutout)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The null-conditional call makes a null difference give a null kind, which falls to the
        /// default and returns false. Kind names are compared exactly, so the case must match.
        /// </summary>
        public static bool IsPhysicalObject(this ICMP_ObjectDifference objectDifference) => objectDifference?.GetObjectKind() switch
        {
            "Track" or
            "Arc" or
            "Pad" or
            "Via" or
            "Fill" or
            "Text" or
            "Region" or
            "3DBody" or
            "PolygonPour" or
            "OLEMetadata" or
            "Component" or
            "Accordion" or
            "Rectangle" or
            "BoardShape" or
            "DrillTable" or
            "DesignView" or
            "LayerStackTable" or
            "RadialDimension" or
            "LinearDimension" or
            "CenterDimension" or
            "LeaderDimension" or
            "EmbeddedBoard" or
            "ViaStitching" or
            "ViaShielding" or
            "RuleConfinementConstraint" or
            "AngularDimension" or
            "DifferentialPair" or
            "BaselineDimension" or
            "OrdinateDimension" or
            "StandardDimension" or
            "LinearDiameterDimension" or
            "RadialDiameterDimension" or
            "XSignal" or
            "Wirebond" => true,
            _ => false
        };

        /// <summary>
        /// An object counts as copper only if its old or new layer is electrical. For example, a
        /// Track moved from a mechanical layer to an electrical one passes this first test.
        /// </summary>
        public static bool IsCopper(this ICMP_ObjectDifference diffObj)
        {
            if (!diffObj.GetOldLayerId().IsElectricalLayer() && !diffObj.GetNewLayerId().IsElectricalLayer())
            {
                return false;
            }

            switch (diffObj.GetObjectKind())
            {
                case "Region":
                    // Unreadable region metadata counts as copper here, the opposite of
                    // NeedSkipChange and BelongsToPolygonPour, which return false when parsing
                    // fails.
                    if (!CommonHelper.TryParseJson<PcbRegionMetadata>(diffObj.GetMetadata(), out var metadata))
                    {
                        return true;
                    }

                    // Only the copper region kind qualifies, so cutouts and polygon containers on
                    // an electrical layer return false.
                    return metadata.RegionKind == TRegionKind.eRegionKind_Copper;

                case "Track":
                case "Arc":
                case "Via":
                case "Pad":
                case "Fill":
                case "Rectangle":
                    return true;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// True if either side of the change is on a silkscreen layer, so an object moved off or
        /// onto silkscreen counts.
        /// </summary>
        public static bool BelongsToSilkScreen(this ICMP_ObjectDifference diffObj)
        {
            return diffObj.GetOldLayerId().IsSilkScreenLayer() || diffObj.GetNewLayerId().IsSilkScreenLayer();
        }

        public static bool BelongsToPolygonPour(this ICMP_ObjectDifference diffObj)
        {
            if (diffObj.GetObjectKind() == "PolygonPour")
            {
                return true;
            }

            if (diffObj.GetObjectKind() == "Region")
            {
                if (!CommonHelper.TryParseJson<PcbRegionMetadata>(diffObj.GetMetadata(), out var metadata))
                {
                    return false;
                }

                // A region counts as part of a polygon pour when its kind is the copper polygon
                // container.
                return metadata.RegionKind == TRegionKind.eCopperPolygonContainer;
            }

            return false;
        }

        public static bool BelongsToMechanical(this ICMP_ObjectDifference diffObj)
        {
            return diffObj.GetOldLayerId().IsMechanicalLayer() || diffObj.GetNewLayerId().IsMechanicalLayer();
        }

        /// <summary>
        /// Solder-mask and paste-mask layers on either side match before the kind is checked. So a
        /// "Track" on a paste-mask layer returns true even though its kind is not listed below.
        /// </summary>
        public static bool BelongsToOther(this ICMP_ObjectDifference diffObj)
        {
            if (diffObj.GetOldLayerId().IsSolderMaskLayer() || diffObj.GetNewLayerId().IsSolderMaskLayer())
            {
                return true;
            }

            if (diffObj.GetOldLayerId().IsPasteMaskLayer() || diffObj.GetNewLayerId().IsPasteMaskLayer())
            {
                return true;
            }

            switch (diffObj.GetObjectKind())
            {
                case "OLEMetadata":
                case "Sheet": // excluded from board
                case "DrillTable": // excluded from board
                case "LayerStackTable": // excluded from board
                case "CenterDimension":
                case "LinearDimension":
                case "LeaderDimension":
                case "RadialDimension":
                case "XSignal":
                case "FromTo":
                case "AngularDimension":
                case "BaselineDimension":
                case "OrdinateDimension":
                case "StandardDimension":
                case "LinearDiameterDimension":
                case "RadialDiameterDimension":
                case "ViaStitching":
                case "ViaShielding":
                    return true;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Matches only by kind string; layers are not consulted.
        /// </summary>
        public static bool BelongsToBoard(this ICMP_ObjectDifference diffObj)
        {
            switch (diffObj.GetObjectKind())
            {
                case "BoardShape":
                case "BoardRegion":
                case "DesignView":
                case "EmbeddedBoard":
                    return true;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// The switch has no default; any unlisted kind falls through to false.
        /// </summary>
        public static bool BelongsToLayers(this ICMP_ObjectDifference diffObj)
        {
            switch (diffObj.GetObjectKind())
            {
                case "Layer":
                case "Substack":
                case "Stackup":
                case "ViaSpan":
                case "DrillLayerPair":
                case "TraceImpedance":
                case "ImpedanceProfile":
                case "MechanicalLayer":
                case "MechanicalLayerPair":
                    return true;
            }
            return false;
        }

        public static bool IsRule(this ICMP_ObjectDifference diffObj)
        {
            // Uses ordinal, case-sensitive string equality, so the group must be exactly "Rules".
            return diffObj.GetObjectGroup() == "Rules";
        }
    }
}
