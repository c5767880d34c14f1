/*
 * Declares a COM-visible, IUnknown-based contract for a set of selected primitives tied to an
 * owner board, which is passed to InitAfterCreation. Callers pass single primitives to Add,
 * Delete, Includes and SingleObject, and read members by Count and At. They can also snapshot or
 * restore the set through containers and use BeginUpdate and EndUpdate. The contract also exposes
 * a filter-disabled flag, a cursor choice for a graphical view, and the selected nets.
 */
using System;
using System.Runtime.InteropServices;
namespace TSelectedObjectsClass_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0cc7e1be-8edf-5e93-86d9-51e18d64e35c")]
    public interface ISelectedObjectsImplementation : BaseImplementation_intf.IBaseImplementation
    {
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argOwnerBoard);
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_FilterDisabled();
        void SetProperty_FilterDisabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void Clear();
        void BatchClear();
        void Flush();
        void SingleObject([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        void Add([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        void Delete([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)] bool Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        void SetState([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argList);
        /// <summary>
        /// GetState receives its container as an input interface pointer, so the caller must supply
        /// the list object rather than get one back.
        /// </summary>
        void GetState([In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argOutList);
        /// <summary>
        /// Cursor coordinates arrive as two ints, and the result is a 16-bit value.
        /// </summary>
        Int16 GetState_AppropriateCursor(int argCursorX, int argCursorY, [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);
        [return: MarshalAs(UnmanagedType.I1)] bool EditingHandlesEnabled();
        int Count();
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation At(int argIndex);
        void BeginUpdate();
        void EndUpdate();
        int GetState_NetsCount();
        /// <summary>
        /// Unlike GetState, this method returns the nets container through an out parameter
        /// alongside an int result.
        /// </summary>
        int GetState_SelectedNets([MarshalAs(UnmanagedType.Interface)] out AbstractContainer_intf.IContainerImplementation argSelectedNets);
    }
}
