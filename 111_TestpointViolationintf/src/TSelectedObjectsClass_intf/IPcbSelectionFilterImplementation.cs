/*
 * Declares the COM-visible, IUnknown-based base contract for PCB selection filters, which the
 * document, 3D document and library filter interfaces each extend and repeat member for member. It
 * groups wrapper management, disposal and post-creation setup with flag properties, an indexed
 * list of selection objects and three-state settings. It also holds selectability checks for
 * primitives and for selection object ids.
 */
using System;
using System.Runtime.InteropServices;
namespace TSelectedObjectsClass_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("e6ac6391-301c-57a8-88b6-f7029c0f6313")]
    public interface IPcbSelectionFilterImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Member order defines the COM vtable slots, so the derived interfaces and the
        /// implementing object must list these members in this exact sequence.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation();
        /// <summary>
        /// Each boolean getter and setter below marshals as a single byte rather than a four-byte
        /// BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_BoardPlaningModeAndRF20();
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_IgnoreAlwaysSelectable();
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
