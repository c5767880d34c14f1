/*
 * Declares a COM interface for a selection history that can be enabled or disabled, stepped
 * backward and forward, and extended through AddEntry. Like the other implementation interfaces,
 * it pairs native and managed wrapper accessors with a dispose call that takes a flag about the
 * native wrapper.
 */
using System;
using System.Runtime.InteropServices;

using Datalib0_intf;
using BaseImplementation_intf;

namespace SelectionHistory_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5eb73c62-62bd-5d79-b3d9-a6cb1463560b")]
    public interface ISelectionHistoryImplementation : IBaseImplementation
    {
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argOwnerBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetEnabled();
        void SetEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void GoBack();
        void GoForward();
        void AddEntry();
    }
}
