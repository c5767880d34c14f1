/*
 * A net with junctions but no wire segments. Segment queries return nothing, and every path edit
 * throws InvalidOperationException. A pin is connected by adding a junction at the given point and
 * disconnected by deleting the junction that carries it. IsEmpty is true, and GetLocation reads
 * the first junction.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;

public sealed class NetEmpty : Net, IConnectionEmpty
{
    public NetEmpty(Layer2Id id, Point location) : base(id)
    {
        // Creates the first junction, which GetLocation later reads at index 0.
        CreateJunction(location, -1);
    }


    public NetEmpty(NetEmpty netEmpty) : base(netEmpty)
    {
    }

    public override void CollectAllSegments(List<Segment> outputBuffer)
    {
    }


    public override IEnumerable<Segment> GetSegments(bool onlyNonEmpty = false)
    {
        return Array.Empty<Segment>();
    }


    public override void InsertPath(int idx, IEnumerable<Point> points)
    {
        throw new InvalidOperationException("NetEmpty can't have any segments.");
    }


    public override void SetPath(IEnumerable<Point> points)
    {
        throw new InvalidOperationException("NetEmpty can't have any segments.");
    }

    public override Junction SplitSegment(int segmentIdx, Point location)
    {
        throw new InvalidOperationException("NetEmpty can't have any segments.");
    }


    public override bool ConnectPin(Point point, Layer2Id pinId, int proximityDelta = 0)
    {
        // Always returns true and ignores proximityDelta; each call adds a new junction, so
        // connecting the same pin twice leaves two junctions.
        CreateJunction(point, -1).ConnectPin(pinId);

        return true;
    }


    public override bool DisconnectPin(Layer2Id pinId)
    {
        // Removes only the first junction that carries the pin and returns true, or returns false
        // when no junction has it.
        foreach (Junction junction in GetJunctions())
        {
            if (junction.PinId == pinId)
            {
                RemoveJunction(junction.Id);
                return true;
            }
        }

        return false;
    }


    public override bool IsEmpty()
    {
        return true;
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }


    public Point GetLocation()
    {
        // Fails if no junction remains, for example after DisconnectPin has removed the last one.
        return GetJunctions()[0].Location;
    }
}
