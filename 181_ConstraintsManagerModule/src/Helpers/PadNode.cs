/*
 * Pairs a PCB pad with a distance and an order index so pads sort nearest first.
 */
using RT_PCB;
using System;

#nullable enable

namespace ConstraintsManager.Module.Helpers;

internal readonly struct PadNode : IComparable<PadNode>
{
    public readonly IPCB_Pad3 Pad;

    private readonly int distance;
    private readonly int orderIndex;

    public PadNode(int distance, int orderIndex, IPCB_Pad3 pad)
    {
        this.distance = distance;
        this.orderIndex = orderIndex;

        this.Pad = pad;
    }

    public int CompareTo(PadNode other)
    {
        if (distance == other.distance)
        {
            // Equal distances fall back to the index: distance 4 with indices 1 and 3 gives -2, so
            // index 1 sorts first.
            return orderIndex - other.orderIndex;
        }

        return distance - other.distance;
    }
}
