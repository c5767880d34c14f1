/*
 * Declares a COM-visible, IUnknown-based contract for a 3D document selection filter. It repeats
 * every member of IPcbDocumentSelectionFilterImplementation in the same order, because a COM
 * interop vtable holds only the members an interface declares itself, and slot order must match
 * the implementing side. Its members pair the object with native and managed wrappers, expose
 * filter flags and selection objects, and query or set selectability. Every boolean crosses as a
 * single byte.
 */
using System;
using System.Runtime.InteropServices;
namespace TSelectedObjectsClass_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("ef9d1e9e-b91b-5939-8b8b-b2cbc4464a9e")]
    public interface IPcbDocument3DSelectionFilterImplementation : TSelectedObjectsClass_intf.IPcbDocumentSelectionFilterImplementation
    {
        /// <summary>
        /// The native wrapper travels as a raw IntPtr, while the managed one travels as an untyped
        /// COM interface pointer.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation();
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_BoardPlaningModeAndRF20();
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_IgnoreAlwaysSelectable();
        /// <summary>
        /// Indexed counterpart of GetProperty_SelectionObjectsCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IPCB_SelectionObject GetProperty_SelectionObjects(int argIndex);
        int GetProperty_SelectionObjectsCount();
        [return: MarshalAs(UnmanagedType.Interface)] RT_ThreeStatesSettingStorage.IUserThreeStatesSettingStorage GetProperty_ThreeStatesSettings();
        void SetProperty_BoardPlaningModeAndRF20([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPropertyIgnoreAlwaysSelectable([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool IsSelectionAllowed([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)] bool GetIsSelectable(int argSelectionObjectId);
        void SetIsSelectable(int argSelectionObjectId, [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetIsSelectableForAll([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
