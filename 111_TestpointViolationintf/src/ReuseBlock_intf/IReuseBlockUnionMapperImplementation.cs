/*
 * Defines the IUnknown-based COM interface for an object that translates a source union ID into a
 * target union ID. It is set up from a source union list, a target board and a parent union ID.
 * Its InitAfterCreation takes arguments, so it is a new overload in its own vtable slot rather
 * than a redeclaration of the base's parameterless one.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace ReuseBlock_intf;

[ComVisible(true), Guid("b8bca747-802d-57c7-8c74-06a20ca4b09a"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IReuseBlockUnionMapperImplementation : BaseImplementation_intf.IBaseImplementation
{
    new nint GetOrCreateNativeWrapper();
    new void SetNativeWrapper(nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new object GetOrCreateManagedWrapper();
    new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    void InitAfterCreation(
        [In, MarshalAs(UnmanagedType.Interface)] IPCB_UnionList argSourceUnions,
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argTargetBoard,
        int argParentUnionID);
    int GetTargetUnionID(int argSourceID);
}
