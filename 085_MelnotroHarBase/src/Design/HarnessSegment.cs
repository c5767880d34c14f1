/*
 * Represents one straight piece of a harness line between two neighbouring junctions. The
 * segment's location is read from those junctions, so it follows any later moves. Its id comes
 * from the two junction ids, which lets repeated calls to GetSegments produce matching ids for the
 * same pair.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using System.Diagnostics;

namespace Melnotro.Har.Base.Design;

[DebuggerDisplay("{DebuggerDisplay,nq}")]
public class HarnessSegment : CoreObject, ISection, ILayer2Segment {
	#region Properties
	public new HarnessLine OwnerObject { 
		get => base.OwnerObject as HarnessLine; 
		set => base.OwnerObject = value; 
	}
	public HarnessJunction Junction1 { get; }
	public HarnessJunction Junction2 { get; }

	protected override string DebuggerDisplay => $"HarnessSegment {Junction1.Location}-{Junction2.Location} ({Id})";

	#endregion

	#region CTor
	/// <summary>
	/// The id is the two junction ids joined by "&amp;", so the order of the junctions matters.
	/// </summary>
	public HarnessSegment(HarnessJunction junction1, HarnessJunction junction2, HarnessLine ownerObject) : base(new Layer2Id($"{junction1.Id}&{junction2.Id}")) {
		Junction1 = junction1;
		Junction2 = junction2;
		OwnerObject = ownerObject;
	}
	#endregion

	#region Methods
	public Point GetPoint1() {
		return Junction1.Location;
	}

	public Point GetPoint2() {
		return Junction2.Location;
	}

	public bool Contains(Point pointToCheck, int proximityDelta = 0) {
		return MathematicalOperations.IsPointBetweenTwoOthers(pointToCheck, Junction1.Location, Junction2.Location, proximityDelta);
	}
	#endregion
	#region Utility
	/// <summary>
	/// Get the "smaller" points that are boundaries of the line
	/// </summary>
	public (Point p1, Point p2) GetPoints() {
		var p1 = GetPoint1();
		var p2 = GetPoint2();
		// Orders the ends by Point.CompareTo, so the same segment gives the same pair whichever
		// junction comes first.
		return p1.CompareTo(p2) < 0 ? (p1, p2) : (p2, p1);
	}

	/// <summary>
	/// A zero-length segment counts as both vertical and horizontal.
	/// </summary>
	public bool IsVertical() => Junction1.Location.X == Junction2.Location.X;

	public bool IsHorizontal() => Junction1.Location.Y == Junction2.Location.Y;
	#endregion
	#region Internal Details
	#endregion
}
