/*
 * Moves a basic entry along the edge of its owning entry container by a delta. Execute works out
 * the moved absolute point and picks the owner side nearest to it. It then stores the entry's
 * distance along that side, snapping the point to the document's grid on the way. GetClosestSide
 * measures against the owner's rectangle, whose bottom lies YSize below its top. Harness
 * connectors are the exception: their side is fixed by the connector's output orientation.
 */
using System;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Commands;

public class MoveBasicEntry : Editor.Command
{
	private readonly Layer2Id entryId;
	private readonly int dx;
	private readonly int dy;

	public MoveBasicEntry(Layer2Id entryId, int dx, int dy)
	{
		this.entryId = entryId;
		this.dx = dx;
		this.dy = dy;
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		var entry = editHandler.GetObject(entryId) as Design.BasicEntry;
		var owner = entry?.OwnerObject;
		// Stops when the id is not a basic entry or the entry has no owner.
		if (owner == null)
		{
			return;
		}

		var diff = new Point(entry.Location.X + dx, entry.Location.Y + dy);
		// The side is chosen from the moved absolute position, so the nearest-edge test compares
		// that position with the owner's rectangle.
		entry.Orientation = GetClosestSide(diff, owner);
		// Places the entry on the newly chosen side before its distance is recomputed. The second
		// call after UpdateEntryLocation applies the new distance to the location.
		entry.SetLocationFromSideAndDistanceFromTop(owner);
		UpdateEntryLocation(entry, diff, true, owner, true);
		entry.SetLocationFromSideAndDistanceFromTop(owner);
	}

	private void UpdateEntryLocation(Design.BasicEntry entry, Point location, bool keepSameSide, Design.EntryContainer owner, bool update)
	{
		// The owning document supplies the grid sizes; without one, the method returns and the
		// distance is left unchanged.
		if (entry.SchData.GetDocumentOwner() is not ISch_Document doc) return;

		TLeftRightSide side = entry.Orientation;
		int entryGridSize = Consts.cDefaultSheetEntryGridSize[doc.GetState_UnitSystem()];
		int gridSize = doc.GetState_SnapGridSize();
		location = location.SnapToGrid(gridSize);
		// Execute passes keepSameSide true, so neither branch runs and the side chosen by Execute
		// is kept.
		if (!keepSameSide & update)
		{
			entry.Orientation = GetClosestSide(location, owner);
		}
		else if (!keepSameSide)
		{
			side = GetClosestSide(location, owner);
		}

		// Left and right sides measure the distance down from the owner's top edge along Y; top
		// and bottom sides measure from the left edge along X. Example: owner top at Y=100 and
		// snapped Y=70 give DistanceFromTop 30.
		if (update && (entry.Orientation == TLeftRightSide.eLeftSide || entry.Orientation == TLeftRightSide.eRightSide) || !update && (side == TLeftRightSide.eLeftSide || side == TLeftRightSide.eRightSide))
		{
			int newDistFromTop = location.Y;
			if (keepSameSide == false)
			{
				// The clamp keeps the entry at least one entry grid step away from both ends of
				// the side; it applies only when the side may change.
				newDistFromTop = Math.Min(newDistFromTop, owner.Location.Y - entryGridSize);
				newDistFromTop = Math.Max(newDistFromTop, owner.Location.Y - owner.SchData.GetYSize() + entryGridSize);
			}

			int diffFromTop = owner.Location.Y - newDistFromTop;
			if (update)
			{
				entry.DistanceFromTop = diffFromTop;
			}
		}
		else
		{
			int newDistFromTop = location.X;
			if (keepSameSide == false)
			{
				newDistFromTop = Math.Max(newDistFromTop, owner.Location.X + entryGridSize);
				newDistFromTop = Math.Min(newDistFromTop, owner.Location.X + owner.SchData.GetXSize() - entryGridSize);
			}

			int diffFromTop = newDistFromTop - owner.Location.X;
			if (update)
			{
				entry.DistanceFromTop = diffFromTop;
			}
		}

		// Negative distances are raised to 0 only on this path.
		if (keepSameSide == false)
		{
			if (entry.DistanceFromTop < 0)
			{
				entry.DistanceFromTop = 0;
			}

			if (update)
			{
				entry.SetLocationFromSideAndDistanceFromTop(owner);
			}
		}
	}

	private TLeftRightSide GetClosestSide(Point location, Design.EntryContainer owner)
	{
		// For a harness connector the location is ignored: the result is the side opposite the
		// output orientation, and eLeftSide for any other value.
		if (owner is Design.HarnessConnector harness)
		{
			switch (harness.GetHarnessConnectorOutput().Orientation)
			{
				case TLeftRightSide.eLeftSide:
				{
					return TLeftRightSide.eRightSide;
				}
				case TLeftRightSide.eRightSide:
				{
					return TLeftRightSide.eLeftSide;
				}
				case TLeftRightSide.eTopSide:
				{
					return TLeftRightSide.eBottomSide;
				}
				case TLeftRightSide.eBottomSide:
				{
					return TLeftRightSide.eTopSide;
				}
				default:
				{
					return TLeftRightSide.eLeftSide;
				}
			}
		}

		var rect = new rt_basic.TRect
		{
			Left = owner.Location.X,
			Right = owner.Location.X + owner.SchData.GetXSize(),
			Top = owner.Location.Y,
			Bottom = owner.Location.Y - owner.SchData.GetYSize()
		};

		// Index 0 to 3 holds the distance to the left, right, top and bottom edge, and the winning
		// index is cast straight to TLeftRightSide.
		Span<int> distances = stackalloc int[4];
		distances[0] = Math.Abs(location.X - rect.Left);
		distances[1] = Math.Abs(location.X - rect.Right);
		distances[2] = Math.Abs(location.Y - rect.Top);
		distances[3] = Math.Abs(location.Y - rect.Bottom);

		int minDist = 0;
		// The strict comparison keeps the lower index on ties. Example: owner at (0,100) with size
		// 200x100 gives left 0, right 200, top 100, bottom 0. The point (190,60) then gives
		// distances 190, 10, 40 and 60, so index 1 wins.
		for (int i = 1; i < 4; ++i)
		{
			if (distances[i] < distances[minDist])
			{
				minDist = i;
			}
		}

		return (TLeftRightSide)minDist;
	}
}
