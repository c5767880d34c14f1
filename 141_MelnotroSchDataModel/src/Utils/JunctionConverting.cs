/*
 * Turns the end of a schematic wire into a mitred corner at a junction. MiterWireEnd reads the
 * direction of the final segment, from lastVertex to extremity, and hands off to a vertical,
 * horizontal or 45-degree variant. Each variant offsets points by one miter size from the server's
 * junction-convert settings. It can also require the moved point to lie on one of the supplied
 * segments. It then edits vertices inside a broadcast-modify scope. The static helpers test
 * whether a point lies on a segment, using the internal tolerance for the unit system.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Edp.Interfaces;
using SCHInterfaces;
using Basic;//Operator overloads for TLocation
using static rt_basic.rt_basicManipulations;
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Sch.DataModel.Utils
{
    class JunctionConverting
    {
        private readonly IAssistantContext context;

        public JunctionConverting(IAssistantContext context)
        {
            // A null context is rejected here, so later calls can use context.RobotManager without
            // checking it.
            this.context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public int GetCrossJunctionTolerance()
        {
            // Falls back to 500000 internal units when no schematic server is available; it is
            // read anew on each call.
            return context.SchServer?.GetState_JunctionConvertSettings().GetMiterSize() ?? 500000;
        }

        public bool MiterWireEnd(IWire wire, int extremity, int lastVertex, IList<Segment> locationSegments, TUnitSystem unitSystem, out int newExtremity)
        {
	        // Equal X means vertical, equal Y horizontal, and equal absolute X and Y deltas a
	        // 45-degree diagonal. Any other slope leaves the wire untouched and returns false with
	        // newExtremity 0.
	        if (wire.GetState_Vertex(lastVertex).X == wire.GetState_Vertex(extremity).X)
		        return MiterWireEnd_Vertical(wire, extremity, lastVertex, locationSegments, unitSystem, out newExtremity);
	        else if (wire.GetState_Vertex(lastVertex).Y == wire.GetState_Vertex(extremity).Y)
		        return MiterWireEnd_Horizontal(wire, extremity, lastVertex, locationSegments, unitSystem, out newExtremity);
	        else if (Math.Abs(wire.GetState_Vertex(lastVertex).X - wire.GetState_Vertex(extremity).X) == Math.Abs(wire.GetState_Vertex(lastVertex).Y - wire.GetState_Vertex(extremity).Y))
		        return MiterWireEnd_Diagonal(wire, extremity, lastVertex, locationSegments, unitSystem, out newExtremity);

            newExtremity = 0;
	        return false;
        }

        private bool MiterWireEnd_Vertical(IWire wire, int extremity, int lastVertex, IList<Segment> locationSegments, TUnitSystem unitSystem, out int newExtremity)
        {
            // sign is +1 when the end lies above lastVertex and -1 when below. Example: extremity
            // (0,0), lastVertex (0,-1000000) and size 500000 give sign 1. That puts the corner at
            // (0,-500000) on the original line and the new end at (-500000,0), shifted sideways.
            int sign = (int)Math.Round((wire.GetState_Vertex(extremity).Y - wire.GetState_Vertex(lastVertex).Y) / (double)Math.Abs(wire.GetState_Vertex(extremity).Y - wire.GetState_Vertex(lastVertex).Y));
            TLocation oldExtremityLocation = wire.GetState_Vertex(extremity);
            TLocation location = wire.GetState_Vertex(extremity);
            oldExtremityLocation.Y -= GetCrossJunctionTolerance() * sign;
            location.X -= GetCrossJunctionTolerance() * sign;

            // With segments supplied, the shifted end must land on one of them (orthogonal test),
            // otherwise nothing changes; a null list skips the check.
            if (locationSegments != null && !LocationOnOneOfSegments(location, locationSegments, false, unitSystem))
            {
                newExtremity = 0;
                return false;
            }

            int oldExtremityIndex;
            // When lastVertex has the higher index, the new end keeps index extremity and the
            // corner follows it. Otherwise the corner takes extremity and the new end sits after
            // it.
            if (Math.Sign(lastVertex - extremity) == 1) // down wire end
            {
	            newExtremity = extremity;
	            oldExtremityIndex = extremity + 1;
            }
            else
            {
	            newExtremity = extremity + 1;
	            oldExtremityIndex = extremity;
            }

            using (context.RobotManager.CreateBroadcastModifyScope(wire))
            {
	            // A vertex is inserted only when GeometryUtils finds none at the corner point.
	            if (GeometryUtils.GetVertexIndex(wire, oldExtremityLocation) == null)
	                wire.InsertVertex(extremity);
	            wire.SetState_Vertex(newExtremity, location);
	            wire.SetState_Vertex(oldExtremityIndex, oldExtremityLocation);
            }

			return true;
        }

        private bool MiterWireEnd_Horizontal(IWire wire, int extremity, int lastVertex, IList<Segment> locationSegments, TUnitSystem unitSystem, out int newExtremity)
        {
            // This is the vertical case with axes swapped. Extremity (1000000,0) and lastVertex
            // (0,0) give sign 1, a corner at (500000,0) and a new end at (1000000,-500000).
            int sign = (int)Math.Round((wire.GetState_Vertex(extremity).X - wire.GetState_Vertex(lastVertex).X) / (double)Math.Abs(wire.GetState_Vertex(extremity).X - wire.GetState_Vertex(lastVertex).X));
            TLocation oldExtremityLocation = wire.GetState_Vertex(extremity);
            TLocation location = wire.GetState_Vertex(extremity);
            oldExtremityLocation.X -= GetCrossJunctionTolerance() * sign;
            location.Y -= GetCrossJunctionTolerance() * sign;

            if (locationSegments != null && !LocationOnOneOfSegments(location, locationSegments, false, unitSystem))
            {
                newExtremity = 0;
                return false;
            }

            int oldExtremityIndex;
            if (Math.Sign(lastVertex - extremity) == 1) // left wire end
            {
                newExtremity = extremity;
                oldExtremityIndex = extremity + 1;
            }
            else
            {
                newExtremity = extremity + 1;
                oldExtremityIndex = extremity;
            }

            using (context.RobotManager.CreateBroadcastModifyScope(wire))
            {
	            if (GeometryUtils.GetVertexIndex(wire, oldExtremityLocation) == null)
	                wire.InsertVertex(extremity);

	            wire.SetState_Vertex(newExtremity, location);
	            wire.SetState_Vertex(oldExtremityIndex, oldExtremityLocation);
            }

            return true;
        }

        private bool MiterWireEnd_Diagonal(IWire wire, int extremity, int lastVertex, IList<Segment> locationSegments, TUnitSystem unitSystem, out int newExtremity)
        {
            // Example: extremity (1000000,1000000), lastVertex (0,0) and size 500000 give both
            // signs 1. extremityLocation becomes (500000,500000), back along the diagonal, and
            // oldExtremityLocation becomes (1500000,500000), the new end.
            int sign_x = (int)Math.Round((wire.GetState_Vertex(extremity).X - wire.GetState_Vertex(lastVertex).X) / (double)Math.Abs(wire.GetState_Vertex(extremity).X - wire.GetState_Vertex(lastVertex).X));
            int sign_y = (int)Math.Round((wire.GetState_Vertex(extremity).Y - wire.GetState_Vertex(lastVertex).Y) / (double)Math.Abs(wire.GetState_Vertex(extremity).Y - wire.GetState_Vertex(lastVertex).Y));
            TLocation extremityLocation = wire.GetState_Vertex(extremity);
            TLocation oldExtremityLocation = wire.GetState_Vertex(extremity);
            extremityLocation.X -= GetCrossJunctionTolerance() * sign_x;
            extremityLocation.Y -= GetCrossJunctionTolerance() * sign_y;
            oldExtremityLocation.X += GetCrossJunctionTolerance() * sign_x;
            oldExtremityLocation.Y -= GetCrossJunctionTolerance() * sign_y;

            // Here the point tested is oldExtremityLocation, the new end, and the diagonal line
            // test is used.
            if (locationSegments != null && !LocationOnOneOfSegments(oldExtremityLocation, locationSegments, true, unitSystem))
            {
                newExtremity = 0;
                return false;
            }

            using (context.RobotManager.CreateBroadcastModifyScope(wire))
            {
	            // A vertex is always inserted. Extremity 1 is treated as the first vertex and any
	            // other value as the last, addressed through the updated vertex count.
	            wire.InsertVertex(extremity);
	            int oldExtremityIndex;
	            if (extremity == 1)
	            {
		            newExtremity = 1;
		            oldExtremityIndex = 2;
	            }
	            else
	            {
		            newExtremity = wire.GetState_VerticesCount();
		            oldExtremityIndex = wire.GetState_VerticesCount() - 1;
	            }

	            wire.SetState_Vertex(newExtremity, oldExtremityLocation);
	            wire.SetState_Vertex(oldExtremityIndex, extremityLocation);
            }

            return true;
        }

        private static bool LocationsEqual(TLocation l1, TLocation l2, TUnitSystem unitSystem)
        {
            // The tolerance comes from a table indexed by unit system, and both axes must fall
            // within it.
            int tolerance = Rt_Schematic.Consts.cSchInternalTolerance[ unitSystem ];
            return Math.Abs(l1.X - l2.X) <= tolerance && Math.Abs(l1.Y - l2.Y) <= tolerance;
        }

        private static bool LocationOnLineEx(TLocation end1, TLocation end2, TLocation l, bool diagonalCheck, TUnitSystem unitSystem) // diagonalCheck == true - diagonal, false - orthogonal
        {
            int tolerance = Rt_Schematic.Consts.cSchInternalTolerance[ unitSystem ];

            // coincidence with the segment ends
            if (LocationsEqual(l, end1, unitSystem) || LocationsEqual(l, end2, unitSystem))
                return true;

            // Diagonal test: X must lie within the segment's X span widened by the tolerance. The
            // slopes from l to each end must also agree within that tolerance.
            if (diagonalCheck)
                return l.X > Math.Min(end1.X, end2.X) - tolerance && l.X < Math.Max(end1.X, end2.X) + tolerance && 
                       Math.Abs((double)(l.Y - end1.Y) / (double)(l.X - end1.X) - (double)(l.Y - end2.Y) / (double)(l.X - end2.X)) <= tolerance;

            // l is on a horizontal segment when both ends share its Y within tolerance and its X
            // lies inside the widened span. The same rule with axes swapped covers vertical
            // segments.
            return Math.Abs(end1.Y - l.Y) <= tolerance && Math.Abs(end2.Y - l.Y) <= tolerance && l.X > Math.Min(end1.X, end2.X) - tolerance && l.X < Math.Max(end1.X, end2.X) + tolerance ||
                   Math.Abs(end1.X - l.X) <= tolerance && Math.Abs(end2.X - l.X) <= tolerance && l.Y > Math.Min(end1.Y, end2.Y) - tolerance && l.Y < Math.Max(end1.Y, end2.Y) + tolerance;
        }

        private static bool LocationOnOneOfSegments(TLocation location, IList<Segment> locationSegments, bool diagonalCheck, TUnitSystem unitSystem)
        {
            // Returns true on the first matching segment; an empty list gives false.
            foreach (Segment locationSegment in locationSegments)
                if (LocationOnLineEx(locationSegment.StartLocation, locationSegment.EndLocation, location, diagonalCheck, unitSystem))
                    return true;
            return false;
        }
    }
}
