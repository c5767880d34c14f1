/*
 * Turns PCB object kinds into short display names and adds a way to drop one kind from an object
 * set.
 */
using RT_PCB;

namespace Melnotro.WorkspaceManager.Core
{
    public static class RtPcbUtils
    {
        /// <summary>
        /// Each name is the enum member without its leading "e" and trailing "Object"; e.g.
        /// eComponentBodyObject gives "ComponentBody" and eNoObject gives "No". Any kind without a
        /// case here yields an empty string, so callers cannot tell it apart from a kind that has
        /// no name at all.
        /// </summary>
        public static string GetStateString_PcbObjectId(TObjectId id)
        {
            switch (id)
            {
                case TObjectId.eNoObject:
                    return "No";
                case TObjectId.eArcObject:
                    return "Arc";
                case TObjectId.ePadObject:
                    return "Pad";
                case TObjectId.eViaObject:
                    return "Via";
                case TObjectId.eTrackObject:
                    return "Track";
                case TObjectId.eTextObject:
                    return "Text";
                case TObjectId.eFillObject:
                    return "Fill";
                case TObjectId.eConnectionObject:
                    return "Connection";
                case TObjectId.eNetObject:
                    return "Net";
                case TObjectId.eComponentObject:
                    return "Component";
                case TObjectId.ePolyObject:
                    return "Poly";
                case TObjectId.eRegionObject:
                    return "Region";
                case TObjectId.eComponentBodyObject:
                    return "ComponentBody";
                case TObjectId.eDimensionObject:
                    return "Dimension";
                case TObjectId.eCoordinateObject:
                    return "Coordinate";
                case TObjectId.eClassObject:
                    return "Class";
                case TObjectId.eRuleObject:
                    return "Rule";
                case TObjectId.eFromToObject:
                    return "FromTo";
                case TObjectId.eDifferentialPairObject:
                    return "DifferentialPair";
                case TObjectId.eViolationObject:
                    return "Violation";
                case TObjectId.eEmbeddedObject:
                    return "Embedded";
                case TObjectId.eEmbeddedBoardObject:
                    return "EmbeddedBoard";
                case TObjectId.eTraceObject:
                    return "Trace";
                case TObjectId.eSpareViaObject:
                    return "SpareVia";
                case TObjectId.eBoardObject:
                    return "Board";
                case TObjectId.eBoardOutlineObject:
                    return "BoardOutline";
                case TObjectId.eSplitPlaneObject:
                    return "SplitPlane";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// objectSet is a struct passed by ref, so RawData of the caller's set is changed in
        /// place.
        /// </summary>
        public static void Unset(this ref TObjectSet objectSet, TObjectId value)
        {
            // SetConverter clears the entry for value inside RawData. Because this is a ref
            // extension on a struct, it can only be called on an assignable variable, not on a
            // read-only value or a temporary.
            Basic.SetConverter<TObjectId>.UnsetValue(value, ref objectSet.RawData);
        }
    }
}
