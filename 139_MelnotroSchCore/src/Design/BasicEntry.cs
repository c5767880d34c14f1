/*
 * Keeps an entry's place on its container in two linked forms: an absolute Location and
 * DistanceFromTop along the container side. SetSchData or UpdateFromSchData read values from a
 * schematic data object, and UpdateSchData writes them back, so SchData must be set first. Moves,
 * rotations, mirrors and grid snaps change both forms together so they stay consistent.
 */
using System;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using rt_basic;
using Rt_Schematic;

using static Melnotro.Sch.Core.Design.CoreObjectStateHelper;

namespace Melnotro.Sch.Core.Design;

public abstract class BasicEntry : PinBase, IHasSchData
{
	public ISchDataBasicEntry SchData { get; private set; }

	public new EntryContainer OwnerObject => base.OwnerObject as EntryContainer;

	public int DistanceFromTop { get; set; }

	protected BasicEntry(Layer2Id id)
		: base(id)
	{ }

	protected BasicEntry(Layer2Id id, Layer2Id connectionId)
		: base(id, connectionId)
	{ }

	protected BasicEntry(BasicEntry basicEntry)
		: base(basicEntry)
	{
		SchData = basicEntry.SchData;
		DistanceFromTop = basicEntry.DistanceFromTop;
	}

	public void SetSchData(ISchDataGraphicalObject schData)
	{
		if (schData is ISchDataBasicEntry bsAct)
		{
			SchData = bsAct;
			Location = bsAct.GetLocation().ToPoint();
			Designator = bsAct.GetName() ?? string.Empty;
			Orientation = bsAct.GetSide();
			DistanceFromTop = bsAct.GetDistanceFromTop();
		}
	}

	public override ISchDataGraphicalObject GetSchData() => SchData;

	public void UpdateFromSchData(ISchDataBasicEntry basicEntry)
	{
		Location = basicEntry.GetLocation().ToPoint();
		Orientation = basicEntry.GetSide();
		DistanceFromTop = basicEntry.GetDistanceFromTop();
	}

	public void UpdateSchData()
	{
		SchData.SetLocation(Location.ToLocation());
		SchData.SetSide(Orientation);
		SchData.SetDistanceFromTop(DistanceFromTop);
	}

	/// <summary>
	/// Shifts Location by the change in distance. On horizontal sides, Y falls as the distance
	/// grows; on vertical sides, X rises. For example, going from 10 to 30 moves Y by -20.
	/// </summary>
	public void SetDistanceFromTop(int newDistance)
	{
		int dist = newDistance - DistanceFromTop;
		DistanceFromTop = newDistance;
		if (Orientation.IsHorizontal())
			Location = Location.MoveBy(0, -dist);
		else
			Location = Location.MoveBy(dist, 0);
	}

	/// <summary>
	/// A null owner falls back to OwnerObject. Horizontal sides measure down from the owner's Y and
	/// sit at its X, or at X plus its width. Vertical sides measure right from its X and sit at its
	/// Y, or at Y minus its height.
	/// </summary>
	public void SetLocationFromSideAndDistanceFromTop(EntryContainer? owner)
	{
		owner ??= OwnerObject;
		var pt = Location.ToLocation();
		var basePoint = owner.Location;
		if (Orientation.IsHorizontal())
		{
			pt.Y = basePoint.Y - DistanceFromTop;
			pt.X = (Orientation == TLeftRightSide.eLeft) ? basePoint.X : basePoint.X + owner.SchData.GetXSize();
		}
		else
		{
			pt.X = basePoint.X + DistanceFromTop;
			pt.Y = (Orientation == TLeftRightSide.eTopSide) ? basePoint.Y : basePoint.Y - owner.SchData.GetYSize();
		}
		Location = pt.ToPoint();
	}

	public override void Rotate(Point centerPoint, TRotationBy90 rotation)
	{
		// This is read before base.Rotate changes Orientation, because RotateEntry works out the
		// new distance from the side the entry had before rotating.
		var orientation = Orientation;
		base.Rotate(centerPoint, rotation);
		(_, DistanceFromTop) = GeometryUtils.RotateEntry(orientation, DistanceFromTop, rotation, OwnerObject.Width, OwnerObject.Height);
	}

	public override void Mirror(Point axis)
	{
		base.Mirror(axis);
		if (Orientation.IsVertical())
		{
			// Along vertical sides the distance runs across the owner's width, so mirroring
			// measures it from the opposite end.
			DistanceFromTop = OwnerObject.Width - DistanceFromTop;
		}
	}

	public override void AlignToGrid(int gridSize)
	{
		if (gridSize <= 0)
			throw new ArgumentException("Invalid grid size");
		if (gridSize < 2)
			return;
		int x = Location.X;
		int y = Location.Y;
		if (Orientation.IsHorizontal())
		{
			int Y = GeomUtils.SnapToGrid(y, gridSize);
			// Only the coordinate along the side is snapped, and DistanceFromTop takes up the same
			// shift. For example, if y 17 snaps to 20, the distance drops by 3.
			DistanceFromTop += (y - Y);
			y = Y;
		}
		else
		{
			int X = GeomUtils.SnapToGrid(x, gridSize);
			DistanceFromTop += (X - x);
			x = X;
		}
		Location = new(x, y);
	}

	public abstract bool IsHarnessTypeDefined();
}
