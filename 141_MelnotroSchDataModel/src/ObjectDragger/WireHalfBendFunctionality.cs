/*
 * Moves the middle bend of staggered wires to a gridded midpoint between the hot spot end and the
 * other end. CheckIsWireHalfBendable decides which wires qualify: wires no other wire attaches to,
 * with at least four vertices, whose segments never reverse direction on either axis.
 * DynamicBendOnHalf walks the staggered wires and sends each bendable one to the single-line path
 * when both of its groups have DisableStep set. Otherwise the wire goes to the group path, which
 * turns group offsets into an extra shift before the same single-line move. That move clamps the
 * new coordinate between the two end coordinates and writes only interior vertices.
 */
using SCHInterfaces;
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineSignals;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;
using Melnotro.Sch.Interfaces.Common.Layers;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.DataModel.Types.RealTypes;
using TLocation = rt_basic.TLocation;


namespace Melnotro.Sch.DataModel.ObjectDragger;
public class WireHalfBendFunctionality
{
    public static bool CheckIsWireHalfBendable(DocumentWiresContext documentWires, IWire wire)
    {
        if (documentWires.IsAnyOtherWireAttachedTo(wire))
        {
            return false;
        }

        var vertexCount = wire.GetState_VerticesCount();
        // Fewer than four vertices means at most two segments, and such wires are refused.
        if (vertexCount < 4)
        {
            return false;
        }

        // The first pass records the first non-zero sign seen on each axis; 0 means no movement on
        // that axis has been seen yet.
        int horizDirObjectPresent = 0;
        int vertDirObjectPresent = 0;

        for (int index = 1; index < vertexCount; index++)
        {
            var vertex = wire.GetState_Vertex(index);
            var nextVertex = wire.GetState_Vertex(index + 1);
            
            int dirHoriz = Math.Sign(nextVertex.X - vertex.X);
            int dirVert = Math.Sign(nextVertex.Y - vertex.Y);

            if (horizDirObjectPresent == 0)
            {
                horizDirObjectPresent = dirHoriz;
            }

            if (vertDirObjectPresent == 0)
            {
                vertDirObjectPresent = dirVert;
            }

            // Once both axes have a sign, the remaining segments cannot change what is recorded,
            // so the scan stops.
            if (horizDirObjectPresent != 0 && vertDirObjectPresent != 0)
            {
                break;
            }
        }

        // The second pass refuses any segment whose sign opposes the recorded one. For example, X
        // going 0→10 and then 10→5 gives signs 1 and -1, whose product is -1, so the wire is
        // refused. Zero-length steps give a product of 0 and pass.
        for (int index = 1; index < vertexCount; index++)
        {
            var vertex = wire.GetState_Vertex(index);
            var nextVertex = wire.GetState_Vertex(index + 1);
            
            int dirHoriz = Math.Sign(nextVertex.X - vertex.X);
            int dirVert = Math.Sign(nextVertex.Y - vertex.Y);

            if (horizDirObjectPresent * dirHoriz < 0)
            {
                return false;
            }

            if (vertDirObjectPresent * dirVert < 0)
            {
                return false;
            }
        }

        // An axis that never moved keeps a recorded sign of 0, which can never conflict, so a wire
        // running along a single axis also passes.
        return true;
    }

    public static void DynamicBendOnHalf(List<NativeStaggeredWire> staggerElements, 
        TLocation? midPoint, 
        TLocation? groupOffset,
        int gridSize)
    {
        foreach (var staggeredWire in staggerElements)
        {
            if (!staggeredWire.IsWireHalfBendable)
            {
                continue;
            }

            // With both groups disabled, the wire's own midpoint and a zero offset are used, and
            // the midPoint argument is ignored.
            if (staggeredWire.GetGroup(StaggerOrientation.StaggerOrientedX).DisableStep &&
                staggeredWire.GetGroup(StaggerOrientation.StaggerOrientedY).DisableStep)
            {
                DynamicSingleLineBendOnHalf(staggeredWire, gridSize, staggeredWire.WireMidPoint());
            }
            else
            {
                // The group path needs a group name; wires without one are skipped.
                if (staggeredWire.GroupName == null)
                {
                    continue;
                }

                var mPoint = midPoint ?? staggeredWire.WireMidPoint();
                // A null groupOffset becomes (0,0), and that value is stored back into the
                // parameter so later wires in the loop reuse it. midPoint is not stored back, so
                // each wire without a given midpoint uses its own.
                var gOffset = groupOffset ?? (groupOffset = new TLocation { X = 0, Y = 0 }).Value;
                DynamicGroupBendOnHalf(staggeredWire, gridSize, mPoint, gOffset.X, gOffset.Y);
            }
        }
    }

