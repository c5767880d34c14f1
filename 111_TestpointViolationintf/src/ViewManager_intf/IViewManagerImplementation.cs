/*
 * Declares a COM interface, reached only through IUnknown, with methods that take primitives,
 * nets, pin pairs, layers, coordinates and flags, each returning nothing or an interface pointer.
 * Native callers reach each method by its vtable slot. The declaration order, the redeclared base
 * members and the MarshalAs choices therefore form a binary contract with the native side. The
 * interface holds no state or logic; all behaviour belongs to the class that implements it.
 */
using System;
using System.Runtime.InteropServices;
namespace ViewManager_intf
{
    /// <summary>
    /// The Guid fixes the interface ID that QueryInterface matches on. InterfaceIsIUnknown gives a
    /// plain vtable with no IDispatch: the three IUnknown methods come first, then the members
    /// below in the order written. Inserting, removing or reordering a member shifts every later
    /// slot and breaks existing native callers.
    /// </summary>
    [ComVisible(true), Guid("3263c303-2c39-5547-8997-99940518d275"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewManagerImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The base-interface members are redeclared with new because .NET COM interop does not
        /// place inherited members in a derived interface's vtable. These five must stay first and
        /// in this order. nint is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one.
        /// </summary>
        new nint GetOrCreateNativeWrapper();
        new void SetNativeWrapper(nint argValue);
        /// <summary>
        /// The object is returned as a COM interface pointer instead of the default VARIANT
        /// marshaling for object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();
        new void SetManagedWrapper([MarshalAs(UnmanagedType.Interface)] [In] object argValue);
        /// <summary>
        /// UnmanagedType.I1 sends the flag as one byte instead of the two-byte VARIANT_BOOL that
        /// COM interfaces use by default. The native signature must agree, or the argument is
        /// misread.
        /// </summary>
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void StartTransparent([MarshalAs(UnmanagedType.I1)] bool argModalMode);
        void StopTransparent();
        void UpdateTransparent();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IServerDocument ServerDocument();
        void Enable();
        void Disable();
        void UpdateViews();
        void AddPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void DeletePrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ModifyPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LoadPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void GraphicallyInvalidatePrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void Export_ToScreen_Hide([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void Export_ToScreen_Show([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void Export_ToScreen_Invert([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// Both RT_PCB arguments travel by value with no MarshalAs, so their declared layouts must
        /// match the native parameters.
        /// </summary>
        void ScreenDisplay([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive, RT_PCB.TDisplay argMode, RT_PCB.TLogicalDrawingModeSet argLogicalMode);
        void FullUpdate();
        void FilterChanging();
        void SelectionChanged([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.I1)] bool argSelected);
        void CrossSelectPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.I1)] bool argSelected);
        void UpdateWindows();
        /// <summary>
        /// Each of the four length arguments is a long, which is 64 bits in both 32- and 64-bit
        /// processes, and the delay is a 64-bit double. [In] only states direction, since these
        /// value arguments are not copied back.
        /// </summary>
        void UpdateNetLength([MarshalAs(UnmanagedType.Interface)] [In] Netobj_intf.INetImplementation argNet, [In] long argNetLength, [In] long argManhettanLength, [In] long argEstimatedLength, [In] long argSignalLength, [In] double argSignalDelay);
        void InvalidateNet([MarshalAs(UnmanagedType.Interface)] [In] Netobj_intf.INetImplementation argNet);
        void UpdatePinPairs();
        void CreatePinPair([MarshalAs(UnmanagedType.Interface)] [In] PinPairs_intf.IPinPairImplementation argPinPair);
        /// <summary>
        /// COM has no overloading, so each of the four CreatePinPairs overloads takes its own slot
        /// in the order written, and the native side tells them apart only by position. The
        /// container form and the object form both marshal their argument as an interface pointer.
        /// </summary>
        void CreatePinPairs([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argPinPairs);
        /// <summary>
        /// The class name is marshaled as a BSTR, a length-prefixed COM string; a null string
        /// arrives as a null BSTR.
        /// </summary>
        void CreatePinPairs([MarshalAs(UnmanagedType.BStr)] [In] string argPinPairsClassName, [MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argPinPairs);
        void CreatePinPairs([MarshalAs(UnmanagedType.Interface)] [In] object argPinPairs);
        void CreatePinPairs([MarshalAs(UnmanagedType.BStr)] [In] string argPinPairsClassName, [MarshalAs(UnmanagedType.Interface)] [In] object argPinPairs);
        void SelectionBegin();
        void SelectionEnd();
        void SelectionBatchClear();
        void WindowExtentsChanged();
        void LayerStackChanged();
        void BoardOutlineChanged();
        void SheetChanged();
        void BoardOriginChanged();
        void InvalidateWindows();
        void ZoomAll([MarshalAs(UnmanagedType.I1)] bool argRecalculateMaxMin);
        /// <summary>
        /// The four coordinates are 32-bit ints and the two flags are single bytes, all passed in
        /// the order shown.
        /// </summary>
        void ZoomOnRect(int argx1, int argy1, int argx2, int argy2, [MarshalAs(UnmanagedType.I1)] bool argSmooth, [MarshalAs(UnmanagedType.I1)] bool argFrontSide);
        void ZoomOnBoundingRect([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ZoomOnNewDocument();
        void UpdateLayerTabs();
        void SetCurrentMode(RT_PCB.TDisplay argMode);
        void AdjustFilterContrast(xPCBTypes.TFilterContrastAdjustment argFilterContrastAdjustment);
        void BatchCrossSelect_Begin([MarshalAs(UnmanagedType.I1)] bool argShiftKeyDown);
        void BatchCrossSelect_End([MarshalAs(UnmanagedType.I1)] bool argShiftKeyDown);
        /// <summary>
        /// Begin, End and ForceEnd are three separate slots; the interface enforces no pairing
        /// between them, so any balancing rule rests with the implementing class.
        /// </summary>
        void BatchGraphicallyInvalidatePrimitive_Begin();
        void BatchGraphicallyInvalidatePrimitive_End();
        void BatchGraphicallyInvalidatePrimitive_ForceEnd();
        void LayerVisibilityChanged([In] RT_PCB.TV7_LayerWrapper argLayer);
        void DisplayUnitsChanged();
        void ViewConfigurationChanged();
        void SelectionFilterChanged([In] xPCBTypes.TSelectionFilterChangeSet argChanges);
        void CurrentLayerChanged();
        void LayerSetsChanged();
        void NetColorOverrideChanged();
        /// <summary>
        /// The working object is typed as object but marshaled as an interface pointer rather than
        /// a VARIANT. The same holds for the End and PropertyChanged slots that follow.
        /// </summary>
        void InteractiveProcessBegin([In] RT_InteractiveProcess.TInteractiveProcessType argInteractiveProcessType, [MarshalAs(UnmanagedType.Interface)] [In] object argWorkingObject);
        void InteractiveProcessEnd([In] RT_InteractiveProcess.TInteractiveProcessType argInteractiveProcessType, [MarshalAs(UnmanagedType.Interface)] [In] object argWorkingObject);
        void InteractiveProcessPropertyChanged([In] RT_InteractiveProcess.TInteractiveProcessType argInteractiveProcessType, [MarshalAs(UnmanagedType.Interface)] [In] object argWorkingObject);
        /// <summary>
        /// Unions are identified here by a plain 32-bit index, not by an interface pointer.
        /// </summary>
        void UnionAdd(int argUnionIndex);
        void UnionDelete(int argUnionIndex);
        void UnionAddPrimitive(int argUnionIndex, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnionRemovePrimitive(int argUnionIndex, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void BoardGridsAndGuidesChanged();
        void BoardFlipped();
        void BodyVisibilityChanged();
        void RunAutoTraceTuningDialog(int argViewNotificationCode, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UpdateActiveAndRestrictedLayers();
        void FootprintSelectionChanged();
        void DrillSymbolsChanged();
    }
}
