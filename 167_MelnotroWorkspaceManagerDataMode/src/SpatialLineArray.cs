/*
 * Holds the SpatialLine segments of one channel of the spatial index, with OwnerChannelsList
 * linking it to the other channels. The Intersect methods are hit tests that report the first
 * matching line and its harness and inferred flags: exact containment for horizontal or vertical
 * lines, or a tolerance-based interior hit for lines of any angle. The Break methods split each
 * matching segment at a location. The original line keeps its start and ends at the location, and
 * a new tail line, inserted right after it, runs on to the old end. Tolerances come from
 * cSchInternalTolerance, indexed by the calling thread's unit system.
 */
using static Rt_Schematic.Consts;
using System;
using Melnotro.WorkspaceManager.Core;
using Consts = Rt_Schematic.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class SpatialLineArray : ConnectiveList
	{
		public HorizontalVertical OwnerChannelsList
		{
			get;
			set;
		}

		/// <summary>
		/// OwnerChannelsList starts null; until it is set, the break methods do not file tails into
		/// neighbouring channels.
		/// </summary>
		public SpatialLineArray(Connective aSheet)
			: base(aSheet, 5, 5)
		{
			OwnerChannelsList = null;
		}

		/// <summary>
		/// Uses exact integer comparison with no tolerance and expects End1.X &lt;= End2.X. For
		/// line (0,100)-(500,100), location (200,100) hits but (200,101) misses, and a line stored
		/// with reversed ends never matches. If nothing hits, the outputs stay false and null.
		/// </summary>
		public bool IntersectHorizontal(rt_basic.TLocation location, out bool isLineSignalHarness, out bool isLineInferredObject, out SpatialLine hitSpatialLine)
		{
			isLineSignalHarness = false;
			isLineInferredObject = false;
			hitSpatialLine = null;

			for (int i = 0; i < Count; i++)
			{
				SpatialLine spatialLine = (SpatialLine)base[i];
				if (spatialLine != null && location.Y == spatialLine.End1.Y && location.Y == spatialLine.End2.Y && spatialLine.End1.X <= location.X && spatialLine.End2.X >= location.X)
				{
					isLineSignalHarness = spatialLine.IsSignalHarness;
					isLineInferredObject = spatialLine.IsInferredObject;
					hitSpatialLine = spatialLine;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Vertical counterpart: X must equal both ends exactly and Y must lie from End1.Y to
		/// End2.Y inclusive.
		/// </summary>
		public bool IntersectVertical(rt_basic.TLocation location, out bool isLineSignalHarness, out bool isLineInferredObject, out SpatialLine hitSpatialLine)
		{
			isLineSignalHarness = false;
			isLineInferredObject = false;
			hitSpatialLine = null;
			for (int i = 0; i < Count; i++)
			{
				SpatialLine spatialLine = (SpatialLine)base[i];
				if (spatialLine != null && location.X == spatialLine.End1.X && location.X == spatialLine.End2.X && spatialLine.End1.Y <= location.Y && spatialLine.End2.Y >= location.Y)
				{
					isLineSignalHarness = spatialLine.IsSignalHarness;
					isLineInferredObject = spatialLine.IsInferredObject;
					hitSpatialLine = spatialLine;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Appends at the end without sorting or merging, so duplicate or overlapping lines are
		/// kept as given.
		/// </summary>
		public SpatialLine AddLine(rt_basic.TLocation end1, rt_basic.TLocation end2)
		{
			SpatialLine spatialLine = new SpatialLine(OwnerDocument);
			spatialLine.End1 = end1;
			spatialLine.End2 = end2;
			Add(spatialLine);
			return spatialLine;
		}

		/// <summary>
		/// A hit requires the location to be more than the tolerance away from each endpoint in X
		/// or Y, and within the tolerance of the segment; touching an endpoint does not count.
		/// </summary>
		public bool IntersectLineAtLocation(rt_basic.TLocation location, out bool isLineSignalHarness, out bool isLineInferredObject, out SpatialLine hitSpatialLine)
		{
			isLineSignalHarness = false;
			isLineInferredObject = false;
			hitSpatialLine = null;
			for (int i = 0; i < Count; i++)
			{
				SpatialLine spatialLine = (SpatialLine)base[i];
				if (spatialLine != null && (Math.Abs(location.X - spatialLine.End1.X) > Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem] || Math.Abs(location.Y - spatialLine.End1.Y) > Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]) && (Math.Abs(location.X - spatialLine.End2.X) > Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem] || Math.Abs(location.Y - spatialLine.End2.Y) > Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]) && SpatialUtils.CheckPointOnLine(location.X, location.Y, spatialLine.End1.X, spatialLine.End1.Y, spatialLine.End2.X, spatialLine.End2.Y, Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]))
				{
					isLineSignalHarness = spatialLine.IsSignalHarness;
					isLineInferredObject = spatialLine.IsInferredObject;
					hitSpatialLine = spatialLine;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Splits lines whose End1.X is within the tolerance of location.X and whose span strictly
		/// contains location.Y with a tolerance margin at both ends. Example: (100,0)-(100,1000)
		/// broken at (100,400) becomes (100,0)-(100,400) plus tail (100,400)-(100,1000).
		/// </summary>
		public void BreakVertical(rt_basic.TLocation location)
		{
			for (int i = 0; i < Count; i++)
			{
				SpatialLine spatialLine = (SpatialLine)base[i];
				if (spatialLine == null || Math.Abs(spatialLine.End1.X - location.X) > Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem] || !(location.Y > spatialLine.End1.Y + Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]) || !(location.Y < spatialLine.End2.Y - Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]))
				{
					continue;
				}
				SpatialLine tailLine = new SpatialLine(OwnerDocument);
				if (tailLine != null)
				{
					// The tail shares the original's schematic and PCB entities, so both halves
					// map to the same design object.
					tailLine.SCHEntity = spatialLine.SCHEntity;
					tailLine.PCBEntity = spatialLine.PCBEntity;
					tailLine.End1 = location;
					tailLine.End2 = spatialLine.End2;
					Insert(i + 1, tailLine);
					spatialLine.End2 = location;
					// Steps past the inserted tail so the loop continues with the next original
					// line.
					i++;
					if (OwnerChannelsList != null)
					{
						// The line may lie within the tolerance of a channel boundary, so the
						// channels of End1.X minus and plus the tolerance are checked. The tail
						// goes into the first one that exists and is not this list; continue
						// prevents adding it twice.
						int aCoord = spatialLine.End1.X - Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem];
						int aCoord2 = spatialLine.End1.X + Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem];
						SpatialLineArray channel = OwnerChannelsList.GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref aCoord));
						if (channel != this && channel != null)
						{
							channel.Add(tailLine);
							continue;
						}
						SpatialLineArray channel2 = OwnerChannelsList.GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref aCoord2));
						if (channel2 != this && channel2 != null)
						{
							channel2.Add(tailLine);
						}
					}
				}
			}
		}

		/// <summary>
		/// Horizontal mirror of BreakVertical: End1.Y must be within the tolerance of location.Y,
		/// and location.X must lie strictly inside the span.
		/// </summary>
		public void BreakHorizontal(rt_basic.TLocation location)
		{
			for (int i = 0; i < Count; i++)
			{
				SpatialLine spatialLine = (SpatialLine)base[i];
				if (spatialLine == null || Math.Abs(spatialLine.End1.Y - location.Y) > Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem] || !(location.X > spatialLine.End1.X + Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]) || !(location.X < spatialLine.End2.X - Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]))
				{
					continue;
				}
				SpatialLine tailLine = new SpatialLine(OwnerDocument);
				if (tailLine != null)
				{
					tailLine.SCHEntity = spatialLine.SCHEntity;
					tailLine.PCBEntity = spatialLine.PCBEntity;
					tailLine.End1 = location;
					tailLine.End2 = spatialLine.End2;
					Insert(i + 1, tailLine);
					spatialLine.End2 = location;
					i++;
					if (OwnerChannelsList != null)
					{
						int aCoord = spatialLine.End1.Y - Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem];
						int aCoord2 = spatialLine.End1.Y + Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem];
						SpatialLineArray channel = OwnerChannelsList.GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref aCoord));
						if (channel != this && channel != null)
						{
							channel.Add(tailLine);
							continue;
						}
						SpatialLineArray channel2 = OwnerChannelsList.GetChannel(SpatialUtils.GetChannelIndexFromCoord(ref aCoord2));
						if (channel2 != this && channel2 != null)
						{
							channel2.Add(tailLine);
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the same interior test as IntersectLineAtLocation and splits every matching line,
		/// but never files the tail into other channels.
		/// </summary>
		public void BreakLineAtLocation(rt_basic.TLocation location)
		{
			for (int i = 0; i < Count; i++)
			{
				SpatialLine spatialLine = (SpatialLine)base[i];
				if (spatialLine != null && (Math.Abs(location.X - spatialLine.End1.X) > Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem] || Math.Abs(location.Y - spatialLine.End1.Y) > Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]) && (Math.Abs(location.X - spatialLine.End2.X) > Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem] || Math.Abs(location.Y - spatialLine.End2.Y) > Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]) && SpatialUtils.CheckPointOnLine(location.X, location.Y, spatialLine.End1.X, spatialLine.End1.Y, spatialLine.End2.X, spatialLine.End2.Y, Consts.cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]))
				{
					SpatialLine tailLine = new SpatialLine(OwnerDocument);
					if (tailLine != null)
					{
						tailLine.SCHEntity = spatialLine.SCHEntity;
						tailLine.PCBEntity = spatialLine.PCBEntity;
						tailLine.End1 = location;
						tailLine.End2 = spatialLine.End2;
						Insert(i + 1, tailLine);
						spatialLine.End2 = location;
						i++;
					}
				}
			}
		}
	}
}