    private static void DynamicGroupBendOnHalf(NativeStaggeredWire staggeredWire, int gridSize,
        TLocation midPoint, int groupOffsetX = 0, int groupOffsetY = 0)
    {
        var hotSpot = staggeredWire.HotSpot();
        var otherEndVertex = staggeredWire.VertexOnOtherEndThanHotSpot();
        // The signs point from the other end toward the hot spot, and each is -1, 0 or 1.
        int hotSpotDirX = Math.Sign(hotSpot.X - otherEndVertex.X);
        int hotSpotDirY = Math.Sign(hotSpot.Y - otherEndVertex.Y);
        
        var groupX = staggeredWire.GetGroup(StaggerOrientation.StaggerOrientedX);

        // When the hot spot lies at larger Y, the shift grows with Offset; otherwise, including a
        // sign of 0, it uses MaxOffset - Offset. For example, OriginalDirection 1, Offset 2 and
        // MaxOffset 6 give 2 when hotSpotDirY > 0 and 4 otherwise.
        int factorX = hotSpotDirY > 0 ? 
            groupX.OriginalDirection * groupX.Offset : 
            groupX.OriginalDirection * (groupX.MaxOffset - groupX.Offset);
        // The group offset is applied in the hot spot's X direction, so a sign of 0 cancels it.
        factorX += hotSpotDirX * groupOffsetX;

        var groupY = staggeredWire.GetGroup(StaggerOrientation.StaggerOrientedY);

        // Mirrors the X rule with the axes swapped: the choice depends on the hot spot's X
        // direction, and the group offset follows its Y direction.
        int factorY = hotSpotDirX > 0 ? 
            groupY.OriginalDirection * groupY.Offset : 
            groupY.OriginalDirection * (groupY.MaxOffset - groupY.Offset);
        factorY += hotSpotDirY * groupOffsetY;
        
        DynamicSingleLineBendOnHalf(staggeredWire, gridSize, midPoint, factorX, factorY);
    }

    private static void DynamicSingleLineBendOnHalf(NativeStaggeredWire staggeredWire, int gridSize,
        TLocation midPoint, int offsetX = 0, int offsetY = 0)
    {
        var wire = staggeredWire.WireToBeChanged;
        var vertexCount = wire.GetState_VerticesCount();
        // Index 0 (treated as unset), the first vertex (1) and the last vertex (the count) are
        // never written, so the wire's end vertices stay put.
        void SetVertexIfPossible(int index, TLocation loc)
        {
            if (index == 0 || index == 1 || index == vertexCount)
            {
                return;
            }
            wire.SetState_Vertex(index, loc);
        }

        var vertexToBeChanged = staggeredWire.VertexToBeChanged();
        var vertexToBeKeptConst = staggeredWire.VertexToBeKeptConst();
        var hotSpot = staggeredWire.VertexAtHotSpot();
        var otherEndVertex = staggeredWire.VertexOnOtherEndThanHotSpot();

        switch (staggeredWire.WireOrientation)
        {
            case ObjectDraggerUtils.WireOrientation.Horizontal:
            {
                // The clamp range is the span between the two end vertices. With ends at 40 and
                // 100, a gridded value of 130 becomes 100 and 20 becomes 40.
                int minMid = hotSpot.X < otherEndVertex.X ? hotSpot.X : otherEndVertex.X;
                int maxMid = hotSpot.X > otherEndVertex.X ? hotSpot.X : otherEndVertex.X;
                var value = GeometryUtils.GriddedValue(midPoint.X + offsetX, gridSize);
                if (value < minMid)
                {
                    value = minMid;
                }
                else if (value > maxMid)
                {
                    value = maxMid;
                }
                // Giving both vertices the same X puts them on one vertical line.
                vertexToBeChanged.X = value;
                vertexToBeKeptConst.X = value;
                break;
            }
            case ObjectDraggerUtils.WireOrientation.Vertical:
            {
                int minMid = hotSpot.Y < otherEndVertex.Y ? hotSpot.Y : otherEndVertex.Y;
                int maxMid = hotSpot.Y > otherEndVertex.Y ? hotSpot.Y : otherEndVertex.Y;
                var value = GeometryUtils.GriddedValue(midPoint.Y + offsetY, gridSize);
                if (value < minMid)
                {
                    value = minMid;
                }
                else if (value > maxMid)
                {
                    value = maxMid;
                }
                vertexToBeChanged.Y = value;
                vertexToBeKeptConst.Y = value;
                break;
            }
            // An unknown orientation leaves the wire unchanged.
            case ObjectDraggerUtils.WireOrientation.Unknown:
            default:
                return;
        }
        
        SetVertexIfPossible(staggeredWire.VertexToBeChangedIndex, vertexToBeChanged);
        SetVertexIfPossible(staggeredWire.VertexToBeChanged1Index, vertexToBeKeptConst);
        // When the second index is unset (0), the aligned location is written to the kept-const
        // vertex index instead.
        if ((staggeredWire.VertexToBeChanged1Index == 0))
        {
            SetVertexIfPossible(staggeredWire.VertexToBeKeptConstIndex, vertexToBeKeptConst);
        }
    }
}
