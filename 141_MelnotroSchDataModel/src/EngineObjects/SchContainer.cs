/*
 * Container engine object that keeps its children as data objects in a SchDataContainer. It maps
 * each child back to its SchBasicContainer wrapper through the data object's owner. Adding,
 * inserting, removing and reordering all act on the data container, passing each child's
 * DataObject rather than the wrapper. Removal records the child's former index on the child before
 * it leaves the list, and adding clears that index. Iteration and unique-id reset walk the direct
 * children plus any field objects that subclasses supply through GetFieldObjects; string increment
 * visits direct children only.
 */
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Objects;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects;

public abstract class SchContainer : SchIdentifiedObject, IContainer
{
	/// <summary>
	/// Hides the base DataObject with a container-typed view of the same object. SetDataObject
	/// updates both so they stay in step.
	/// </summary>
	protected SchDataContainer DataObject { get; private set; }

	protected SchContainer(SchDataContainer dataObject)
		: base((ISchDataObject?)dataObject)
	{
		// When null was passed, the base constructor created a data object, and this line picks it
		// up through the base property.
		DataObject = dataObject ?? base.DataObject as SchDataContainer;
	}

	protected void SetDataObject(SchDataContainer dataObject)
	{
		base.SetDataObject(dataObject);
		DataObject = dataObject;
	}

	private void AddObject(SchContainedObject obj)
	{
		DataObject.AddEx(obj.DataObject);
		obj.SetIndexAtDeletion(-1);
	}

	protected void RemoveObject(SchContainedObject obj)
	{
		// The index must be read before RemoveEx, because afterwards the object is no longer in
		// the list.
		obj.SetIndexAtDeletion(IndexOf(obj));
		DataObject.RemoveEx(obj.DataObject);
	}

	public int IndexOfObject(SchContainedObject obj)
	{
		return IndexOf(obj);
	}

	protected SchContainedObject? GetObject(int index)
	{
		return GetOwnerByDataObject(DataObject.GetAt(index));
	}

	protected int IndexOf(SchContainedObject obj)
	{
		return DataObject.IndexOf(obj.DataObject);
	}

	protected void Remove(SchContainedObject obj)
	{
		DataObject.Remove(obj.DataObject);
	}

	private void SetOwnershipFields(SchContainedObject g)
	{
		DataObject.SetOwnershipFields(g.DataObject);
	}

	protected void ResetOwnershipFields(SchContainedObject g)
	{
		DataObject.ResetOwnershipFields(g.DataObject);
	}

	public void SetOwnerContainerOnly(ISchDataObject g)
	{
		DataObject.SetOwnerContainerOnly(g);
	}

	protected void ResetOwnerContainerOnly(ISchDataObject g)
	{
		DataObject.ResetOwnerContainerOnly(g);
	}

	protected virtual void GetFieldObjects(ICollection<SchBasicContainer> list)
	{
	}

	protected virtual bool HasFieldObjects()
	{
		return false;
	}

	public ISchDataContainer? GetSchDataContainer()
	{
		return DataObject;
	}

	public void AddContainedObject(SCHInterfaces.IBasicContainer obj)
	{
		AddObject((SchContainedObject)(object)obj);
	}

	public void RemoveContainedObject(SCHInterfaces.IBasicContainer obj)
	{
		RemoveObject((SchContainedObject)(object)obj);
	}

	public void RemoveContainedObjectAndClearOwnerContainer(SCHInterfaces.IBasicContainer obj)
	{
		SchContainedObject schContainedObject = (SchContainedObject)(object)obj;
		RemoveObject(schContainedObject);
		// Unlike RemoveContainedObject, this also sets the child data object's owner container to
		// null.
		schContainedObject.DataObject.SetOwnerContainer(null);
	}

	/// <summary>
	/// Index may equal Count, which appends; a larger index is silently ignored. The object must be
	/// a SchContainedObject or the cast throws.
	/// </summary>
	public void InsertObjectAt(SCHInterfaces.IBasicContainer? obj, int i)
	{
		if (i <= DataObject.Count())
		{
			SchContainedObject schContainedObject = (SchContainedObject)(object)obj;
			DataObject.Insert(schContainedObject.DataObject, i);
			// Ownership fields are set after the insert. A child container that needs a handle
			// gets one once it is in place.
			SetOwnershipFields(schContainedObject);
			if (schContainedObject is SchContainer schContainer && schContainer.HandleNeeded())
			{
				schContainer.CreateHandle();
			}
		}
	}

	public void FreeAllContainedObjects()
	{
		DataObject.Clear();
	}

	/// <summary>
	/// Removes every direct child whose object id is in objSet and keeps the rest in their order.
	/// </summary>
	protected void FreeContainedObjects(TObjectSet objSet)
	{
		int i = 0;
		// The index advances only when nothing was removed, because a removal shifts the next
		// object into position i. With A, B, C and A and B in the set, A is removed at 0, then B
		// at 0, then C is kept and i becomes 1.
		while (i < DataObject.Count())
		{
			ISchDataObject at = DataObject.GetAt(i);
			if (objSet.ContainsValue(at.GetObjectID()))
			{
				DataObject.Remove(at);
			}
			else
			{
				i++;
			}
		}
	}

