using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;

/// <summary>
/// This class represents a special kind of <see cref="Bus"/>. It gets created when we place <see cref="Port"/>, <see cref="PowerObject"/>
/// on <see cref="BusEntry"/> or <see cref="BusEntryEndpoint"/>. It can't have any <see cref="Segment"/>s.
/// </summary>
public sealed class BusEmpty : Bus, IConnectionEmpty
{
    /// <summary>
    /// The only vertex is created here. GetLocation relies on the first junction existing, so it
    /// will throw once DisconnectPin has removed every junction.
    /// </summary>
    public BusEmpty(Layer2Id id, Point location)
        : base(id)
    {
        CreateJunction(location, -1);
    }

    public BusEmpty(BusEmpty busEmpty)
        : base(busEmpty)
    { }

    /// <summary>
    /// BusEmpty doesn't have any segments.
    /// </summary>
    public override void CollectAllSegments(List<Segment> outputBuffer)
    { }

    /// <summary>
    /// BusEmpty doesn't have any segments.
    /// </summary>
    public override IEnumerable<Segment> GetSegments(bool onlyNonEmpty = false) => Array.Empty<Segment>();

    /// <summary>
    /// BusEmpty doesn't have any segments.
    /// </summary>
    public override void InsertPath(int idx, IEnumerable<Point> points)
    {
        throw new InvalidOperationException("BusEmpty can't have any segments.");
    }

    /// <summary>
    /// BusEmpty doesn't have any segments.
    /// </summary>
    public override void SetPath(IEnumerable<Point> points)
    {
        throw new InvalidOperationException("BusEmpty can't have any segments.");
    }

    /// <summary>
    /// BusEmpty doesn't have any segments.
    /// </summary>
    public override Junction SplitSegment(int segmentIdx, Point location)
    {
        throw new InvalidOperationException("BusEmpty can't have any segments.");
    }

    /// <summary>
    /// BusEmpty can have only one pin
    /// </summary>
    public override bool ConnectPin(Point point, Layer2Id pinId, int proximityDelta = 0)
    {
        CreateJunction(point, -1).ConnectPin(pinId);
        return true;
    }

    /// <summary>
    /// Removes only the first junction whose pin matches. Returns false if no junction holds that
    /// pin.
    /// </summary>
    public override bool DisconnectPin(Layer2Id pinId)
    {
        var junctions = GetJunctions();
        foreach (var junction in junctions)
        {
            if (junction.PinId != pinId)
                continue;
            RemoveJunction(junction.Id);
            return true;
        }

        return false;
    }

    public override bool IsEmpty() => true;

    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is ISchObjectVisitor schVisitor)
            schVisitor.Visit(this);
    }

    /// <summary>
    /// Returns location of a junction inside BusEmpty. Basically it's its sole vertex.
    /// </summary>
    /// <returns>Location</returns>
    public Point GetLocation() => GetJunctions()[0].Location;
}
