/*
 * Declares a COM-visible, IUnknown-based contract for a PCB library selection filter. It is a
 * sibling of the document filter: it shares the same base and the same member list in the same
 * order. Every member is redeclared because a COM interop vtable holds only what the interface
 * itself declares, and the slot order must line up with the object on the other side.
 */
using System;
using System.Runtime.InteropServices;
namespace TSelectedObjectsClass_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("c473709a-210e-50b8-a244-31aa9a38ba57")]
    public interface IPcbLibrarySelectionFilterImplementation : TSelectedObjectsClass_intf.IPcbSelectionFilterImplementation
    {
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// DoDispose's single flag is marshalled as one byte, matching every other boolean in this
        /// contract.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation();
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_BoardPlaningModeAndRF20();
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_IgnoreAlwaysSelectable();
        /// <summary>
        /// GetProperty_SelectionObjects takes a position and is read alongside
        /// GetProperty_SelectionObjectsCount; the result is a COM interface pointer.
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
