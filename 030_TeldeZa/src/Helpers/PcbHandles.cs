/*
 * Builds text handles that identify PCB objects, and writes recognised handles back onto
 * primitives. For a primitive, GetHandle first tries a braced upper-case GUID, when the static
 * CanUseGuids flag allows it and the primitive qualifies. It then tries the primitive's unique ID,
 * and otherwise composes a description from object kind, coordinates and layer, prefixed by the
 * parent group's handle built by the same method. Other overloads give fixed names or combine
 * names, indices and layer ids for layers, layer pairs, table columns and impedance objects.
 * SetHandle accepts only the GUID and unique-ID forms, and both directions read the same
 * CanUseGuids flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Helpers;
using PCBInterfaces;
using RT_PCB;
using Rt_LayerStackManager.Interfaces;
using static TeldeZa.Contracts.Helpers.PcbLocation;

namespace TeldeZa.Helpers
{
    public static class PcbHandles
    {
        /// <summary>
        /// A process-wide switch read by both GetHandle and SetHandle. It starts false, so GUIDs
        /// are neither produced nor parsed until it is set.
        /// </summary>
        private static bool canUseGuids;
        public static bool CanUseGuids
        {
            get { return canUseGuids; }
            set { canUseGuids = value; }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string GetGuidStr(this IPCB_Primitive prim)
        {
            // Format "B" gives 32 hex digits with hyphens inside braces, upper-cased here.
            // Primitives that are not IPCB_Primitive2 yield null, which GetHandle treats as having
            // no GUID.
            if (prim is IPCB_Primitive2 prim2)
                return prim2.GetGUID().ToString("B").ToUpper();
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string GetLayerName(this IPCB_Primitive prim)
        {
            return prim.GetState_V7Layer().ToStringShort();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string GetCoordStr(this int coord)
        {
            return coord.CoordToStr(LengthUnit.Mils, 2);
        }

        private static string GetAngleStr(this double value)
        {
            // Angles are rounded to one decimal with the to-even midpoint rule of Math.Round
            // before formatting.
            return MathHelper.ToStringInvariant(Math.Round(value, 1));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool UseGuid(this IPCB_Primitive prim)
        {
            // Do not use GUIDs to identify board outline and region as a runtime MCF update doesn't cause an objects to change GUIDs
            // and result in a `Different substructures(          PCB6 v. PCB5)` error.
            if (prim is IPCB_BoardOutline) return false;

            // Do not use GUIDs to identify board regions because we ignore Color as comment.
            if (prim is IPCB_BoardRegion) return false;

            // Don't use GUID to identify what is in a dimension or a coordinate
            if (prim.GetState_InDimension() || prim.GetState_InCoordinate()) return false;

            return true;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string GetHandle(this IPCB_Primitive prim, bool avoidGuids = false)
        {
            string id;

            // avoidGuids skips the GUID stage for this primitive only.
            if (CanUseGuids && !avoidGuids && UseGuid(prim))
                id = prim.GetGuidStr();
            else
                id = null;

            // A GUID or unique ID is returned on its own, without the parent prefix that
            // descriptive identifiers receive.
            if (!string.IsNullOrEmpty(id)) return id;

            id = prim.GetState_UniqueId();

            if (!string.IsNullOrEmpty(id)) return id;

            // Objects inside a dimension or coordinate are named by their zero-based index in the
            // parent group's object list.
            if (prim.GetState_InDimension() || prim.GetState_InCoordinate())
                id = GetPrimitiveGroup(prim).GetChildPosition(prim).ToString();
            else switch (prim)
            {
                    case IPCB_Text text: id = text.GetIdentifier(); break;
                    case IPCB_Track track: id = track.GetIdentifier(); break;
                    case IPCB_Arc arc: id = arc.GetIdentifier(); break;
                    case IPCB_FromTo fromTo: id = fromTo.GetIdentifier(); break;
                    case IPCB_BoardOutline bo: id = bo.GetIdentifier(); break;
                    case IPCB_Polygon poly: id = poly.GetIdentifier(); break;
                    case IPCB_PinPair pp: id = pp.GetIdentifier(); break;
                    case IPCB_DifferentialPair dp: id = dp.GetIdentifier(); break;
                    default: id = prim.GetIdentifier(); break;
            }

            // The parent handle is built recursively with avoidGuids false, whatever this call
            // received, so the prefix may itself be a GUID. Nested groups chain their prefixes
            // with spaces, e.g. "<parent handle> <id>".
            string parent = prim.GetPrimitiveGroup()?.GetHandle(avoidGuids: false);

            return !string.IsNullOrEmpty(parent) ? $"{parent} {id}" : id;
        }

        /// <summary>
        /// A union is named by its index alone, e.g. "Union3".
        /// </summary>
        public static string GetHandle(this IPCB_Union union) 
            => $"Union{union.GetState_UnionIndex()}";

        /// <summary>
        /// Uses the viewable-object enum name with its eViewableObject_ prefix removed.
        /// </summary>
        private static string GetObjectKindName(this IPCB_Primitive prim) =>
            prim.GetState_ViewableObjectID().ToString().Replace("eViewableObject_", "");

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string GetIdentifier(this IPCB_Primitive prim)
        {
            return prim.GetIdentifier(prim.GetAbsX(), prim.GetAbsY());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string GetIdentifier(this IPCB_Primitive prim, int x1, int y1, int x2, int y2)// AABB
        {
            // Layout: Kind[x1,y1-x2,y2] Layer, with each coordinate formatted by CoordToStr with
            // LengthUnit.Mils and 2.
            return $"{prim.GetObjectKindName()}[{x1.GetCoordStr()},{y1.GetCoordStr()}-{x2.GetCoordStr()},{y2.GetCoordStr()}] {prim.GetLayerName()}";
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string GetIdentifier(this IPCB_Primitive prim, int x, int y)
        {
            return $"{prim.GetObjectKindName()}[{x.GetCoordStr()},{y.GetCoordStr()}] {prim.GetLayerName()}";
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string GetIdentifier(this IPCB_Track track)
        {
            // A track is identified by both endpoints, so two tracks get different handles
            // whenever either end or the layer differs.
            return track.GetIdentifier(track.GetState_X1(), track.GetState_Y1(), track.GetState_X2(), track.GetState_Y2());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string GetIdentifier(this IPCB_Arc arc)
        {
            // An arc uses its centre and its start and end angles rather than a box: Kind[cx,cy
            // start-end] Layer.
            return $"{arc.GetObjectKindName()}[{arc.GetState_CenterX().GetCoordStr()},{arc.GetState_CenterY().GetCoordStr()} {arc.GetState_StartAngle().GetAngleStr()}-{arc.GetState_EndAngle().GetAngleStr()}] {arc.GetLayerName()}";
        }

        private static int GetChildPosition(this IPCB_Group group, IPCB_Primitive child)
        {
            // Matches by reference identity, counting from zero, and returns -1 when the child is
            // not among the group's objects.
            var objects = group.GetGroupObjects();

            int pos = 0;
            foreach(var obj in objects)
            {
                if(ReferenceEquals(obj, child))
                {
                    return pos;
                }

                pos++;
            }

            return -1;
        }

        private static IPCB_Group GetPrimitiveGroup(this IPCB_Primitive primitive)
        {
            // Free primitives have no group. Otherwise the first matching owner wins, in the order
            // component, polygon, dimension, coordinate.
            if (primitive.IsFreePrimitive()) return null;

            if (primitive.GetState_InComponent())
                return primitive.GetState_Component();

            if (primitive.GetState_InPolygon())
                return primitive.GetState_Polygon();

            if (primitive.GetState_InDimension())
                return primitive.GetState_Dimension();

            if (primitive.GetState_InCoordinate())
                return primitive.GetState_Coordinate();

            return null;
        }

        private static string GetIdentifier(this IPCB_Text text)
        {
            // Designator and comment texts get fixed names. GetHandle adds the parent prefix,
            // which tells them apart across parents.
            if (text.IsDesignator()) return "Designator";
            if (text.IsComment()) return "Comment";
            // The cast selects the IPCB_Primitive overload (kind, position, layer); without it,
            // this call would resolve to this same method again.
            return ((IPCB_Primitive)text).GetIdentifier();
        }

        private static string GetIdentifier(this IPCB_Polygon poly)
        {
            // A polygon is named by kind, polygon name and layer, so its position doesn't enter
            // the handle.
            return $"{poly.GetObjectKindName()} {poly.GetState_Name()} {poly.GetLayerName()}";
        }

        private static string GetIdentifier(this IPCB_BoardOutline boardOutline)
        {
            // Unless it has a unique ID, a board outline's identifier is this name, because
            // UseGuid never lets it use a GUID.
            return "BoardOutline";
        }

        public static string GetHandle(this IPCB_Sheet sheet) => "Sheet";

        private static string GetIdentifier(this IPCB_FromTo fromTo)
        {
            return fromTo.GetState_Identifier();
        }

        private static string GetIdentifier(this IPCB_PinPair pinPair)
        {
            return pinPair.GetState_Name();
        }

        private static string GetIdentifier(this IPCB_DifferentialPair diffPair)
        {
            return diffPair.GetState_Name();
        }

        /// <summary>
        /// Gives the parent table's handle, then the column index. A null parent interpolates as
        /// empty, leaving a leading space before the index.
        /// </summary>
        public static string GetHandle(this IPCB_DrillTableColumn drillTableColumn)
            => $"{drillTableColumn.GetState_ParentTable()?.GetHandle(false)} {drillTableColumn.GetState_ColumnIndex()}";

        public static string GetHandle(this IPCB_LayerStackTableColumn layerStackTableColumn)
            => $"{layerStackTableColumn.GetState_ParentTable()?.GetHandle(false)} {layerStackTableColumn.GetState_Index()}";

        public static string GetHandle(this IPCB_SplitBoardRegionLine splitLine)
        {
            // A split line is named by its two end points only, with no layer:
            // Splitline[x1,y1-x2,y2].
            var from = splitLine.GetState_FromPoint();
            var to = splitLine.GetState_ToPoint();
            return $"Splitline[{from.x.GetCoordStr()},{from.y.GetCoordStr()}-{to.x.GetCoordStr()},{to.y.GetCoordStr()}]";
        }

        public static string GetHandle(this IPCB_BendingLine bendingLine)
        {
            // Uses the same end-point layout as a split line, under the Bendingline prefix.
            var from = bendingLine.GetState_FromPoint();
            var to = bendingLine.GetState_ToPoint();
            return $"Bendingline[{from.x.GetCoordStr()},{from.y.GetCoordStr()}-{to.x.GetCoordStr()},{to.y.GetCoordStr()}]";
        }

        /// <summary>
        /// Reuses the primitive handle and turns a null result into an empty string.
        /// </summary>
        public static string GetHandle(this IPCB_PolygonThermalRelief polygonThermalRelief)
            => (polygonThermalRelief as IPCB_Primitive).GetHandle() ?? "";

        // IPCB_MechanicalLayer is derived from IPCB_LayerObject2 with its layer Id, so the same handle can identify the instance
        public static string GetHandle(this IPCB_MechanicalLayer mechLayer)
            => (mechLayer as IPCB_LayerObject2)?.Id();

        // LayerPair ordering is Stack, not LPM, thus there is no need to sort by layer stackup
        // Format is "Layer1-Layer2 SpanType"
        public static string GetHandle(this IPCB_DrillLayerPair layerPair) =>
            $"{(layerPair.GetState_StartLayer() as IPCB_LayerObject2)?.Id()?.ToUpper()}-" +
            $"{(layerPair.GetState_StopLayer() as IPCB_LayerObject2)?.Id()?.ToUpper()} " +
            $"{layerPair.GetState_DrillLayerPairType().ToLsmViaSpanType()}";

        /// <summary>
        /// Uses the same START-STOP Type layout as the drill layer pair handle, with the layer ids
        /// upper-cased.
        /// </summary>
        public static string GetHandle(this ILsmSdkViaSpan viaSpan) =>
            $"{viaSpan.GetState_StartLayerId()?.ToUpper()}-" +
            $"{viaSpan.GetState_StopLayerId()?.ToUpper()} " +
            $"{viaSpan.GetState_Type()}";

        public static string GetHandle(this IPCB_ImpedanceProfile impedanceProfile) => impedanceProfile.GetState_ID();

        /// <summary>
        /// The parts are the profile handle, the sub-stack id and the layer, separated by spaces.
        /// Trim drops the space left at either end when the first or last part is null, but a
        /// missing middle part leaves two spaces.
        /// </summary>
        public static string GetHandle(this IPCB_TraceImpedance traceImpedance) =>
            ($"{traceImpedance.GetState_ImpedanceProfile()?.GetHandle()} " +
            $"{traceImpedance.GetState_SubStack()?.Id()} " +
            $"{traceImpedance.GetState_Layer().ToStringShort()}").Trim();

        // TMechanicalLayerPair is a struct that handles value semantics of cases when layer1 = Min OR layer2 = Max
        // Use standard format for layer pair handle as for IPCB_DrillLayerPair.GetHandle
        public static string GetHandle(this TMechanicalLayerPair mechLayerPair)
            => $"{mechLayerPair.Layer1.ToStringShort()}-{mechLayerPair.Layer2.ToStringShort()}";

        private static bool IsUniqueId(string s)
        {
            // Requires exactly eight characters that are all letters, by char.IsLetter, which
            // accepts any Unicode letter. "ABCDEFGH" passes; "ABCD1234" and null do not.
            return s != null && s.Length == 8 && !s.Any(c => !char.IsLetter(c));
        }

        public static bool SetHandle(this IPCB_Primitive prim, string handle)
        {
            // Only GUID and unique-ID handles are written back. Descriptive handles from GetHandle
            // return false and change nothing.
            if (string.IsNullOrEmpty(handle)) return false;

            // Guid.TryParse accepts the braced form that GetGuidStr produces. True is returned
            // once the string parses, even when the primitive is not IPCB_Primitive2 and no GUID
            // is set.
            if (CanUseGuids && Guid.TryParse(handle, out Guid guid))
            {
                (prim as IPCB_Primitive2)?.SetGUID(guid);
                return true;
            }

            if (IsUniqueId(handle))
            {
                prim.SetState_UniqueID(handle);
                return true;
            }

            return false;
        }
    }
}
