/*
 * Declares the COM vtable layout for a list of primitives, extending IInterfaceList. It opens with
 * seventeen placeholder slots, followed by indexed list operations in their own order. Items are
 * passed and returned as untyped COM interfaces, and GetProperty_Primitive returns an entry typed
 * as IPrimitive. Index and count arguments are explicitly marshalled as four-byte integers.
 */
using rt_basic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F01990C6-3A6A-4364-A763-15B456F0875B")]
    public interface IPrimitiveList : IInterfaceList
    {
        /// <summary>
        /// These placeholders occupy the leading slots with parameterless declarations. The usable
        /// list operations follow them and must keep their positions.
        /// </summary>
        void DoNotUse_Get_0();
        void DoNotUse_GetCapacity_1();
        void DoNotUse_GetCount_2();
        void DoNotUse_Put_3();
        void DoNotUse_SetCapacity_4();
        void DoNotUse_SetCount_5();
        void DoNotUse_Clear_6();
        void DoNotUse_Delete_7();
        void DoNotUse_Exchange_8();
        void DoNotUse_First_9();
        void DoNotUse_IndexOf_10();
        void DoNotUse_Add_11();
        void DoNotUse_Insert_12();
        void DoNotUse_Last_13();
        void DoNotUse_Remove_14();
        void DoNotUse_Lock_15();
        void DoNotUse_Unlock_16();
        // Functions
        [return: MarshalAs(UnmanagedType.Interface)]
        object Get_IPrimitiveList([In][MarshalAs(UnmanagedType.I4)] int argIndex);
        /// <summary>
        /// Capacity and count are separate values with separate setters.
        /// </summary>
        int GetCapacity_IPrimitiveList();
        int GetCount_IPrimitiveList();
        /// <summary>
        /// Put writes an item at an existing index. Insert takes an index and an item, and Add
        /// returns an int.
        /// </summary>
        void Put_IPrimitiveList([In][MarshalAs(UnmanagedType.I4)] int argIndex, [In][MarshalAs(UnmanagedType.Interface)] object argItem);
        void SetCapacity_IPrimitiveList([In][MarshalAs(UnmanagedType.I4)] int argNewCapacity);
        void SetCount_IPrimitiveList([In][MarshalAs(UnmanagedType.I4)] int argNewCount);
        void Clear_IPrimitiveList();
        void Delete_IPrimitiveList([In][MarshalAs(UnmanagedType.I4)] int argIndex);
        /// <summary>
        /// Exchange swaps the entries at two indices given in one call.
        /// </summary>
        void Exchange_IPrimitiveList([In][MarshalAs(UnmanagedType.I4)] int argIndex1, [In][MarshalAs(UnmanagedType.I4)] int argIndex2);
        [return: MarshalAs(UnmanagedType.Interface)]
        object First_IPrimitiveList();
        [return: MarshalAs(UnmanagedType.I4)]
        int IndexOf_IPrimitiveList([In][MarshalAs(UnmanagedType.Interface)] object argItem);
        [return: MarshalAs(UnmanagedType.I4)]
        int Add_IPrimitiveList([In][MarshalAs(UnmanagedType.Interface)] object argItem);
        void Insert_IPrimitiveList([In][MarshalAs(UnmanagedType.I4)] int argIndex, [In][MarshalAs(UnmanagedType.Interface)] object argItem);
        [return: MarshalAs(UnmanagedType.Interface)]
        object Last_IPrimitiveList();
        /// <summary>
        /// Remove takes the item itself rather than an index, and returns an int. Delete removes by
        /// index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int Remove_IPrimitiveList([In][MarshalAs(UnmanagedType.Interface)] object argItem);
        /// <summary>
        /// Lock and Unlock are declared as a pair in adjacent slots.
        /// </summary>
        void Lock_IPrimitiveList();
        void Unlock_IPrimitiveList();

        #region Properties
        /// <summary>
        /// This typed getter is the only member after the generic operations.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitive GetProperty_Primitive(int argIndex); // read only
        #endregion
    }
}
