using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RT_SafeInterfaceList;
using rt_basic;

namespace Melnotro.Edp.Classes.Utils
{
	/// <summary>
	/// A managed <see cref="ISafeInterfaceList"/> over a list of objects, handed to the host and to
	/// the data model wherever they fill or read a list of interfaces. The DoNotUse slots only fill
	/// the interface layout and throw <see cref="NotSupportedException"/>.
	/// </summary>
	public class SafeInterfaceList : ISafeInterfaceList, IInterfaceList
	{
		private readonly List<object> items;

		public SafeInterfaceList() : this(null)
		{
		}

		/// <summary>
		/// The list given is used as the store itself, not copied; null starts an empty list.
		/// </summary>
		public SafeInterfaceList(List<object> objectList)
		{
			items = objectList ?? new List<object>();
		}

		internal static Exception NoElementsException() => new InvalidOperationException("The list has no elements.");

		internal static Exception ReadOnlyException() => new NotSupportedException("The list is read-only.");

		/// <summary>
		/// This list's items of type <typeparamref name="T"/>, in list order.
		/// </summary>
		public IEnumerable<T> GetItems<T>() => GetItems<T>(this);

		/// <summary>
		/// The items of the list that are of type <typeparamref name="T"/>, in list order; none for a null list.
		/// </summary>
		public static IEnumerable<T> GetItems<T>(ISafeInterfaceList list)
		{
			if (list == null)
				yield break;

			for (int i = 0, count = list.GetCount_ISafeInterfaceList(); i < count; i++)
			{
				if (list.Get_ISafeInterfaceList(i) is T item)
					yield return item;
			}
		}

		public static SafeInterfaceList FromEnumerable<T>(IEnumerable<T> items)
		{
			return new SafeInterfaceList(items?.Cast<object>().ToList());
		}

		/// <summary>
		/// A read-only list of the given items; an empty one when there are none.
		/// </summary>
		public static ISafeInterfaceList ReadOnlyTyped<T>(IEnumerable<T> items)
		{
			if (items == null || !items.Any())
				return new EmptyReadOnlySafeInterfaceList();

			return new ReadOnlySafeInterfaceList(items.Cast<object>().ToList());
		}

		public object Get_ISafeInterfaceList(int index) => items[index];

		public int GetCapacity_ISafeInterfaceList() => items.Capacity;

		public int GetCount_ISafeInterfaceList() => items.Count;

		public virtual void Put_ISafeInterfaceList(int index, object item) => items[index] = item;

		public virtual void SetCapacity_ISafeInterfaceList(int newCapacity) => items.Capacity = Math.Max(newCapacity, items.Count);

		public virtual void SetCount_ISafeInterfaceList(int newCount)
		{
			if (newCount < 0)
				throw new ArgumentOutOfRangeException(nameof(newCount));

			if (newCount < items.Count)
				items.RemoveRange(newCount, items.Count - newCount);
			else
				items.AddRange(Enumerable.Repeat<object>(null, newCount - items.Count));
		}

		public virtual void Clear_ISafeInterfaceList() => items.Clear();

		public virtual void Delete_ISafeInterfaceList(int index) => items.RemoveAt(index);

		public virtual void Exchange_ISafeInterfaceList(int index1, int index2)
		{
			var item = items[index1];
			items[index1] = items[index2];
			items[index2] = item;
		}

		public object First_ISafeInterfaceList() => items.Count > 0 ? items[0] : throw NoElementsException();

		public int IndexOf_ISafeInterfaceList(object item) => items.IndexOf(item);

		public virtual int Add_ISafeInterfaceList(object item)
		{
			items.Add(item);
			return items.Count - 1;
		}

		public virtual void Insert_ISafeInterfaceList(int index, object item) => items.Insert(index, item);

		public object Last_ISafeInterfaceList() => items.Count > 0 ? items[items.Count - 1] : throw NoElementsException();

		/// <summary>
		/// Removes the first occurrence and returns the index it had, or -1 when the item is not in the list.
		/// </summary>
		public virtual int Remove_ISafeInterfaceList(object item)
		{
			var index = items.IndexOf(item);
			if (index >= 0)
				items.RemoveAt(index);
			return index;
		}

		/// <summary>
		/// Lock and Unlock bracket a use of the list from several threads; every Lock needs its Unlock
		/// on the same thread.
		/// </summary>
		public void Lock_ISafeInterfaceList() => Monitor.Enter(items);

		public void Unlock_ISafeInterfaceList() => Monitor.Exit(items);

		void ISafeInterfaceList.DoNotUse_Get_0() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_GetCapacity_1() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_GetCount_2() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_Put_3() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_SetCapacity_4() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_SetCount_5() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_Clear_6() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_Delete_7() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_Exchange_8() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_First_9() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_IndexOf_10() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_Add_11() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_Insert_12() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_Last_13() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_Remove_14() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_Lock_15() => throw new NotSupportedException();
		void ISafeInterfaceList.DoNotUse_Unlock_16() => throw new NotSupportedException();

		void IInterfaceList.DoNotUse_Get_0() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_GetCapacity_1() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_GetCount_2() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_Put_3() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_SetCapacity_4() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_SetCount_5() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_Clear_6() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_Delete_7() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_Exchange_8() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_First_9() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_IndexOf_10() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_Add_11() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_Insert_12() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_Last_13() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_Remove_14() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_Lock_15() => throw new NotSupportedException();
		void IInterfaceList.DoNotUse_Unlock_16() => throw new NotSupportedException();

		/// <summary>
		/// The list <see cref="ReadOnlyTyped{T}"/> returns: reads pass through, every change throws.
		/// </summary>
		private sealed class ReadOnlySafeInterfaceList : SafeInterfaceList
		{
			public ReadOnlySafeInterfaceList(List<object> items) : base(items)
			{
			}

			public override void Put_ISafeInterfaceList(int index, object item) => throw ReadOnlyException();
			public override void SetCapacity_ISafeInterfaceList(int newCapacity) => throw ReadOnlyException();
			public override void SetCount_ISafeInterfaceList(int newCount) => throw ReadOnlyException();
			public override void Clear_ISafeInterfaceList() => throw ReadOnlyException();
			public override void Delete_ISafeInterfaceList(int index) => throw ReadOnlyException();
			public override void Exchange_ISafeInterfaceList(int index1, int index2) => throw ReadOnlyException();
			public override int Add_ISafeInterfaceList(object item) => throw ReadOnlyException();
			public override void Insert_ISafeInterfaceList(int index, object item) => throw ReadOnlyException();
			public override int Remove_ISafeInterfaceList(object item) => throw ReadOnlyException();
		}
	}
}
