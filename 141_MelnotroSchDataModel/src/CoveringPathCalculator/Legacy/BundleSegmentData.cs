/*
 * Three legacy path items turn harness objects into straight lines for distance checks: one bundle
 * segment, the span between two pins of a harness component, and a zero-length line at a layout
 * connection point. Each constructor computes Line once from the owner's current state, so later
 * edits to the owner are not reflected. Of these three items, only the bundle segment may sit at
 * the start or end of a path.
 */
using System;
using rt_basic;
using SCHInterfaces;
using static Melnotro.Sch.DataModel.EngineObjects.Utils.GeometryUtils;

namespace Melnotro.Sch.DataModel.CoveringPathCalculator.Legacy
{
    [Obsolete]
    public class BundleSegmentData : PathItemBase
    {
        [Obsolete]
        public override bool CanBeAtBeginningOrEnd => true;

        public int SegmentIndex { get; }

        public BundleSegmentData(ISchHarnessBundle owner, int segmentIndex, TLocation connectionPoint, bool atEnd) : base(owner)
        {
            SegmentIndex = segmentIndex;
            Line = GetSegmentFromObject(connectionPoint, atEnd);
        }

        /// <summary>
        /// Orients the segment between vertices SegmentIndex and SegmentIndex+1. With atEnd, a
        /// matching connection point becomes the line's start; without it, the matching point
        /// becomes the line's end. For example, with vertices A then B and connectionPoint B, atEnd
        /// swaps the line to B to A, while not atEnd keeps A to B, ending at B.
        /// </summary>
        private Line GetSegmentFromObject(TLocation connectionPoint, bool atEnd)
        {
            var owner = Owner as ISchHarnessBundle;
            var firstPoint = owner.GetState_Vertex(SegmentIndex);
            var lastPoint = owner.GetState_Vertex(SegmentIndex + 1);
            if (atEnd ? connectionPoint.Equals(lastPoint) : connectionPoint.Equals(firstPoint))
                (firstPoint, lastPoint) = (lastPoint, firstPoint);

            return new Line(firstPoint.X, firstPoint.Y, lastPoint.X, lastPoint.Y);
        }
    }

    [Obsolete]
    public class ComponentSegmentData : PathItemBase
    {
        public string FirstPin { get; set; }
        public string LastPin { get; set; }

        public ComponentSegmentData(ISchHarnessComponent owner, string firstPin, string lastPin) : base(owner)
        {
            FirstPin = firstPin;
            LastPin = lastPin;
            Line = GetSegmentFromObject();
        }


        private Line GetSegmentFromObject()
        {
            var owner = Owner as ISchHarnessComponent;
            var firstPin = owner?.GetState_PinByDesignator_ForCurrentMode(FirstPin);
            var lastPin = owner?.GetState_PinByDesignator_ForCurrentMode(LastPin);
            // A missing owner also lands here, because the null-conditional calls above then yield
            // null for both pins.
            if (firstPin == null)
                throw new ArgumentNullException(nameof(FirstPin));
            if (lastPin == null)
                throw new ArgumentNullException(nameof(LastPin));

            var start = firstPin.GetState_Location();
            var end = lastPin.GetState_Location();
            return new Line(start.X, start.Y, end.X, end.Y);
        }
    }

    [Obsolete]
    public class ConnectionPointSegmentData : PathItemBase
    {
        public ConnectionPointSegmentData(ISchHarnessLayoutConnectionPoint owner) : base(owner)
        {
            var location = owner.GetState_Location();
            // Start and end are the same point, so distances to this item are distances to the
            // connection point itself.
            Line = new Line(location.X, location.Y, location.X, location.Y);
        }
    }
}
