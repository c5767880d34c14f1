/*
 * Declares an early-bound COM interface through which managed code calls a native net object.
 * Through it, callers read the net's descriptors, parameters, location, cross-probe strings and
 * bus data, and the items attached to it. Every call goes straight through the vtable, so the
 * runtime dispatches each method by its position, not its name. Collections are exposed as an
 * indexed getter plus a separate count method. Strings and interfaces cross the boundary under
 * explicit marshaling rules.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The Guid is the interface identifier the runtime uses in QueryInterface, so it must match
    /// the native side exactly. InterfaceIsIUnknown gives a plain vtable with no IDispatch slots,
    /// which is why the member order below is binding.
    /// </summary>
    [ComVisible(true)]
    [Guid("4A265C0C-F798-4E50-9EB4-DF9A45803DE2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IElectronicsSystemDesignNet : INet, IDMObject
    {
        /// <summary>
        /// .NET does not place inherited interface members into a COM vtable, so the base members
        /// are declared again here, starting at the first slot after IUnknown. This block through
        /// DM_IsPartOfReuseBlock matches the one IElectronicsSystemDesignNetImplementation starts
        /// with. Adding, removing or reordering any line shifts every later slot and makes calls
        /// land on the wrong native method.
        /// </summary>
        nint DM_ObjectAdress();
        /// <summary>
        /// Interface marshaling wraps the returned COM pointer in a runtime callable wrapper, and a
        /// null native pointer arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();
        /// <summary>
        /// I1 marshals the result as a one-byte boolean instead of the default four-byte Win32
        /// BOOL, so the native method must return a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();
        /// <summary>
        /// BStr return strings are allocated by the native callee and freed by the marshaler once
        /// copied into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LocationString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LongDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ShortDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindStringForCrossProbe();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PrimaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SecondaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullCrossProbeString();
        int DM_ImageIndex();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();
        int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ValidForNavigation();
        int DM_NetIndex_Flat();
        int DM_NetIndex_Sheet();
        int DM_NetIndex_SubNet();
        int DM_SheetIndex_Logical();
        int DM_SheetIndex_Physical();
        /// <summary>
        /// nint keeps these handles pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit
        /// one. Managed code receives them as raw numbers.
        /// </summary>
        nint DM_PCBObjectHandle();
        nint DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        /// <summary>
        /// The value goes in as a raw COM interface pointer, and [In] means nothing is copied back
        /// after the call.
        /// </summary>
        void DM_SetVCSProject([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In] [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In] [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        /// <summary>
        /// TRect comes back by value, so its field layout must match the native rectangle.
        /// </summary>
        rt_basic.TRect DM_BoundingRectangle();
        rt_basic.TRect DM_BoundingRectangle_Full();
        rt_basic.TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// Each indexed getter pairs with the count method of the same name below, for example
        /// DM_Pins with DM_PinCount. The valid index range is set by that count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_AllNetItems(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_RemovedNetItems(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_Directives(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_Pins(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_PowerObjects(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_Ports(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICrossSheet DM_CrossSheetConnectors(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_NetLabels(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_SheetEntrys(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILine DM_Lines(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_SubWires(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISplice DM_Splices(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IInlineSplice DM_InlineSplices(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        INoConnect DM_NoConnects(int argIndex);
        int DM_AllNetItemCount();
        int DM_RemovedNetItemCount();
        int DM_DirectiveCount();
        int DM_PinCount();
        int DM_PowerObjectCount();
        int DM_PortCount();
        int DM_CrossSheetConnectorCount();
        int DM_NetLabelCount();
        int DM_SheetEntryCount();
        int DM_LineCount();
        int DM_SubWireCount();
        int DM_SpliceCount();
        int DM_InlineSpliceCount();
        int DM_NoConnectCount();
        /// <summary>
        /// The enum's underlying integer type has to match the native return size, since the value
        /// crosses as a plain integer.
        /// </summary>
        TPinElectrical DM_Electric();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ElectricalString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SignalType();
        int DM_AutoNumber();
        TNetScope DM_Scope();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculatedNetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_HiddenNetName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsAutoGenerated();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsLocal();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_NetNumber();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_NetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullNetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_TooltipText([MarshalAs(UnmanagedType.BStr)] string argPhysicalRoomName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_BusRange1();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_BusRange2();
        int DM_BusRangeValue1();
        int DM_BusRangeValue2();
        int DM_BusIndex();
        int DM_BusWidth();
        Rt_Util.TBusKind DM_BusKind();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsBusElement();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsBusSection();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsBusMember();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RangeDefinedByValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_BusPrefix();
        int DM_CountOfNonPinItems();
        /// <summary>
        /// Takes the same enum that DM_Electric returns, so a value read there can be passed
        /// straight back.
        /// </summary>
        int DM_CountOfElectricalType(TPinElectrical argElectric);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SuppressERC();
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_BusSectionParent();
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_RemovedHarnessEntries(int argIndex);
        int DM_RemovedHarnessEntryCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_HarnessType();
        void DM_DoCrossProbe();
        /// <summary>
        /// Returned as an unsigned 32-bit value with no conversion applied during marshaling.
        /// </summary>
        uint DM_NetColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_HasItemOnDocument([MarshalAs(UnmanagedType.Interface)] IDocument argDocument);
        int DM_DesignatorLocationX();
        int DM_DesignatorLocationY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPowerOrGroundNet();
        /// <summary>
        /// Returns the companion IElectronicsSystemDesignNetImplementation interface, which shares
        /// the base member block and adds three name queries.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IElectronicsSystemDesignNetImplementation DM_Implementation();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LogicalDesignator();
    };
}
