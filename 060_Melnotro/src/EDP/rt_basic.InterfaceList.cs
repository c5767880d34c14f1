/*
 * Exposes an interface list to COM by forwarding every rt_basic.IInterfaceList operation to an
 * IInterfaceListAdapter created once per instance. Because ClassInterfaceType.None is set, COM
 * clients see only the implemented interface, not a generated class interface. The wrapper keeps
 * no state of its own, so counts, capacity, locking and item storage all live in the adapter.
 */
using System;
using System.Runtime.InteropServices;
using RT_InterfaceListAdapter;
using static Basic.DotNetHelpers;
using DXP;

namespace EDP
{
	/// <summary>
	/// An interface class list contains interface references.
	/// </summary>
	[ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class InterfaceList : rt_basic.IInterfaceList
    {
		/// <summary>
		/// Created in the constructor and never replaced; every public member calls straight
		/// through to it, including Lock and Unlock, so any rule about pairing them belongs to the
		/// adapter.
		/// </summary>
		private readonly IInterfaceListAdapter adapter;

        public InterfaceList() 
        {
            adapter = Factory.CreateInterfaceListAdapter();
        }

		/// <summary>
		/// Index ranges and out-of-range behaviour are decided by the adapter, not checked here.
		/// </summary>
		public Object Get(Int32 argIndex) => adapter.Get(argIndex);

        public Int32 GetCapacity() => adapter.GetCapacity();

        public Int32 GetCount() => adapter.GetCount();

        public void Put(Int32 argIndex, Object argItem) => adapter.Put(argIndex, argItem);

        public void SetCapacity(Int32 argNewCapacity) => adapter.SetCapacity(argNewCapacity);

        public void SetCount(Int32 argNewCount) => adapter.SetCount(argNewCount);

        public void Clear() => adapter.Clear();

        public void Delete(Int32 argIndex) => adapter.Delete(argIndex);

        public void Exchange(Int32 argIndex1, Int32 argIndex2) => adapter.Exchange(argIndex1, argIndex2);

        public Object First() => adapter.First();

        public Int32 IndexOf(Object argItem) => adapter.IndexOf(argItem);

        public Int32 Add(Object argItem) => adapter.Add(argItem);

        public void Insert(Int32 argIndex, Object argItem) => adapter.Insert(argIndex, argItem);

        public Object Last() => adapter.Last();

        public Int32 Remove(Object argItem) => adapter.Remove(argItem);

        public void Lock() => adapter.Lock();

        public void Unlock() => adapter.Unlock();

        /// <summary>
        /// Returns whatever the adapter hands back, not this wrapper object.
        /// </summary>
        public rt_basic.IInterfaceList AsInterfaceList() => adapter.AsInterfaceList();

        /// <summary>
        /// The DoNotUse members are explicit implementations whose numeric suffixes 0 to 16 follow
        /// the order of the seventeen public methods from Get to Unlock; callers that reach them
        /// through the interface get NotSupportedException.
        /// </summary>
        void rt_basic.IInterfaceList.DoNotUse_Get_0() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_GetCapacity_1() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_GetCount_2() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_Put_3() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_SetCapacity_4() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_SetCount_5() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_Clear_6() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_Delete_7() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_Exchange_8() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_First_9() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_IndexOf_10() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_Add_11() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_Insert_12() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_Last_13() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_Remove_14() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_Lock_15() { throw new NotSupportedException(); }

        void rt_basic.IInterfaceList.DoNotUse_Unlock_16() { throw new NotSupportedException(); }
    }
}
