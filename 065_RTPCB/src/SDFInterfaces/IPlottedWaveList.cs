/*
 * Declares the COM vtable layout for a list of plotted waves, extending IWaveList. It restates the
 * primitive-list sequence, placeholders first and then the IPrimitiveList operations, in the same
 * order that IPrimitiveList declares them. It then appends three typed getters that return the
 * entry at an index as a primitive, a wave or a plotted wave. In the generic operations, items
 * cross as plain COM interfaces typed as object, so callers needing a specific type use the typed
 * getters.
 */
using rt_basic;
using Rt_SimView;
using RT_VCLCallerInterface;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    /// <summary>
    /// The Guid differs from IPrimitiveList's, so this interface is queried separately even though
    /// it shares the same leading slots.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("AAD487E6-304E-477A-82C8-85321DF22993")]
    public interface IPlottedWaveList : IWaveList
    {
        /// <summary>
        /// These seventeen placeholders match, one for one, the seventeen that open IPrimitiveList,
        /// so every operation after them lands on the same slot.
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
        /// The int parameters here carry no explicit I4 marshalling, unlike IPrimitiveList, but int
        /// already marshals as a four-byte integer, so the slot signatures agree.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object Get_IPrimitiveList(int argIndex);
        new int GetCapacity_IPrimitiveList();
        new int GetCount_IPrimitiveList();
        new void Put_IPrimitiveList(int argIndex, [In][MarshalAs(UnmanagedType.Interface)] object argItem);
        new void SetCapacity_IPrimitiveList(int argNewCapacity);
        new void SetCount_IPrimitiveList(int argNewCount);
        new void Clear_IPrimitiveList();
        new void Delete_IPrimitiveList(int argIndex);
        new void Exchange_IPrimitiveList(int argIndex1, int argIndex2);
        [return: MarshalAs(UnmanagedType.Interface)]
        new object First_IPrimitiveList();
        new int IndexOf_IPrimitiveList([In][MarshalAs(UnmanagedType.Interface)] object argItem);
        new int Add_IPrimitiveList([In][MarshalAs(UnmanagedType.Interface)] object argItem);
        new void Insert_IPrimitiveList(int argIndex, [In][MarshalAs(UnmanagedType.Interface)] object argItem);
        [return: MarshalAs(UnmanagedType.Interface)]
        new object Last_IPrimitiveList();
        new int Remove_IPrimitiveList([In][MarshalAs(UnmanagedType.Interface)] object argItem);
        new void Lock_IPrimitiveList();
        new void Unlock_IPrimitiveList();

        #region Properties
        /// <summary>
        /// The three typed getters share the same int index and differ only in the interface type
        /// they return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitive GetProperty_Primitive(int argIndex); // read only
        [return: MarshalAs(UnmanagedType.Interface)]
        IWave GetProperty_Wave(int argIndex); // read only
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlottedWave GetProperty_PlottedWave(int argIndex); // read only
        #endregion
    }
}
