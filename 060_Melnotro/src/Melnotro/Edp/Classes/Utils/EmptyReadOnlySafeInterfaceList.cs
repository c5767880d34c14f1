/*
 * Provides a list that is always empty and rejects every change. Reads report a count and capacity
 * of 0 and IndexOf returns -1. Element access throws the shared no-elements exception, each
 * mutator throws the read-only exception, and Lock and Unlock do nothing. The DoNotUse members of
 * both interfaces are explicit implementations with empty bodies that only fill those interface
 * members.
 */
using RT_SafeInterfaceList;
using rt_basic;

namespace Melnotro.Edp.Classes.Utils
{
	/// <summary>
	/// For situations where an empty, read-only <see cref="ISafeInterfaceList"/> is required.
	/// </summary>
	public class EmptyReadOnlySafeInterfaceList : ISafeInterfaceList, IInterfaceList
	{
		void IInterfaceList.DoNotUse_Get_0()
		{
		}

		void ISafeInterfaceList.DoNotUse_GetCapacity_1()
		{
		}

		void ISafeInterfaceList.DoNotUse_GetCount_2()
		{
		}

		void ISafeInterfaceList.DoNotUse_Put_3()
		{
		}

		void ISafeInterfaceList.DoNotUse_SetCapacity_4()
		{
		}

		void ISafeInterfaceList.DoNotUse_SetCount_5()
		{
		}

		void ISafeInterfaceList.DoNotUse_Clear_6()
		{
		}

		void ISafeInterfaceList.DoNotUse_Delete_7()
		{
		}

		void ISafeInterfaceList.DoNotUse_Exchange_8()
		{
		}

		void ISafeInterfaceList.DoNotUse_First_9()
		{
		}

		void ISafeInterfaceList.DoNotUse_IndexOf_10()
		{
		}

		void ISafeInterfaceList.DoNotUse_Add_11()
		{
		}

		void ISafeInterfaceList.DoNotUse_Insert_12()
		{
		}

		void ISafeInterfaceList.DoNotUse_Last_13()
		{
		}

		void ISafeInterfaceList.DoNotUse_Remove_14()
		{
		}

		void ISafeInterfaceList.DoNotUse_Lock_15()
		{
		}

		void ISafeInterfaceList.DoNotUse_Unlock_16()
		{
		}

		/// <summary>
		/// With no elements every index is out of range, so the accessor throws instead of
		/// returning null.
		/// </summary>
		public object? Get_ISafeInterfaceList(int index)
		{
			throw SafeInterfaceList.NoElementsException();
		}

		public int GetCapacity_ISafeInterfaceList()
		{
			return 0;
		}

		public int GetCount_ISafeInterfaceList()
		{
			return 0;
		}

		/// <summary>
		/// Mutators throw even when the call would leave the list unchanged, such as SetCount(0) or
		/// Clear.
		/// </summary>
		public void Put_ISafeInterfaceList(int index, object? item)
		{
			throw SafeInterfaceList.ReadOnlyException();
		}

		public void SetCapacity_ISafeInterfaceList(int newCapacity)
		{
			throw SafeInterfaceList.ReadOnlyException();
		}

		public void SetCount_ISafeInterfaceList(int newCount)
		{
			throw SafeInterfaceList.ReadOnlyException();
		}

		public void Clear_ISafeInterfaceList()
		{
			throw SafeInterfaceList.ReadOnlyException();
		}

		public void Delete_ISafeInterfaceList(int index)
		{
			throw SafeInterfaceList.ReadOnlyException();
		}

		public void Exchange_ISafeInterfaceList(int index1, int index2)
		{
			throw SafeInterfaceList.ReadOnlyException();
		}

		public object? First_ISafeInterfaceList()
		{
			throw SafeInterfaceList.NoElementsException();
		}

		/// <summary>
		/// -1 is the not-found answer for every item, null included.
		/// </summary>
		public int IndexOf_ISafeInterfaceList(object? item)
		{
			return -1;
		}

		public int Add_ISafeInterfaceList(object? item)
		{
			throw SafeInterfaceList.ReadOnlyException();
		}

		public void Insert_ISafeInterfaceList(int index, object? item)
		{
			throw SafeInterfaceList.ReadOnlyException();
		}

		public object? Last_ISafeInterfaceList()
		{
			throw SafeInterfaceList.NoElementsException();
		}

		/// <summary>
		/// Unlike IndexOf, Remove throws instead of reporting a miss, because any removal counts as
		/// a change.
		/// </summary>
		public int Remove_ISafeInterfaceList(object? item)
		{
			throw SafeInterfaceList.ReadOnlyException();
		}

		/// <summary>
		/// Nothing can change, so locking has no state to guard and both calls return at once.
		/// </summary>
		public void Lock_ISafeInterfaceList()
		{
		}

		public void Unlock_ISafeInterfaceList()
		{
		}

		/// <summary>
		/// The two interfaces declare DoNotUse members with the same names, so each interface gets
		/// its own empty explicit implementation.
		/// </summary>
		void ISafeInterfaceList.DoNotUse_Get_0()
		{
		}

		void IInterfaceList.DoNotUse_GetCapacity_1()
		{
		}

		void IInterfaceList.DoNotUse_GetCount_2()
		{
		}

		void IInterfaceList.DoNotUse_Put_3()
		{
		}

		void IInterfaceList.DoNotUse_SetCapacity_4()
		{
		}

		void IInterfaceList.DoNotUse_SetCount_5()
		{
		}

		void IInterfaceList.DoNotUse_Clear_6()
		{
		}

		void IInterfaceList.DoNotUse_Delete_7()
		{
		}

		void IInterfaceList.DoNotUse_Exchange_8()
		{
		}

		void IInterfaceList.DoNotUse_First_9()
		{
		}

		void IInterfaceList.DoNotUse_IndexOf_10()
		{
		}

		void IInterfaceList.DoNotUse_Add_11()
		{
		}

		void IInterfaceList.DoNotUse_Insert_12()
		{
		}

		void IInterfaceList.DoNotUse_Last_13()
		{
		}

		void IInterfaceList.DoNotUse_Remove_14()
		{
		}

		void IInterfaceList.DoNotUse_Lock_15()
		{
		}

		void IInterfaceList.DoNotUse_Unlock_16()
		{
		}
	}
}
