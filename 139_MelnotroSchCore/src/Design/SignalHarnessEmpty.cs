/*
 * Represents a signal harness that has no segments, only junctions. It starts with one junction at
 * its location, and each connected pin gets a junction of its own. Every path-editing call throws.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Design
{
    public sealed class SignalHarnessEmpty: SignalHarness, IConnectionEmpty
    {
        public SignalHarnessEmpty(Layer2Id id, Point location) : base(id)
        {
            CreateJunction(location);
        }

        public SignalHarnessEmpty(SignalHarnessEmpty signalHarnessEmpty) : base(signalHarnessEmpty)
        {
        }

        public override void CollectAllSegments(List<Segment> outputBuffer) { }

        public override IEnumerable<Segment> GetSegments(bool onlyNonEmpty = false)
        {
            return Array.Empty<Segment>();
        }

        public override void InsertPath(int idx, IEnumerable<Point> points)
        {
            throw new InvalidOperationException("SignalHarnessEmpty can't have any segments.");
        }

        public override void SetPath(IEnumerable<Point> points)
        {
            throw new InvalidOperationException("SignalHarnessEmpty can't have any segments.");
        }

        public override Junction SplitSegment(int segmentIdx, Point location)
        {
            throw new InvalidOperationException("SignalHarnessEmpty can't have any segments.");
        }

        /// <summary>
        /// Ignores proximityDelta and always succeeds: it adds a new junction at the point and
        /// connects the pin to it.
        /// </summary>
        public override bool ConnectPin(Point point, Layer2Id pinId, int proximityDelta = 0)
        {
            CreateJunction(point).ConnectPin(pinId);
            return true;
        }

        public override bool DisconnectPin(Layer2Id pinId)
        {
            // Removes only the first junction that holds the pin and returns at once, so
            // enumeration of GetJunctions does not continue after the removal.
            foreach (var junction in GetJunctions())
                if (junction.PinId == pinId) { RemoveJunction(junction.Id); return true; }
            return false;
        }

        public override bool IsEmpty() { return true; }

        public override void Accept(IObjectVisitor visitor)
        {
            if (visitor is ISchObjectVisitor schVisitor)
                schVisitor.Visit(this);
        }

        /// <summary>
        /// Reads the first entry that GetJunctions returns.
        /// </summary>
        public Point GetLocation()
        {
            return GetJunctions()[0].Location;
        }
    }
}
