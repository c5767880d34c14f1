/*
 * Declares a COM-visible contract for managing smart union objects: registering and deregistering
 * them, looking them up by ID or index, enumerating them or copying them into an array, filtering
 * a hit collection, and receiving notifications when primitives are added or removed. Because the
 * interface is IUnknown-based, callers bind to it only through its vtable, so the order of its
 * members is its binary layout and must stay fixed.
 */
using System;
using System.Runtime.InteropServices;

namespace SmartUnionManager_intf
{
    [ComVisible(true)]
    [Guid("71ed1919-5669-51d8-83c7-828963a49c35")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISmartUnionManagerImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The native wrapper crosses as a raw IntPtr with no marshalling, so this signature does
        /// not say who frees it.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        void SetNativeWrapper(IntPtr argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// I1 marshals the flag as a single byte instead of the default four-byte Win32 BOOL, and
        /// both sides must agree on that size.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void RegisterUnion([MarshalAs(UnmanagedType.Interface)][In] SmartUnionObject_intf.ISmartUnionObjectImplementation argUnion);
        void DeRegisterUnion([MarshalAs(UnmanagedType.Interface)][In] SmartUnionObject_intf.ISmartUnionObjectImplementation argUnion);
        /// <summary>
        /// Managed callers can overload by name, but over COM each overload takes its own vtable
        /// slot.
        /// </summary>
        void DeRegisterUnion(int argUnionID);
        [return: MarshalAs(UnmanagedType.Interface)]
        SmartUnionObject_intf.ISmartUnionObjectImplementation GetSmartUnionByID(int argUnionID, [MarshalAs(UnmanagedType.I1)] bool argSearchRigidRoot);
        [return: MarshalAs(UnmanagedType.Interface)]
        SmartUnionObject_intf.ISmartUnionObjectImplementation GetSmartUnionByIndex(int argUnionID);
        void FilterHitCollection([MarshalAs(UnmanagedType.Interface)] ref AbstractContainer_intf.IContainerImplementation argHitCollection);
        void NotifyPrimitiveRemoval([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void NotifyPrimitiveAdding([MarshalAs(UnmanagedType.Interface)][In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        SmartUnionObjectImplementationEnumerator_intf.ISmartUnionObjectImplementationEnumerator GetEnumerator();
        [return: MarshalAs(UnmanagedType.Interface)]
        DynSmartUnionObjectImplementationArray_intf.IDynSmartUnionObjectImplementationArray ToArray();
        int Items_Count();
        [return: MarshalAs(UnmanagedType.Interface)]
        SmartUnionObject_intf.ISmartUnionObjectImplementation GetItemsByIndex(int argIndex);

    }
}
