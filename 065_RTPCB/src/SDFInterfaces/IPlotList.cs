/*
 * Declares the COM list interface for plots. It starts with seventeen placeholder slots, then
 * restates the primitive-list operations under new names with `new`, and ends with two typed
 * accessors that return an element as IPrimitive or as IPlot. Being IUnknown-based, the vtable
 * follows declaration order, so these three groups must keep their sequence.
 */
using System;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E353715F-6C8A-4BE1-B61F-158EE8D9DA02")]
    public interface IPlotList : IPrimitiveList, rt_basic.IInterfaceList
    {
        /// <summary>
        /// These seventeen placeholders occupy the first slots, one for each list operation, so
        /// that the restated members below start at the correct vtable offset.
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
        /// <summary>
        /// COM interop does not carry inherited interface members into a derived interface's
        /// vtable, so the list operations are restated here with `new`, which hides any inherited
        /// member of the same name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object Get_IPrimitiveList(int argIndex);
        new int GetCapacity_IPrimitiveList();
        new int GetCount_IPrimitiveList();
        /// <summary>
        /// [In] marshals the item into the call only; no changes made to the reference are copied
        /// back to the caller.
        /// </summary>
        new void Put_IPrimitiveList(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] object argItem);
        new void SetCapacity_IPrimitiveList(int argNewCapacity);
        new void SetCount_IPrimitiveList(int argNewCount);
        new void Clear_IPrimitiveList();
        new void Delete_IPrimitiveList(int argIndex);
        new void Exchange_IPrimitiveList(int argIndex1, int argIndex2);
        [return: MarshalAs(UnmanagedType.Interface)]
        new object First_IPrimitiveList();
        new int IndexOf_IPrimitiveList([In, MarshalAs(UnmanagedType.Interface)] object argItem);
        new int Add_IPrimitiveList([In, MarshalAs(UnmanagedType.Interface)] object argItem);
        new void Insert_IPrimitiveList(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] object argItem);
        [return: MarshalAs(UnmanagedType.Interface)]
        new object Last_IPrimitiveList();
        new int Remove_IPrimitiveList([In, MarshalAs(UnmanagedType.Interface)] object argItem);
        new void Lock_IPrimitiveList();
        new void Unlock_IPrimitiveList();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitive GetProperty_Primitive(int argIndex);
        /// <summary>
        /// Returns the element at argIndex as IPlot, so callers avoid a cast from the untyped
        /// object that Get_IPrimitiveList returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlot GetProperty_Plot(int argIndex);
    }
}
