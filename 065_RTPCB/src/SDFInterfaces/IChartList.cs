/*
 * Redeclares the list interface for charts so that its COM vtable matches the native layout, and
 * adds a typed accessor that returns an item as IPrimitive.
 */
using System;
using System.Runtime.InteropServices;
using BasicTypes;

namespace SDFInterfaces
{
	/// <summary>
	/// .NET COM interop does not carry a base interface's slots into a derived IUnknown interface,
	/// so each inherited member is restated with new, in vtable order.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("257DC79B-3CDF-47BE-9E17-E21C9DCF672A")]
	public interface IChartList : IPrimitiveList
	{
		/// <summary>
		/// These seventeen placeholders, numbered 0 to 16, mirror the seventeen named list
		/// operations below in the same order and only occupy vtable slots, so the named methods
		/// land at the offsets the native side expects; removing any placeholder shifts every later
		/// slot.
		/// </summary>
		new void DoNotUse_Get_0();
		new void DoNotUse_GetCapacity_1();
		new void DoNotUse_GetCount_2();
		new void DoNotUse_Put_3();
		new void DoNotUse_SetCapacity_4();
		new void DoNotUse_SetCount_5();
		new void DoNotUse_Clear_6();
		new void DoNotUse_Delete_7();
		new void DoNotUse_Exchange_8();
		new void DoNotUse_First_9();
		new void DoNotUse_IndexOf_10();
		new void DoNotUse_Add_11();
		new void DoNotUse_Insert_12();
		new void DoNotUse_Last_13();
		new void DoNotUse_Remove_14();
		new void DoNotUse_Lock_15();
		new void DoNotUse_Unlock_16();

        /// <summary>
        /// Items travel as plain object interface pointers; GetProperty_Primitive at the end
        /// returns one as IPrimitive instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
		new object Get_IPrimitiveList(int argIndex);
        new int GetCapacity_IPrimitiveList();
        new int GetCount_IPrimitiveList();
        new void Put_IPrimitiveList(int argIndex, [MarshalAs(UnmanagedType.Interface), In] object argItem);
        new void SetCapacity_IPrimitiveList(int argNewCapacity);
        new void SetCount_IPrimitiveList(int argNewCount);
        new void Clear_IPrimitiveList();
        new void Delete_IPrimitiveList(int argIndex);
        new void Exchange_IPrimitiveList(int argIndex1, int argIndex2);

        [return: MarshalAs(UnmanagedType.Interface)]
        new object First_IPrimitiveList();
        new int IndexOf_IPrimitiveList([MarshalAs(UnmanagedType.Interface), In] object argItem);
        new int Add_IPrimitiveList([MarshalAs(UnmanagedType.Interface), In] object argItem);
        new void Insert_IPrimitiveList(int argIndex, [MarshalAs(UnmanagedType.Interface), In] object argItem);

        [return: MarshalAs(UnmanagedType.Interface)]
        new object Last_IPrimitiveList();
        /// <summary>
        /// Remove takes an item and returns an int, like IndexOf and Add, while Delete takes an
        /// index.
        /// </summary>
        new int Remove_IPrimitiveList([MarshalAs(UnmanagedType.Interface), In] object argItem);
        /// <summary>
        /// Lock and Unlock are separate calls with no arguments, so the caller has to pair them.
        /// </summary>
        new void Lock_IPrimitiveList();
        new void Unlock_IPrimitiveList();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitive GetProperty_Primitive(int argIndex);
    }
}
