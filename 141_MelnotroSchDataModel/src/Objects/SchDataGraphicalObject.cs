/*
 * Holds the position, owner-part data, lock flag, selection flags, union index and the two colours
 * of a graphical schematic object, and passes moves down to the objects it contains. Every change
 * of position goes through the protected SetLocation(int, int). That method also shifts the
 * owner's virtual parameter by the same delta when the owner provides one. MoveByXY moves this
 * object and then recurses into each contained graphical object that a cached spatial iterator
 * yields, so children keep their offsets from the parent. MoveToXY turns an absolute target into
 * that delta. CopyFieldsTo and SetDefault also carry over or clear the harness associated-part and
 * cavity collections when both sides implement those interfaces.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects.Converters.DraftsmanProxy;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using EDP;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataGraphicalObject : SchDataContainer, ISchDataGraphicalObject
{
	/// <summary>
	/// Written only inside SetLocation(int, int), so every move also reaches the owner's virtual
	/// parameter.
	/// </summary>
	private TLocation location;

	private int ownerPartId;

	private bool graphicallyLocked;

	private byte ownerPartDisplayMode;

	private byte selectionMemoryFlags;

	private int unionIndex;

	private uint color;

	private uint areaColor;

	public SchDataGraphicalObject(ISch_BasicContainer owner, TObjectId objectId)
		: base(owner, objectId)
	{
		// SetLocation is virtual, so a derived override runs here before the derived constructor
		// body. The move is from (0, 0) to (0, 0), so any virtual parameter shifts by zero.
		ownerPartId = -1;
		SetLocation(0, 0);
	}

	public SchDataGraphicalObject(SchDataGraphicalObject dataGraphicalObject)
		: base(dataGraphicalObject)
	{
		// This copy's location starts at (0, 0), so routing through SetLocation shifts the owner's
		// virtual parameter, if there is one, by the full source coordinates.
		SetLocation(dataGraphicalObject.location.X, dataGraphicalObject.location.Y);
		ownerPartId = dataGraphicalObject.ownerPartId;
		graphicallyLocked = dataGraphicalObject.graphicallyLocked;
		ownerPartDisplayMode = dataGraphicalObject.ownerPartDisplayMode;
		selectionMemoryFlags = dataGraphicalObject.selectionMemoryFlags;
		unionIndex = dataGraphicalObject.unionIndex;
		color = dataGraphicalObject.color;
		areaColor = dataGraphicalObject.areaColor;
	}

	public bool GetGraphicallyLocked()
	{
		return graphicallyLocked;
	}

	public virtual TLocation GetLocation()
	{
		return location;
	}

	public byte GetOwnerPartDisplayMode()
	{
		return ownerPartDisplayMode;
	}

	public int GetOwnerPartId()
	{
		return ownerPartId;
	}

	public byte GetSelectionMemoryFlags()
	{
		return selectionMemoryFlags;
	}

	public int GetUnionIndex()
	{
		return unionIndex;
	}

	public void SetGraphicallyLocked(bool value)
	{
		graphicallyLocked = value;
	}

	public virtual void SetLocation(TLocation value)
	{
		SetLocation(value.X, value.Y);
	}

	public void SetOwnerPartDisplayMode(byte value)
	{
		ownerPartDisplayMode = value;
	}

	public void SetOwnerPartId(int value)
	{
		ownerPartId = value;
	}

	public void SetSelectionMemoryFlags(byte value)
	{
		selectionMemoryFlags = value;
	}

	public void SetUnionIndex(int value)
	{
		unionIndex = value;
	}

	public uint GetColor()
	{
		return color;
	}

	public void SetColor(uint value)
	{
		color = value;
	}

	public uint GetAreaColor()
	{
		return areaColor;
	}

	public void SetAreaColor(uint value)
	{
		areaColor = value;
	}

	/// <summary>
	/// Marks no font for this object itself. It only asks each first-level child whose id is in the
	/// spatial set, or is eLabel, to mark its own entry.
	/// </summary>
	public virtual void MarkFontEntryInFontTable()
	{
		SchDataIterator schDataIterator = new SchDataIterator(this);
		schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
		TObjectId[] array = Rt_Schematic.Consts.SpatialObjectsArray.Clone() as TObjectId[];
		System.Array.Resize(ref array, array.Length + 1);
		array[array.Length - 1] = TObjectId.eLabel;
		TObjectSet filterSet = new TObjectSet(array);
		schDataIterator.AddObjectIdFilter(filterSet);
		foreach (ISchDataObject item in schDataIterator)
		{
			(item as ISchDataGraphicalObject)?.MarkFontEntryInFontTable();
		}
	}

	/// <summary>
	/// Example: an object at (100, 200) given MoveByXY(10, -5) ends at (110, 195). Each graphical
	/// child receives the same (10, -5) and recurses into its own children.
	/// </summary>
	public virtual void MoveByXY(int x, int y)
	{
		SetLocation(location.X + x, location.Y + y);
		// The release sits in finally so the pooled iterator goes back to the cache even when a
		// child's move throws.
		SchDataIterator schDataIterator = SchDataIteratorCacheSpatial.AcquireIterator(this);
		try
		{
			foreach (ISchDataObject item in schDataIterator)
			{
				(item as ISchDataGraphicalObject)?.MoveByXY(x, y);
			}
		}
		finally
		{
			SchDataIteratorCacheSpatial.ReleaseIterator(schDataIterator);
		}
	}

	/// <summary>
	/// Example: at (110, 195), MoveToXY(0, 0) calls MoveByXY(-110, -195), so contained objects move
	/// with it.
	/// </summary>
	public void MoveToXY(int x, int y)
	{
		MoveByXY(x - location.X, y - location.Y);
	}

	public override void CopyFieldsTo(ISchDataObject argDataObject)
	{
		base.CopyFieldsTo(argDataObject);
		if (argDataObject is ISchDataGraphicalObject schDataGraphicalObject)
		{
			// This uses the target's own SetLocation, so the target owner's virtual parameter
			// follows the jump.
			schDataGraphicalObject.SetLocation(location);
			schDataGraphicalObject.SetOwnerPartId(ownerPartId);
			schDataGraphicalObject.SetOwnerPartDisplayMode(ownerPartDisplayMode);
			schDataGraphicalObject.SetUnionIndex(unionIndex);
			schDataGraphicalObject.SetGraphicallyLocked(graphicallyLocked);
			schDataGraphicalObject.SetColor(color);
			schDataGraphicalObject.SetAreaColor(areaColor);
			schDataGraphicalObject.SetSelectionMemoryFlags(selectionMemoryFlags);
		}
		if (this is ISchDataHarnessAssociatedPartsOwner schDataHarnessAssociatedPartsOwner && argDataObject is ISchDataHarnessAssociatedPartsOwner schDataHarnessAssociatedPartsOwner2)
		{
			// The target's list is emptied first so that parts are not duplicated. The same part
			// references are then added, not copies of them.
			schDataHarnessAssociatedPartsOwner2.AssociatedParts.Clear();
			schDataHarnessAssociatedPartsOwner2.AssociatedParts.AddRange(schDataHarnessAssociatedPartsOwner.AssociatedParts);
		}
		// Returns early unless both sides own cavities. Any step added after this point is skipped
		// for other objects.
		if (!(this is ISchDataHarnessCavitiesOwner schDataHarnessCavitiesOwner) || !(argDataObject is ISchDataHarnessCavitiesOwner schDataHarnessCavitiesOwner2))
		{
			return;
		}
		schDataHarnessCavitiesOwner2.Cavities.Clear();
		// Only keys whose list is non-empty are copied. Each gets a new List, so the two objects
		// share components but not lists.
		foreach (THarnessCavityPartType key in schDataHarnessCavitiesOwner.Cavities.Keys)
		{
			if (schDataHarnessCavitiesOwner.Cavities[key].Any())
			{
				List<ISchDataHarnessComponent> list = new List<ISchDataHarnessComponent>(schDataHarnessCavitiesOwner.Cavities[key]);
				schDataHarnessCavitiesOwner2.Cavities.Add(key, list);
			}
		}
	}

	/// <summary>
	/// Resets location, owner part, union index and colours. The lock flag, owner-part display mode
	/// and selection flags keep their current values.
	/// </summary>
	public override void SetDefault(TUnitSystem argUnit)
	{
		base.SetDefault(argUnit);
		SetLocation(0, 0);
		ownerPartId = -1;
		unionIndex = 0;
		color = SchDataColorPreferences.Instance.GetGraphicalBorder();
		areaColor = SchDataColorPreferences.Instance.GetGraphicalFill();
		// The null-conditional calls skip objects without harness collections and collections that
		// are null.
		SetGeneralField(0);
		(this as ISchDataHarnessAssociatedPartsOwner)?.AssociatedParts?.Clear();
		(this as ISchDataHarnessCavitiesOwner)?.Cavities?.Clear();
	}

	/// <summary>
	/// The delta is computed before the fields are overwritten. Example: at (10, 10),
	/// SetLocation(30, 5) moves the virtual parameter by (20, -5).
	/// </summary>
	protected virtual void SetLocation(int x, int y)
	{
		if (Owner is ISchVirtualParametersContainer schVirtualParametersContainer)
		{
			schVirtualParametersContainer.GetVirtualParameter()?.MoveByXY(x - location.X, y - location.Y);
		}
		location.X = x;
		location.Y = y;
	}
}
