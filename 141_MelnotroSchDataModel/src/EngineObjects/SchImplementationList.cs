/*
 * Holds implementations as contained objects. Add and remove go straight to the base container,
 * the text is fixed, and the save helpers expose the owner index and the protected save walk so
 * that another object can save this list.
 */
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using RT_SafeInterfaceList;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
	public class SchImplementationList : SchGraphicalObject
	{
		protected SchImplementationList(SchDataImplementationList dataObject)
			: base(dataObject)
		{
		}

		public static SchImplementationList Create(SchDataImplementationList dataObject)
		{
			SchImplementationList obj = new SchImplementationList(dataObject);
			obj.Init();
			return obj;
		}

		protected override SchBasicContainer CreateInstance(object dataObject)
		{
			return Create(dataObject as SchDataImplementationList);
		}

		public override TObjectId GetState_ObjectId()
		{
			return TObjectId.eImplementationsList;
		}

		public override string GetState_Text()
		{
			return "Implementation List";
		}

		public void AddImplementation(IImplementation implementation)
		{
			AddContainedObject(implementation);
		}

		public void RemoveImplementation(IImplementation implementation)
		{
			RemoveContainedObject(implementation);
		}

		/// <summary>
		/// Sets the owner index that AddAllForSave uses, so call it before AddAllForSave.
		/// </summary>
		public void SetOwnerIndexForSave(int index)
		{
			SetState_OwnerIndexForSave(index);
		}

		public int GetOwnerIndexForSave()
		{
			return GetState_OwnerIndexForSave();
		}

		/// <summary>
		/// Public entry to the protected AddAllToListForSave, with the same old and new lists.
		/// </summary>
		public void AddAllForSave(ISafeInterfaceList oldList, ISafeInterfaceList newList)
		{
			AddAllToListForSave(oldList, newList);
		}
	}
}
