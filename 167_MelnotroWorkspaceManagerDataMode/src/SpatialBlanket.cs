/*
 * Represents a polygon on a sheet and the items recorded as lying inside it. SetBoundingPolygon
 * loads the vertices, and the Covers methods test points, segment ends and object bounds against
 * them with an even-odd ray test. Callers then store covered items through the Add methods in
 * seven lists: bus, harness and wire segments, the matching net items, and sheet symbols.
 * AddDirective places a copy of a directive at each recorded segment end and net item, routing
 * each copy into a bus or wire SpatialAnalyser, and passes the directive itself to each sheet
 * symbol.
 */
using System;
using DXP;
using RT_Workspace;
using Rt_Schematic;
using rt_basic;
using TSize = Rt_Schematic.TSize; // the line width size (rt_basic.TSize is a width and height record)

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class SpatialBlanket : Connective
	{
		/// <summary>
		/// Each list is filled by its Add method or by Replicate. AddDirective skips entries that
		/// are not the type it expects: SpatialLine for segments, NetItem for net items and
		/// SheetSymbol for symbols.
		/// </summary>
		protected ConnectiveList busSegments;

		protected ConnectiveList harnessSegments;

		protected ConnectiveList wireSegments;

		protected ConnectiveList busNetItems;

		protected ConnectiveList harnessNetItems;

		protected ConnectiveList wireNetItems;

		protected ConnectiveList sheetSymbols;

		/// <summary>
		/// Number of vertices. The polygon holds them at indices 1 to count, so its length is count
		/// + 1 and index 0 is never written or read.
		/// </summary>
		protected int count;

		/// <summary>
		/// Null until SetBoundingPolygon runs. With count 0 the cover and perimeter loops never
		/// run, so the null array is not indexed and every test returns false.
		/// </summary>
		protected TLocation[] polygon;

		/// <summary>
		/// Picks the LineWidthArrayC entry that, together with the small-width entry, sets how far
		/// from an edge LocationIsOnPerimeter still counts a hit.
		/// </summary>
		public TSize LineWidth
		{
			get;
			set;
		}

		/// <summary>
		/// Starts with empty lists and no polygon, so nothing is covered until SetBoundingPolygon
		/// is called.
		/// </summary>
		public SpatialBlanket(Connective aSheet)
			: base(aSheet)
		{
			ObjectKind = TWorkspaceObjectId.eIdSpatialBlanket;
			busSegments = new ConnectiveList(aSheet);
			harnessSegments = new ConnectiveList(aSheet);
			wireSegments = new ConnectiveList(aSheet);
			busNetItems = new ConnectiveList(aSheet);
			harnessNetItems = new ConnectiveList(aSheet);
			wireNetItems = new ConnectiveList(aSheet);
			sheetSymbols = new ConnectiveList(aSheet);
			polygon = null;
			count = 0;
		}

		public SpatialBlanket(Connective aSourceDocument, Connective aSource)
			: base(aSourceDocument, aSource)
		{
		}

		protected override WS_Interfaces.IAdapter DoCreateAdapter()
		{
			return new BlanketAdapter(this);
		}

		/// <summary>
		/// The new blanket gets its own vertex array and the same line width. Its lists receive the
		/// same item objects, not copies, and any item that is not a Connective is dropped.
		/// </summary>
		public SpatialBlanket Replicate(Connective aDocument)
		{
			SpatialBlanket spatialBlanket = new SpatialBlanket(aDocument);
			spatialBlanket.SetBoundingPolygon(this);
			spatialBlanket.LineWidth = LineWidth;
			ConnectiveList dest = spatialBlanket.busSegments;
			busSegments.ForEach(delegate(object item)
			{
				if (item is Connective source4)
				{
					dest.Add(source4);
				}
			});
			dest = spatialBlanket.harnessSegments;
			harnessSegments.ForEach(delegate(object item)
			{
				if (item is Connective source3)
				{
					dest.Add(source3);
				}
			});
			dest = spatialBlanket.wireSegments;
			wireSegments.ForEach(delegate(object item)
			{
				if (item is Connective source2)
				{
					dest.Add(source2);
				}
			});
			dest = spatialBlanket.busNetItems;
			busNetItems.ForEach(delegate(object item)
			{
				if (item is Connective source)
				{
					dest.Add(source);
				}
			});
			dest = spatialBlanket.harnessNetItems;
			harnessNetItems.ForEach(delegate(object item)
			{
				if (item is Connective source)
				{
					dest.Add(source);
				}
			});
			dest = spatialBlanket.wireNetItems;
			wireNetItems.ForEach(delegate(object item)
			{
				if (item is Connective source)
				{
					dest.Add(source);
				}
			});
			dest = spatialBlanket.sheetSymbols;
			sheetSymbols.ForEach(delegate(object item)
			{
				if (item is Connective source)
				{
					dest.Add(source);
				}
			});
			return spatialBlanket;
		}

		/// <summary>
		/// Copies into a newly allocated array, so the two blankets never share vertex storage.
		/// </summary>
		public void SetBoundingPolygon(SpatialBlanket blanket)
		{
			count = blanket.count;
			polygon = new TLocation[count + 1];
			for (int i = 1; i <= count; i++)
			{
				polygon[i] = blanket.polygon[i];
			}
		}

		/// <summary>
		/// The blanket's vertices 1 to GetState_VerticesCount map onto the same 1-based slots here.
		/// </summary>
		public void SetBoundingPolygon(ISch_Blanket aPoly)
		{
			count = aPoly.GetState_VerticesCount();
			polygon = new TLocation[count + 1];
			for (int i = 1; i <= count; i++)
			{
				polygon[i] = aPoly.GetState_Vertex(i);
			}
		}

		/// <summary>
		/// Only the two endpoints are tested; the points between them are not checked against the
		/// polygon.
		/// </summary>
		public bool CoversLineSegment(TLocation end1, TLocation end2)
		{
			return CoversLocation(end1) && CoversLocation(end2);
		}

		public bool CoversLocation(TLocation location)
		{
			return LocationInsidePolygon(location, ref polygon, count);
		}

		/// <summary>
		/// The ray runs from location toward +X, since aLocB is one unit to the right. Each edge,
		/// wrapping from vertex count back to 1, flips the result when the ray crosses it. Example:
		/// square (0,0),(10,0),(10,10),(0,10) with location (5,5). Edge (10,0)-(10,10) gives
		/// aParamA 5 and aParamB 0.5, so it flips. Edge (0,10)-(0,0) gives aParamA -5 and is
		/// skipped. The horizontal edges divide by zero, giving an infinite aParamB, so neither
		/// flips and the point is inside.
		/// </summary>
		private static bool LocationInsidePolygon(TLocation location, ref TLocation[] polygon, int count)
		{
			bool result = false;
			TLocation aLocB = default(TLocation);
			aLocB.X = location.X + 1;
			aLocB.Y = location.Y;
			for (int i = 1; i <= count; i++)
			{
				TLocation aLocA = polygon[i];
				TLocation nextLoc = polygon[i % count + 1];
				GetLinesCrossingLocation(location, aLocB, aLocA, nextLoc, out var aParamA, out var aParamB);
				// The ray is one unit long, so aParamA >= 0 keeps crossings at or to the right of
				// location.
				if (aParamA >= 0.0)
				{
					// When an edge ends exactly on the ray, the shared vertex counts once only if
					// the polygon passes from one side of the ray to the other. aLocA2 is the
					// vertex after nextLoc, and aLocA3 is used when the edge nextLoc-aLocA2 lies
					// flat on the ray. Example: edges (0,0)-(10,5) and (10,5)-(0,10) with location
					// (5,5) give Y 0 and 10 around the vertex, so it flips.
					if (nextLoc.Y == location.Y && nextLoc.X >= location.X)
					{
						TLocation aLocA2 = polygon[(i + 1) % count + 1];
						TLocation aLocA3 = polygon[(i + 2) % count + 1];
						if (IntegerStrictlyInInterval(location.Y, aLocA.Y, aLocA2.Y))
						{
							result = !result;
						}
						else if (aLocA2.Y == location.Y && IntegerStrictlyInInterval(location.Y, aLocA.Y, aLocA3.Y))
						{
							result = !result;
						}
					}
					else if (aParamB > 0.0 && aParamB < 1.0)
					{
						// The strict bounds exclude both edge endpoints, so a vertex on the ray is
						// counted only through the branch above.
						result = !result;
					}
				}
			}
			return result;
			// Gives true only when aIntTest lies strictly between the bounds in either order. A
			// value equal to a bound gives false.
			static bool IntegerStrictlyInInterval(int aIntTest, int aIntBound1, int aIntBound2)
			{
				return (aIntBound1 < aIntTest && aIntTest < aIntBound2) || (aIntBound1 > aIntTest && aIntTest > aIntBound2);
			}
		}

		public void AddWireSegment(SpatialLine spatialLine)
		{
			wireSegments.Add(spatialLine);
		}

		public void AddBusSegment(SpatialLine spatialLine)
		{
			busSegments.Add(spatialLine);
		}

		public void AddHarnessSegment(SpatialLine spatialLine)
		{
			harnessSegments.Add(spatialLine);
		}

		/// <summary>
		/// Only the corners Location1 and Location2 are tested. Objects that are not
		/// ISch_GraphicalObject count as not covered.
		/// </summary>
		public bool CoversObject(ISch_BasicContainer aSchObject)
		{
			if (!(aSchObject is ISch_GraphicalObject graphicalObject))
			{
				return false;
			}
			TLocation corner = graphicalObject.BoundingRectangle().Location1;
			if (!CoversLocation(corner))
			{
				return false;
			}
			corner = graphicalObject.BoundingRectangle().Location2;
			if (!CoversLocation(corner))
			{
				return false;
			}
			return true;
		}

		public void AddSheetSymbol(SheetSymbol sheetSymbol)
		{
			sheetSymbols.Add(sheetSymbol);
		}

		/// <summary>
		/// Tests edges 1 to count-1 in the loop, then the closing edge from the last vertex back to
		/// the first.
		/// </summary>
		public bool LocationIsOnPerimeter(TLocation location)
		{
			if (count > 0)
			{
				for (int i = 1; i < count; i++)
				{
					if (HitLineSegment(location.X, location.Y, polygon[i].X, polygon[i].Y, polygon[i + 1].X, polygon[i + 1].Y, Rt_Schematic.Consts.LineWidthArrayC[LineWidth], Rt_Schematic.Consts.LineWidthArrayC[TSize.eSmall]))
					{
						return true;
					}
				}
				if (HitLineSegment(location.X, location.Y, polygon[count].X, polygon[count].Y, polygon[1].X, polygon[1].Y, Rt_Schematic.Consts.LineWidthArrayC[LineWidth], Rt_Schematic.Consts.LineWidthArrayC[TSize.eSmall]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Bus segments and bus net items get copies in busData, and wire ones in wireData. Harness
		/// ones go through the local AddNetItem, which picks an analyser by what lies at the copy's
		/// location. Segment copies sit at End1, and net item copies at the item's location.
		/// </summary>
		public void AddDirective(Directive directive, SpatialAnalyser busData, SpatialAnalyser wireData)
		{
			busSegments.ForEach(delegate(object item)
			{
				if (item is SpatialLine segment)
				{
					NetItem replica = directive.Replicate(directive.OwnerDocument);
					replica.Location = segment.End1;
					busData.AddNetItem(replica);
				}
			});
			harnessSegments.ForEach(delegate(object item)
			{
				if (item is SpatialLine segment)
				{
					NetItem replica = directive.Replicate(directive.OwnerDocument);
					replica.Location = segment.End1;
					AddNetItem(replica);
				}
			});
			wireSegments.ForEach(delegate(object item)
			{
				if (item is SpatialLine segment)
				{
					NetItem replica = directive.Replicate(directive.OwnerDocument);
					replica.Location = segment.End1;
					wireData.AddNetItem(replica);
				}
			});
			busNetItems.ForEach(delegate(object item)
			{
				if (item is NetItem coveredItem)
				{
					NetItem replica = directive.Replicate(directive.OwnerDocument);
					replica.Location = coveredItem.Location;
					busData.AddNetItem(replica);
				}
			});
			harnessNetItems.ForEach(delegate(object item)
			{
				if (item is NetItem coveredItem)
				{
					NetItem replica = directive.Replicate(directive.OwnerDocument);
					replica.Location = coveredItem.Location;
					AddNetItem(replica);
				}
			});
			wireNetItems.ForEach(delegate(object item)
			{
				if (item is NetItem coveredItem)
				{
					// Objects of kind eIdPin are cast to Pin, and hidden ones get no directive.
					if (coveredItem.ObjectKind == TWorkspaceObjectId.eIdPin && ((Pin)coveredItem).IsHidden)
					{
						return;
					}
					NetItem replica = directive.Replicate(directive.OwnerDocument);
					replica.Location = coveredItem.Location;
					wireData.AddNetItem(replica);
				}
			});
			sheetSymbols.ForEach(delegate(object item)
			{
				if (item is SheetSymbol sheetSymbol)
				{
					// Sheet symbols receive the original directive, not a replica.
					sheetSymbol.AddBlanketDirective(directive);
				}
			});
			// Chooses busData only when busData has a hit and wireData does not. No hit in either,
			// or hits in both, sends the copy to wireData. Net items and pins are tested only when
			// neither analyser has a line at the location.
			void AddNetItem(NetItem replicatedDirective)
			{
				NetItem netItem = replicatedDirective;
				SpatialLine aIntersectingLine;
				bool aIsStartMergedHarness;
				bool aIsEndMergedHarness;
				// Only the returned flags are used; the out values from both line tests are
				// overwritten and discarded.
				bool busHit = busData.IntersectLineAtLocation(netItem.Location, out aIsStartMergedHarness, out aIsEndMergedHarness, out aIntersectingLine);
				bool wireHit = wireData.IntersectLineAtLocation(netItem.Location, out aIsStartMergedHarness, out aIsEndMergedHarness, out aIntersectingLine);
				if (!busHit && !wireHit)
				{
					busHit = busData.IntersectNetItemOrPinAtLocation(netItem.Location);
					wireHit = wireData.IntersectNetItemOrPinAtLocation(netItem.Location);
				}
				if (busHit && !wireHit)
				{
					busData.AddNetItem(netItem);
				}
				else
				{
					wireData.AddNetItem(netItem);
				}
			}
		}

		/// <summary>
		/// Axis-aligned segments are widened by margin on every side, and the bounds are strict.
		/// Example: x1 = x2 = 10 with y from 0 to 100 and margin = 5 hits px 6 to 14 with py -4 to
		/// 104.
		/// </summary>
		private static bool HitLineSegment(int px, int py, int x1, int y1, int x2, int y2, int lineWidth, int tolerance)
		{
			int margin = lineWidth + tolerance;
			if (x1 == x2)
			{
				if (y1 > y2)
				{
					RtUtils.Swap(ref y1, ref y2);
				}
				y1 -= margin;
				y2 += margin;
				if (Math.Abs(px - x1) < margin && y1 < py && y2 > py)
				{
					return true;
				}
			}
			else if (y1 == y2)
			{
				if (x1 > x2)
				{
					RtUtils.Swap(ref x1, ref x2);
				}
				x1 -= margin;
				x2 += margin;
				if (Math.Abs(py - y1) < margin && x1 < px && x2 > px)
				{
					return true;
				}
			}
			else if (SpatialUtils.PointToLineDist(px, py, x1, y1, x2, y2) < margin)
			{
				return true;
			}
			return false;
		}

		public void AddBusNetItem(NetItem netItem)
		{
			busNetItems.Add(netItem);
		}

		public void AddHarnessNetItem(NetItem netItem)
		{
			harnessNetItems.Add(netItem);
		}

		public void AddWireNetItem(NetItem netItem)
		{
			wireNetItems.Add(netItem);
		}

		public override void CreateSCHEntity(ISch_BasicContainer aSchObject, bool elaborated = true)
		{
			FSCHEntity = new SpatialBlanketSCHEntity(aSchObject, elaborated);
		}

		public override string GetState_TreeDescriptorString()
		{
			return "Spatial Blanket";
		}

		public override void Export_ToListView(Rt_TreeListAdapter.ITree listView)
		{
		}

		public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode)
		{
			return null;
		}

		public int GetLineCount()
		{
			return busSegments.Count + wireSegments.Count + harnessSegments.Count;
		}

		/// <summary>
		/// Indexes bus, then wire, then harness segments as one range, and returns null outside it.
		/// Example: with 2 bus, 3 wire and 1 harness segment, index 4 maps to wireSegments[2] and
		/// index 5 to harnessSegments[0].
		/// </summary>
		public SpatialLine GetLines(int aIndex)
		{
			SpatialLine result = null;
			if (aIndex >= 0 && aIndex < GetLineCount())
			{
				if (aIndex < busSegments.Count)
				{
					result = (SpatialLine)busSegments[aIndex];
				}
				else if (aIndex < busSegments.Count + wireSegments.Count)
				{
					result = (SpatialLine)wireSegments[aIndex - busSegments.Count];
				}
				else
				{
					result = (SpatialLine)harnessSegments[aIndex - busSegments.Count - wireSegments.Count];
				}
			}
			return result;
		}

		public int GetNetItemCount()
		{
			return busNetItems.Count + wireNetItems.Count + harnessNetItems.Count;
		}

		/// <summary>
		/// Uses the same concatenated order as GetLines: bus, then wire, then harness net items,
		/// with null outside the range.
		/// </summary>
		public NetItem GetNetItems(int aIndex)
		{
			NetItem result = null;
			if (aIndex >= 0 && aIndex < GetNetItemCount())
			{
				if (aIndex < busNetItems.Count)
				{
					result = (NetItem)busNetItems[aIndex];
				}
				else if (aIndex < busNetItems.Count + wireNetItems.Count)
				{
					result = (NetItem)wireNetItems[aIndex - busNetItems.Count];
				}
				else
				{
					result = (NetItem)harnessNetItems[aIndex - busNetItems.Count - wireNetItems.Count];
				}
			}
			return result;
		}

		public int GetSheetSymbolCount()
		{
			return sheetSymbols.Count;
		}

		public SheetSymbol GetSheetSymbols(int aIndex)
		{
			SheetSymbol result = null;
			if (aIndex >= 0 && aIndex < GetSheetSymbolCount())
			{
				result = (SheetSymbol)sheetSymbols[aIndex];
			}
			return result;
		}

		/// <summary>
		/// Intersects line A (A1 to A2) with line B (B1 to B2). aParamA is the position along A and
		/// aParamB the position along B, each 0 at the first point and 1 at the second. Example: A
		/// from (0,0) to (1,0) and B from (5,-2) to (5,2) give denominator = 4, aParamA = 5 and aParamB =
		/// 0.5.
		/// </summary>
		internal static void GetLinesCrossingLocation(TLocation aLocA1, TLocation aLocA2, TLocation aLocB1, TLocation aLocB2, out double aParamA, out double aParamB)
		{
			int offsetY = aLocA1.Y - aLocB1.Y;
			int deltaYB = aLocB2.Y - aLocB1.Y;
			int deltaYA = aLocA2.Y - aLocA1.Y;
			int offsetX = aLocA1.X - aLocB1.X;
			int deltaXB = aLocB2.X - aLocB1.X;
			int deltaXA = aLocA2.X - aLocA1.X;
			int denominator = deltaXA * deltaYB - deltaYA * deltaXB;
			int numeratorA = offsetY * deltaXB - offsetX * deltaYB;
			int numeratorB = offsetY * deltaXA - offsetX * deltaYA;
			// denominator is zero for parallel lines. The double division then yields infinity or NaN
			// instead of throwing, and NaN fails every comparison the caller makes.
			aParamA = (double)numeratorA / (double)denominator;
			aParamB = (double)numeratorB / (double)denominator;
		}
	}
}