	public void DeleteAll()
	{
		DataObject.Clear();
	}

	public int ObjectsCount()
	{
		return DataObject.Count();
	}

	public int ObjectsCount_AllLevels()
	{
		return DataObject.CountAllLevels();
	}

	public void MoveObjectToIndex(SCHInterfaces.IBasicContainer obj, int index)
	{
		if (obj is SchContainedObject container)
		{
			DataObject.MoveObjectToIndex(container.DataObject, index);
		}
	}

	public void MoveObjectToEnd(SCHInterfaces.IBasicContainer obj)
	{
		if (obj is SchContainedObject container)
		{
			DataObject.MoveObjectToEnd(container.DataObject);
		}
	}

	public void MoveObjectToBeginning(SCHInterfaces.IBasicContainer obj)
	{
		if (obj is SchContainedObject container)
		{
			DataObject.MoveObjectToBeginning(container.DataObject);
		}
	}

	public void MoveObjectBehindReference(SCHInterfaces.IBasicContainer objectToMove, SCHInterfaces.IBasicContainer referenceObject)
	{
		if (objectToMove is SchContainedObject containedObjectToMove && referenceObject is SchContainedObject containedReference)
		{
			DataObject.MoveObjectBehindReference(containedObjectToMove.DataObject, containedReference.DataObject);
		}
	}

	public void MoveObjectBeforeReference(SCHInterfaces.IBasicContainer objectToMove, SCHInterfaces.IBasicContainer referenceObject)
	{
		if (objectToMove is SchContainedObject containedObjectToMove && referenceObject is SchContainedObject containedReference)
		{
			DataObject.MoveObjectBeforeReference(containedObjectToMove.DataObject, containedReference.DataObject);
		}
	}

	public void SetOwnerContainerForFieldObjects()
	{
		DataObject.SetOwnerContainerForFieldObjects();
	}

	public void GetIteratedObjects(TIterationDepth iterationDepth, ISafeInterfaceList? list)
	{
		bool iterateAllLevels = iterationDepth == TIterationDepth.eIterateAllLevels || iterationDepth == TIterationDepth.eIterateAllLevels;
		// Adds the child to the list and, for all-levels iteration, recurses into it with the same
		// list, so descendants follow their parent in depth-first order.
		void AddToList(SCHInterfaces.IBasicContainer basicContainer)
		{
			list.Add_ISafeInterfaceList(basicContainer);
			if (iterateAllLevels)
			{
				basicContainer.GetIteratedObjects(iterationDepth, list);
			}
		}
		int childCount = DataObject.Count();
		for (int i = 0; i < childCount; i++)
		{
			// Data objects without a SchBasicContainer owner are skipped.
			SchBasicContainer ownerByDataObject = GetOwnerByDataObject(DataObject.GetAt(i));
			if (ownerByDataObject != null)
			{
				AddToList(ownerByDataObject);
			}
		}
		List<SchBasicContainer> fieldObjects = new List<SchBasicContainer>();
		GetFieldObjects(fieldObjects);
		foreach (SchBasicContainer item in fieldObjects)
		{
			if (item != null)
			{
				AddToList(item);
			}
		}
	}

	protected void OutputDebug(string s)
	{
	}

	public virtual void ExportToDebug()
	{
		OutputDebug($"{GetState_ObjectIdString()} {GetState_IdentifierString()} accessible: {DataObject.GetIsAccessible()} objectscount: {ObjectsCount()}");
	}

	protected SchBasicContainer? GetOwnerByDataObject(ISchDataObject dataObject)
	{
		// Returns null for a null data object or for an owner that is not a SchBasicContainer.
		if ((object)dataObject?.GetOwner() is SchBasicContainer schBasicContainer)
		{
			return schBasicContainer;
		}
		return null;
	}

	public override void ResetUniqueIds()
	{
		// Recurses into each direct child first, then into field objects, but only when
		// HasFieldObjects reports that there are any.
		int childCount = DataObject.Count();
		for (int i = 0; i < childCount; i++)
		{
			GetOwnerByDataObject(DataObject.GetAt(i)).ResetUniqueIds();
		}
		if (HasFieldObjects())
		{
			List<SchBasicContainer> fieldObjects = new List<SchBasicContainer>();
			GetFieldObjects(fieldObjects);
			foreach (SchBasicContainer item in fieldObjects)
			{
				item.ResetUniqueIds();
			}
		}
	}

	public override void IncrementString(string? incStringA, string? incStringB, bool removeLeadingZero)
	{
		// Null increment strings become empty before they are passed to each direct child.
		incStringA = incStringA ?? string.Empty;
		incStringB = incStringB ?? string.Empty;
		int childCount = DataObject.Count();
		for (int i = 0; i < childCount; i++)
		{
			GetOwnerByDataObject(DataObject.GetAt(i)).IncrementString(incStringA, incStringB, removeLeadingZero);
		}
	}
}
