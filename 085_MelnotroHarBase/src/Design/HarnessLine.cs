/*
 * Models a harness line as an ordered list of junctions built from points. Subclasses supply the
 * first and last junctions, and every inner junction is a plain one. Segments are made on demand
 * from each pair of neighbouring junctions, and parameters are collected from the data object.
 * Pins attach to junctions that have no pin yet. Optimize merges neighbouring junctions that share
 * a location. The path getters return the live JunctionsList, so callers see any later edits
 * unless SetPath swaps the list.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Base.Utils;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Har.Base.Design;

[DebuggerDisplay("{DebuggerDisplay,nq}")]
public abstract class HarnessLine : PlaceableObject, ILayer2Connection, IDesignatorOwner {
	#region Properties
	public Rt_Schematic.TSize LineWidth { get; }
	public IReadOnlyList<HarnessJunction> Junctions => JunctionsList;
	/// <summary>
	/// SetPath replaces this list instance, so a reference taken earlier through Junctions or a
	/// path getter keeps pointing at the old list.
	/// </summary>
	public List<HarnessJunction> JunctionsList { get; private set; }
	public IReadOnlyList<HarnessParameter> Parameters { get; protected set; }
	public abstract string Name { get; set; }
    public virtual string Designator => Name;
    public virtual Point DesignatorLocation { get; }
	#endregion


	#region CTor
	protected HarnessLine(Layer2Id id, ISchDataWire dataObject, IReadOnlyList<Point> junctionsPoints) : base(id, dataObject) {
		LineWidth = dataObject.GetLineWidth();
		JunctionsList = new List<HarnessJunction>();
		// Passing the index and the total lets CreateHarnessJunction pick end junctions. With a
		// single point, index 0 is both first and last, and CreateEndJunction1 is used.
		for (var i = 0; i < junctionsPoints.Count; i++) {
			JunctionsList.Add(CreateHarnessJunction(i, junctionsPoints.Count, junctionsPoints[i]));
		}
		Parameters = Layer1Utils.CollectParameters(dataObject, (id1, dataParameter) => new HarnessParameter(id1, dataParameter, this)).ToList();
	}

	protected HarnessLine(HarnessLine harnessLine) : base(harnessLine) {
		LineWidth = harnessLine.LineWidth;
		// The clone's junctions and parameters are rebuilt with this copy as their owner.
		JunctionsList = harnessLine.Junctions.Select(junction => junction.Clone(this)).ToList();
		Parameters = harnessLine.Parameters.Select(parameter => new HarnessParameter(parameter, this)).ToList();
	}
	#endregion

	#region Methods
	/// <summary>
	/// The real Location is derived from the first junction, so the data object's location is not
	/// used.
	/// </summary>
	protected override Point GetLocationToUse(ISchDataGraphicalObject dataObject) {
		return Point.Empty;
	}
	/// <summary>
	/// Pairs neighbouring junctions lazily. For junctions at A, A, B it yields A-A and A-B, or only
	/// A-B when onlyNonEmpty is set. Fewer than two junctions yield nothing.
	/// </summary>
	public virtual IEnumerable<HarnessSegment> GetSegments(bool onlyNonEmpty = false) {
		HarnessJunction j1 = null;
		foreach (var harnessJunction in this.Junctions) {
			if (j1 != null) {
				if (!onlyNonEmpty || j1.Location != harnessJunction.Location) {
					yield return new HarnessSegment(j1, harnessJunction, this);
				}
			}
			j1 = harnessJunction;
		}
	}

	public override Point Location => Junctions.Count > 0 ? Junctions[0].Location : Point.Empty;

	public void Clear() {
		JunctionsList.Clear();
	}

	/// <summary>
	/// Returns the live list, not a copy.
	/// </summary>
	public IReadOnlyList<ILayer2Junction> GetLayer2Path() {
		return JunctionsList;
	}

	public IReadOnlyList<ILayer2Junction> GetLayer2Junctions() {
		return JunctionsList;
	}

	public ILayer2Junction? GetLayer2Junction(Layer2Id id) {
		return JunctionsList.FirstOrDefault(j => j.Id == id);
	}

	public IEnumerable<ILayer2Segment> GetLayer2Segments() {
		return GetSegments();
	}

	/// <summary>
	/// A harness line holds no net labels or directives.
	/// </summary>
	public IReadOnlyList<Layer2Id> GetNetLabelsIds() {
		return new List<Layer2Id>();
	}

	public IReadOnlyList<Layer2Id> GetDirectiveObjectsIds() {
		return new List<Layer2Id>();
	}

	/// <summary>
	/// The path walked from the end at location; a location at neither end gives an empty path.
	/// </summary>
	public IReadOnlyList<ILayer2Junction> GetPath(Point location) {
		// For junctions [A,B,C] and location C the result is [C,B,A]. When both ends lie at
		// location, the forward order wins.
		if (JunctionsList.Count > 0 && JunctionsList[0].Location == location) {
			return JunctionsList;
		}
		if (JunctionsList.Count > 0 && JunctionsList[JunctionsList.Count - 1].Location == location) {
			return Enumerable.Reverse(JunctionsList).ToList();
		}
		return new List<ILayer2Junction>();
	}

	/// <summary>
	/// Inserted points become plain junctions without pins.
	/// </summary>
	public void InsertPath(int idx, IEnumerable<Point> points) {
		// These points never go through CreateHarnessJunction, so they are plain junctions even at
		// index 0 or at the end.
		JunctionsList.InsertRange(idx, points.Select(p => new HarnessJunction(p, this)));
	}

	public void RemoveJunction(Layer2Id junctionId) {
		// An unknown id leaves the list unchanged.
		var idx = JunctionsList.FindIndex(j => j.Id == junctionId);
		if (idx != -1) {
			RemoveJunction(idx);
		}
	}
	public void SetPath(IEnumerable<Point> points) {
		// The count is taken first because the index selector needs the total to spot the last
		// point. The points are enumerated twice.
		var count = points.Count();
		JunctionsList = points.Select((p, i) => CreateHarnessJunction(i, count, p)).ToList();
	}

	public abstract bool DisconnectPin(Layer2Id pinId);

	public bool ConnectPin(Point point, Layer2Id pinId, int proximityDelta = 0) {
		// Only junctions without a pin are searched, and the first match in list order within
		// proximityDelta is used. The result is true even when no junction matched.
		var firstJ = FindJunction(point, true, proximityDelta);
		firstJ?.ConnectPin(pinId, false);
		return true;
	}

	public IEnumerable<Layer2Id> GetConnectedPinsIds() {
		foreach (var j in JunctionsList) {
			if (j.PinId != Layer2Id.Empty) {
				yield return j.PinId;
			}
		}
	}
	#endregion

	#region Utility
	public bool Optimize() {
		var isChanged = false;
		// The loop walks backwards so removals shift only positions already visited. For [A
		// without pin, A with pin], junction 0 is removed. When both junctions have pins, both are
		// kept.
		for (var i = JunctionsList.Count - 1; i > 0; i--) {
			if (JunctionsList[i].Location == JunctionsList[i - 1].Location) {
				if (!JunctionsList[i].HasPin()) {
					RemoveJunction(i);
					isChanged = true;
					continue;
				}
				if (!JunctionsList[i - 1].HasPin()) {
					RemoveJunction(i - 1);
					isChanged = true;
				}
			}
		}

		return isChanged;
	}
	private void RemoveJunction(int idx) {
		JunctionsList.RemoveAt(idx);
	}

	#endregion
	#region Internal Details
	private HarnessJunction CreateHarnessJunction(int i, int count, Point point) {
		if (i == 0) {
			return CreateEndJunction1(point);
		}
		else if (i == count - 1) {
			return CreateEndJunction2(point);
		}

		return new HarnessJunction(point, this);
	}
	protected abstract HarnessJunction CreateEndJunction1(Point location);
	protected abstract HarnessJunction CreateEndJunction2(Point location);
	/// <summary>
	/// When notConnectedOnly is set, junctions that already have a pin are skipped. Returns -1 when
	/// nothing lies within proximityDelta.
	/// </summary>
	private int FindJunctionIdx(Point point, bool notConnectedOnly, int proximityDelta = 0) {
		for (int i = 0; i < JunctionsList.Count; i++) {
			if (!notConnectedOnly || !JunctionsList[i].HasPin()) {
				if (point.AreConnected(JunctionsList[i].Location, proximityDelta)) {
					return i;
				}
			}
		}

		return -1;
	}
	private HarnessJunction FindJunction(Point point, bool notConnectedOnly, int proximityDelta = 0) {
		var i = FindJunctionIdx(point, notConnectedOnly, proximityDelta);
		if (i != -1) {
			return JunctionsList[i];
		}

		return null;
	}
	#endregion
}
