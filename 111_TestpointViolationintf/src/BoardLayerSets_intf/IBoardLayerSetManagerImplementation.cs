/*
 * Declares a COM-exposed contract, derived from IBaseImplementation, for a manager of named board
 * layer sets. Its members pair native and managed wrapper handles with disposal, set the manager
 * up from a board primitive and a view-configuration object, and create, update, remove, apply and
 * look up sets by name, position or layer set. It also covers parameter-list import and export and
 * a few properties.
 */
using System;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using Datalib0_intf;
using RT_PCB;

namespace BoardLayerSets_intf
{
    /// <summary>
    /// Because the interface is IUnknown-based, COM callers reach its methods as vtable slots in
    /// declaration order. Adding, removing or reordering members, overloads included, shifts every
    /// later slot. The fixed Guid is its interface identifier and must stay tied to this layout.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("be612fb8-a764-5389-8d65-e18a19107520")]
    public interface IBoardLayerSetManagerImplementation : IBaseImplementation
    {
        /// <summary>
        /// The native wrapper travels as a raw IntPtr, so the interop layer neither converts nor
        /// reference-counts it; the setter takes the same kind of value.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// This is marshaled as a COM interface pointer but typed as object, so managed callers
        /// must cast the result to the wrapper type they expect.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// UnmanagedType.I1 sends the flag as one byte, where zero is false, instead of the default
        /// interop Boolean layout. Every Boolean in this interface is marked the same way, and the
        /// native side must match.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);

        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] Object argViewConfigObject);

        void OnUpdateLayerSetFromViewConfiguration();

        Int32 NewLayerSet();

        /// <summary>
        /// Overloads such as this take their own slots, so each is reached by its position, not by
        /// name. TV7_LayerWrapper has no MarshalAs, so its type's default marshaling applies.
        /// </summary>
        Int32 NewLayerSet([In, MarshalAs(UnmanagedType.BStr)] String argSetName, [In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayers, [In] TV7_LayerWrapper argActive, [In, MarshalAs(UnmanagedType.I1)] Boolean argLocked, [In, MarshalAs(UnmanagedType.I1)] Boolean argCurrent, [In] Int32 argPosition);

        Int32 NewLayerSetFromVisible();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean RemoveLayerSet([In, MarshalAs(UnmanagedType.BStr)] String argSetName);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean UpdateLayerSet([In, MarshalAs(UnmanagedType.BStr)] String argSetName, [In] TV7_LayerWrapper argActive, [In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayers, [In, MarshalAs(UnmanagedType.I1)] Boolean argFromBot);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean UpdateLayerSet([In, MarshalAs(UnmanagedType.BStr)] String argSetName, [In, MarshalAs(UnmanagedType.BStr)] String argNewSetName, [In] TV7_LayerWrapper argActive, [In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayers, [In, MarshalAs(UnmanagedType.I1)] Boolean argFromBot);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean UpdateLayerSet([In, MarshalAs(UnmanagedType.BStr)] String argSetName, [In, MarshalAs(UnmanagedType.I1)] Boolean argFromBot);

        Int32 MakeCurrent([In] Int32 argPos);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ApplyLayerSet([In, MarshalAs(UnmanagedType.BStr)] String argSetName, [In, MarshalAs(UnmanagedType.I1)] Boolean argShowError);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ApplyCurrentLayerSet();

        Int32 GetCurrentLayerSetId();

        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void CreateLayerSetsDefaults();

        void UpdateLayerSets();

        TV7_LayerWrapper GetFirstLayerInSet([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        void UpdateCurrentLayerSet([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        void UpdateCurrentLayerSet();

        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardLayerSetImplementation FindBoardLayerSet([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Import_LayerSets();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Export_LayerSets();

        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardLayerSetImplementation GetCurrentLayerSet();

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetCurrentLayerSetName();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean CheckDefaultSetsForDuplicates([In, MarshalAs(UnmanagedType.BStr)] String argSetName);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean AllLayers_Contain(TV7_LayerWrapper argLayer);

        void GetLayersFromBoard();

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetLayerStringFromSet([In, MarshalAs(UnmanagedType.Interface)] IBoardLayerSetImplementation argLayerSet);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetLayerSetFromString([In, MarshalAs(UnmanagedType.BStr)] String argLayersStr);

        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardLayerSetImplementation GetLayerSetByName([In, MarshalAs(UnmanagedType.BStr)] String argSetName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardLayerSetImplementation GetLayerSetByPos([In] Int32 argPos);

        /// <summary>
        /// Name accessors are indexed by an Int32 position, like GetLayerSetByPos and MakeCurrent,
        /// and the valid range is left to the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetLayerSetName([In] Int32 argI);
        void SetLayerSetName([In] Int32 argI, [In, MarshalAs(UnmanagedType.BStr)] String argValue);

        Int32 GetCount();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_ShowDefaultSets();
        void SetProperty_ShowDefaultSets([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_AllowFlipChange();
        void SetProperty_AllowFlipChange([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);

        /// <summary>
        /// Board has only a getter here, while ShowDefaultSets and AllowFlipChange also have
        /// setters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_Board();

        [return: MarshalAs(UnmanagedType.Interface)]
        SafeListWrappers_intf.ISafeListWrapperLayerSet GetProperty_DefaultLayerSets();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean LayerSetExists([In, MarshalAs(UnmanagedType.BStr)] String argSetName);
    }
}
