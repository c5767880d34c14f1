/*
 * Finds crossover points, where a segment of an upper wire crosses a perpendicular segment of a
 * lower wire, and stores them in the upper wire's crossovers array, skipping points that match a
 * junction location. For one wire, a Gather method first fills the instance lists wiresBelow and
 * wiresAbove from document iteration order, and CalculateCrossOvers then reads them, so the gather
 * call must come first. Batch methods reset every array, sort wires, buses and harnesses into
 * separate LineLists and intersect segments within each list against a document-wide junction
 * list. DocumentWiresContext separately records wires and their location sets to test whether
 * wires share a location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Extensions;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDragger {
	internal class CrossOverCalculator {
		/// <summary>
		/// Any value above zero makes CalculateAllWireCrossOvers(ISchDocument) and
		/// CalculateWireCrossOvers return at once; the server-document and LineList overloads do
		/// not check it.
		/// </summary>
		public static int WireCrossOversCalculate { get; set; }

		/// <summary>
		/// Filled by the Gather methods and read by CalculateCrossOvers and
		/// RemoveAppropriateCrossOversInWireAboves, so they hold the last gather's result until
		/// cleared.
		/// </summary>
		private readonly List<IWire> wiresBelow = new List<IWire>();
		private readonly List<IWire> wiresAbove = new List<IWire>();

		/// <summary> Setup the cross overs in the wire above passed in </summary>
		private static void SetupCrossOversArray(IWire wireAbove, IWire wireBelow, IList<rt_basic.TLocation> junctions) {
			LineSegment wireAboveSegment = new LineSegment();
			LineSegment wireBelowSegment = new LineSegment();

			// Vertices are 1-based and segment i runs from vertex i to i+1, so 4 vertices give
			// segments 1 to 3; every segment of the upper wire is tested against every segment of
			// the lower one.
			for (int index1 = wireAbove.GetState_VerticesCount() - 1, i = 1; i <= index1; i++) {
				wireAboveSegment.Location1 = wireAbove.GetState_Vertex(i);
				wireAboveSegment.Location2 = wireAbove.GetState_Vertex(i + 1);
				for (int index2 = wireBelow.GetState_VerticesCount() - 1, j = 1; j <= index2; j++) {
					wireBelowSegment.Location1 = wireBelow.GetState_Vertex(j);
					wireBelowSegment.Location2 = wireBelow.GetState_Vertex(j + 1);
					if (wireAboveSegment.IsIntersect(wireBelowSegment)) {
						AddCrossOverWireSegments(wireAbove, i, wireAboveSegment, wireBelowSegment, junctions);
					}
				}
			}
			// Ordering runs once, after all pairs for this wire pair have been added.
			wireAbove.OrderCrossOverArray();
		}

		private static void AddCrossOver(IWire wire, int index, int x, int y, IList<rt_basic.TLocation> junctions) {
			rt_basic.TLocation location = new rt_basic.TLocation() { X = x, Y = y };
			// A crossing point equal to a junction location is not recorded.
			if (junctions.IndexOf(location) != -1) return;
			ICrossOversArray crossOvers = wire.GetState_CrossOversArray();
			// The count is raised first and the point is stored at the new count, so positions are
			// 1-based: the first crossover on a segment goes to position 1.
			int crossOverCount = crossOvers.GetState_SegmentCrossOverCount(index) + 1;
			crossOvers.SetState_SegmentCrossOverCount(index, crossOverCount);
			crossOvers.SetState_SegmentCrossOverAt(index, crossOverCount, location);
		}

		private static void AddCrossOverWireSegments(IWire wire, int index, LineSegment segmentAbove, LineSegment segmentBelow, IList<rt_basic.TLocation> junctions) {
			// Only perpendicular pairs count, and the crossing must lie more than 300000 units
			// from both ends of the upper segment: an upper vertical segment from Y=0 to Y=1000000
			// crossed at Y=200000 gives |200000-0| = 200000, so no crossover is added.
			if (segmentAbove.IsVertical() && segmentBelow.IsHorizontal() && Math.Abs(segmentBelow.Y1 - segmentAbove.Y1) > 300000 && Math.Abs(segmentBelow.Y1 - segmentAbove.Y2) > 300000) {
				AddCrossOver(wire, index, segmentAbove.X1, segmentBelow.Y1, junctions);
			} else if (segmentAbove.IsHorizontal() && segmentBelow.IsVertical() && Math.Abs(segmentBelow.X1 - segmentAbove.X1) > 300000 && Math.Abs(segmentBelow.X1 - segmentAbove.X2) > 300000) {
				AddCrossOver(wire, index, segmentBelow.X1, segmentAbove.Y1, junctions);
			}
		}

		/// <summary> Create a list of junctions in the document </summary>
		private static void FillJunctionList(List<rt_basic.TLocation> junctions, ISchDocument document) {
			// An all-zero rectangle is passed so that, when IsCoordRectEmpty treats it as empty,
			// no area filter is added and the whole document is searched.
			Basic.TCoordRect emptyRect = new Basic.TCoordRect() { x1 = 0, y1 = 0, x2 = 0, y2 = 0 };
			FillJunctionList(junctions, document, emptyRect);
		}

		private static void FillJunctionList(List<rt_basic.TLocation> junctions, IWire wire) {
			// Limits the junction search to the wire's visible bounding rectangle.
			FillJunctionList(junctions, wire?.GetOwnerDocumentExt(), new BrAllVisibleChildren(wire).Calculate());
		}

		private static void FillJunctionList(List<rt_basic.TLocation> junctions, ISchDocument document, Basic.TCoordRect rect) {
			// Cleared first so a reused list holds only this call's junctions; a null document
			// leaves it empty.
			junctions.Clear();
			if (document == null) {
				return;
			}
			SchIterator iterator = new SchIterator(document, TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eJunction);
			if (!GeometryUtils.IsCoordRectEmpty(rect)) {
				iterator.AddFilter_Area(rect.x1, rect.y1, rect.x2, rect.y2);
			}
			foreach (IGraphicalObject junction in iterator.GetObjects<IGraphicalObject>()) {
				junctions.Add(junction.GetState_Location());
			}
			// Sorted by X, then Y, using LocationCompare.
			junctions.Sort(LocationCompare);
		}

		private static int LocationCompare(rt_basic.TLocation left, rt_basic.TLocation right) {
			// Example: (5,2) against (5,7) gives an X difference of 0, so the Y difference -5
			// decides and (5,2) sorts first.
			int difference = left.X - right.X;
			if (difference == 0) {
				difference = left.Y - right.Y;
			}
			return difference;
		}

		public void ClearWiresAboveAndBelow() {
			wiresBelow.Clear();
			wiresAbove.Clear();
		}

		/// <summary> Compile a list of all wires that intersect the rectangle of the specified wire. </summary>
		public void GatherWiresAboveAndBelow(IWire wire) {
			// Clearing first keeps a reused instance from mixing results of different wires.
			ClearWiresAboveAndBelow();
			ISchDocument schDocument = wire?.GetOwnerDocumentExt();
			if (schDocument == null) {
				return;
			}
			Basic.TCoordRect state_OwnBoundingRectangle = wire.GetState_OwnBoundingRectangle();
			// Wires met before this wire in iteration order lie below it and those after lie
			// above; isBelow flips when the wire itself is reached.
			bool isBelow = true;
			// Iterating only the wire's own object id means wires are compared with wires, buses
			// with buses and so on.
			SchIterator schIterator = new SchIterator(schDocument, TLookupDepth.eLookupFirstLevel, wire.GetState_ObjectId());
			foreach (IWire item in schIterator.GetObjects<IWire>()) {
				if (item == wire) {
					isBelow = false;
				} else if (GeometryUtils.RectTouchRect(item.GetState_OwnBoundingRectangle(), state_OwnBoundingRectangle)) {
					List<IWire> targetList = isBelow ? wiresBelow : wiresAbove;
					// An item is added at most once.
					if (targetList.IndexOf(item) == -1) {
						targetList.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// For a deleted wire, items whose document index is at or after the wire's recorded index
		/// at deletion are taken as above it; wires in a container leave both lists empty.
		/// </summary>
		public void GatherWiresAboveDeletedWire(IWire wire) {
			ClearWiresAboveAndBelow();
			if (wire.GetState_IsInContainer()) {
				return;
			}
			ISchDocument schDocument = wire.GetOwnerDocumentExt();
			if (schDocument == null) {
				return;
			}
			Basic.TCoordRect state_OwnBoundingRectangle = wire.GetState_OwnBoundingRectangle();
			SchIterator schIterator = new SchIterator(schDocument, TLookupDepth.eLookupFirstLevel, wire.GetState_ObjectId());
			foreach (IWire item in schIterator.GetObjects<IWire>()) {
				if (GeometryUtils.RectTouchRect(item.GetState_OwnBoundingRectangle(), state_OwnBoundingRectangle) && schDocument.I_IndexOfObject(item) >= wire.GetState_IndexAtDeletion() && wiresAbove.IndexOf(item) == -1) {
					wiresAbove.Add(item);
				}
			}
		}

		/// <summary> Compile a list of all wires below the specified wire that intersect its rectangle. </summary>
		public void GatherWiresBelow(IWire wire) {
			ClearWiresAboveAndBelow();
			ISchDocument schDocument = wire?.GetOwnerDocumentExt();
			if (schDocument == null) {
				return;
			}
			// One calculator is reused for each item via SetState_Object; unlike
			// GatherWiresAboveAndBelow, this compares visible-children rectangles rather than own
			// bounding rectangles.
			BrAllVisibleChildren boundingRectangleWire = new BrAllVisibleChildren(null);
			Basic.TCoordRect ownBoundingRectangle = new BrAllVisibleChildren(wire).Calculate();
			bool isBelow = true;
			SchIterator schIterator = new SchIterator(schDocument, TLookupDepth.eLookupFirstLevel, wire.GetState_ObjectId());
			foreach (IWire item in schIterator.GetObjects<IWire>()) {
				if (item == wire) {
					isBelow = false;
					continue;
				}
				boundingRectangleWire.SetState_Object(item);
				Basic.TCoordRect otherRect = boundingRectangleWire.Calculate();
				// Items after the wire are skipped, so wiresAbove stays empty.
				if (isBelow && GeometryUtils.RectTouchRect(otherRect, ownBoundingRectangle) && wiresBelow.IndexOf(item) == -1) {
					wiresBelow.Add(item);
				}
			}
		}

		/// <summary> Calculates all the crossovers based on the documents wires and junctions. </summary>
		public void CalculateCrossOvers(IWire wire) {
			// The wire's own array is rebuilt from the lower wires; then stale points on the upper
			// wires are removed before they are recomputed against this wire, because removing
			// afterwards would also delete the new points, which lie on this wire's segments.
			wire.GetState_CrossOversArray().ResetAll();
			List<rt_basic.TLocation> junctions = new List<rt_basic.TLocation>();
			FillJunctionList(junctions, wire);
			foreach (IWire wireBelow in wiresBelow) {
				SetupCrossOversArray(wire, wireBelow, junctions);
			}
			RemoveAppropriateCrossOversInWireAboves(wire);
			foreach (IWire wireAbove in wiresAbove) {
				SetupCrossOversArray(wireAbove, wire, junctions);
			}
		}

		/// <summary>
		/// For each upper wire, removes every crossover point that lies on a segment of the given
		/// wire, then reorders the array.
		/// </summary>
		public void RemoveAppropriateCrossOversInWireAboves(IWire wire) {
			foreach (IWire wireAbove in wiresAbove) {
				for (int i3 = 1, length = wireAbove.GetState_VerticesCount(); i3 <= length; i3++) {
					int i4 = 1;
					// The count is read again on each pass and i4 is not advanced after a removal,
					// so position i4 is checked again once the array has changed.
					while (i4 <= wireAbove.GetState_CrossOversArray().GetState_SegmentCrossOverCount(i3)) {
						var point = wireAbove.GetState_CrossOversArray().GetState_SegmentCrossOverAt(i3, i4);
						if (wire.GetState_HitSegment(point, 0) != 0) {
							wireAbove.GetState_CrossOversArray().RemoveSegmentCrossOver(i3, i4);
							continue;
						}

						i4++;
					}
				}
				wireAbove.OrderCrossOverArray();
			}
		}

		// Perform batch calculation for CrossOvers
		public void BatchCalculateCrossOvers(ISchDocument document) {
			var unitSystem = document.GetState_UnitSystem();
			// The tolerance for the current unit system is shared by all three LineLists.
			var tol = Rt_Schematic.Consts.cSchInternalTolerance[unitSystem];
			var wireList = new LineList(tol);
			var busList = new LineList(tol);
			var harnessList = new LineList(tol);
			// Resets each wire's array and routes it by object id; other ids are reset but join no
			// list.
			void setCrossOvers(IWire wire) {
				wire.GetState_CrossOversArray().ResetAll();
				switch(wire.GetState_ObjectId()) {
					case Rt_Schematic.TObjectId.eWire: wireList.Add(wire); break;
					case Rt_Schematic.TObjectId.eBus: busList.Add(wire); break;
					case Rt_Schematic.TObjectId.eHarness: harnessList.Add(wire); break;
				}
			}

			var junctions = new List<rt_basic.TLocation>();
			// Schematic blocks are included so that their reused wires are reset and listed as
			// well.
			SchIterator iterator = new SchIterator(document, TLookupDepth.eLookupFirstLevel, SchDataConsts.WireObjectsSetWithSchematicBlock);
			foreach (IGraphicalObject obj in iterator.GetObjects<IGraphicalObject>()) {
				if (obj is SchSchematicBlock schSchematicBlock) {
					schSchematicBlock.ForEachReuseObject<IWire>(SchDataConsts.WireObjectSet, setCrossOvers);
				} else if (obj is IWire wire) {
					setCrossOvers(wire);
				}
			}

			FillJunctionList(junctions, document);
			// Separate lists mean a wire never gets a crossover from a bus or harness, and the
			// reverse.
			BatchCalculateCrossOvers(wireList, junctions);
			BatchCalculateCrossOvers(busList, junctions);
			BatchCalculateCrossOvers(harnessList, junctions);
		}

		// Perform batch calculation for CrossOvers using a LineList
		public void BatchCalculateCrossOvers(ISchDocument document, LineList lineList) {
			List<rt_basic.TLocation> junctions = new List<rt_basic.TLocation>();
			FillJunctionList(junctions, document);
			BatchCalculateCrossOvers(lineList, junctions);
		}

		// Perform batch calculation for CrossOvers using a LineList
		public void BatchCalculateCrossOvers(LineList lineList, List<rt_basic.TLocation> junctions) {
			var intersections = new List<(LineSegment, LineSegment)>();
			// Collects each distinct wire that received a crossover, so that each is ordered only
			// once.
			LineList line = new LineList(lineList.Tolerance);
			// Segment lists must be built before intersections are requested.
			lineList.BuildSegmentLists();

			// Calculate the intersections using the LineList
			lineList.GetSegmentIntersections(intersections);

			foreach (var intersection in intersections) {
				// Item1 is treated as the upper segment: its owner wire gets the crossover at
				// Item1's segment index.
				if (intersection.Item1.OwnerPolyLine is IWire wire) {
					// Apply the crossover to the wires individually
					AddCrossOverWireSegments(wire, intersection.Item1.SegmentIndex, intersection.Item1, intersection.Item2, junctions);

					// Add the wire to the list of lines if not already present
					if (line.IndexOf(wire) == -1)
						line.Add(wire);
				}
			}

			foreach (IWire wire in line.OfType<IWire>()) {
				wire.OrderCrossOverArray();
			}
		}

		public void BatchResetAllCrossOvers(ISchDocument document)
		{
			// Only clears arrays, including those of wires reused inside schematic blocks; nothing
			// is recalculated.
			SchIterator iterator = new SchIterator(document, TLookupDepth.eLookupFirstLevel, SchDataConsts.WireObjectsSetWithSchematicBlock);
			foreach (IGraphicalObject obj in iterator.GetObjects<IGraphicalObject>())
			{
				if (obj is SchSchematicBlock schSchematicBlock)
				{
					schSchematicBlock.ResetCrossOversArrayForAllReuseWires();
				}
				else if (obj is IWire wire)
				{
					wire.GetState_CrossOversArray().ResetAll();
				}
			}
		}
		public static void CalculateAllWireCrossOvers(ISchDocument document)
		{
			if (WireCrossOversCalculate > 0)
			{
				return;
			}
			CrossOverCalculator calculator = new CrossOverCalculator();
			calculator.BatchCalculateCrossOvers(document);
		}

		public static void ResetAllWireCrossOvers(RT_ClientServerInterface.IServerDocument serverDocument)
		{
			// Server documents that are not schematic documents are ignored.
			if (!(serverDocument is ISCH_DocumentInterface discdi))
				return;

			CrossOverCalculator calculator = new CrossOverCalculator();
			calculator.BatchResetAllCrossOvers(discdi.GetIData());
		}

		public static void CalculateAllWireCrossOvers(RT_ClientServerInterface.IServerDocument serverDocument)
		{
			if (!(serverDocument is ISCH_DocumentInterface discdi))
				return;

			CrossOverCalculator calculator = new CrossOverCalculator();
			calculator.BatchCalculateCrossOvers(discdi.GetIData());
		}
		public static void CalculateAllWireCrossOvers(ISchDocument document, LineList lineList)
		{
			CrossOverCalculator calculator = new CrossOverCalculator();
			calculator.BatchCalculateCrossOvers(document, lineList);
		}

		/// <summary>
		/// A null wire is a no-op; a new calculator per call means the gathered lists never carry
		/// over between calls.
		/// </summary>
		public static void CalculateWireCrossOvers(IWire? wire) {
			if (wire == null)
				return;
			if (WireCrossOversCalculate > 0) {
				return;
			}
			CrossOverCalculator crossOverCalculator = new CrossOverCalculator();
			crossOverCalculator.GatherWiresAboveAndBelow(wire);
			crossOverCalculator.CalculateCrossOvers(wire);
		}
	}

	/// <summary>
	/// Keeps a set of wires with each wire's location set stored under its unique id, and answers
	/// whether a wire shares any location with another stored wire.
	/// </summary>
	public class DocumentWiresContext
	{
		private readonly HashSet<IWire> allWiresAtSetup;
		private readonly Dictionary<string, HashSet<rt_basic.TLocation>> wireLocations;

		public IEnumerable<IWire> AllWires => allWiresAtSetup;

		public DocumentWiresContext()
		{
			allWiresAtSetup = new HashSet<IWire>();
			wireLocations = new Dictionary<string, HashSet<rt_basic.TLocation>>();
		}

		/// <summary>
		/// Re-adding a wire replaces its stored locations with its current ones; Dictionary.Add
		/// throws if a different wire object with the same unique id is already stored.
		/// </summary>
		public void AddWire(IWire toAdd)
		{
			if (allWiresAtSetup.Contains(toAdd))
			{
				RemoveWire(toAdd);
			}
			allWiresAtSetup.Add(toAdd);
			wireLocations.Add(toAdd.GetState_UniqueId(), toAdd.GetLocations().ToHashSet());
		}

		public void RemoveWire(IWire toRemove)
		{
			allWiresAtSetup.Remove(toRemove);
			string key = toRemove.GetState_UniqueId();
			if (wireLocations.TryGetValue(key, out HashSet<rt_basic.TLocation>? locations))
			{
				locations.Clear();
				wireLocations.Remove(key);
			}
		}

		/// <summary>
		/// Compares the wire's current locations with the stored sets of all other ids; its own
		/// entry is skipped by id, so a wire alone in the context gives false.
		/// </summary>
		public bool IsAnyOtherWireAttachedTo(IWire wire)
		{
			string id = wire.GetState_UniqueId();
			IEnumerable<rt_basic.TLocation> locations = wire.GetLocations();
			return wireLocations.Where(x => x.Key != id)
								.Any(x => x.Value.Overlaps(locations));
		}
	}
}
