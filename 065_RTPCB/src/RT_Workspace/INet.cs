/*
 * Declares the COM contract for one net of a compiled design, through which callers read its
 * connected items and its bus and naming data. After the re-declared IDMObject slots, every item
 * kind has an accessor taking an int index, and the matching counts follow as a separate block.
 * The two halves of each pair therefore sit far apart in the vtable. Items come back as INetItem,
 * or as more specific interfaces for connectors, lines, splices and no-connects. DM_SubWires and
 * DM_BusSectionParent return INet again, so nets can be walked by chaining calls.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using Rt_Util;
namespace RT_Workspace
{
    /// <summary>
    /// A net of the compiled design: its net items by kind, bus data and naming.
    /// The IDMObject members are declared again at the head (new), in the same order, because an IUnknown-based interop vtable holds only the members its own interface declares.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INet : IDMObject
    {
        /// <summary>
        /// The re-declared slots must match IDMObject exactly. A signature that differs here, even
        /// only in a MarshalAs attribute, changes how the slot is called without any compile error.
        /// </summary>
        new IntPtr DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_Parameters(int argIndex);
        new int DM_ParameterCount();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsInferredObject();
        new int DM_LocationX();
        new int DM_LocationY();
        new int DM_GeneralField();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LocationString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LongDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ShortDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ObjectKindString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ObjectKindStringForCrossProbe();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PrimaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SecondaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_FullCrossProbeString();
        new int DM_ImageIndex();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IDocument DM_OwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_OwnerDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_OwnerDocumentFullPath();
        new int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_ValidForNavigation();
        new int DM_NetIndex_Flat();
        new int DM_NetIndex_Sheet();
        new int DM_NetIndex_SubNet();
        new int DM_SheetIndex_Logical();
        new int DM_SheetIndex_Physical();
        new IntPtr DM_PCBObjectHandle();
        new IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IVHDLEntity DM_VHDLEntity();
        [return: MarshalAs(UnmanagedType.Interface)]
        new object DM_GetVCSProject();
        new void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        new TWorkspaceObjectId DM_ObjectKind();
        new void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        new void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        new void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMHarnessObject();
        new TRect DM_BoundingRectangle();
        new TRect DM_BoundingRectangle_Full();
        new TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsPartOfReuseBlock();

        /// <summary>
        /// argIndex crosses as a plain int that nothing here bounds. A null interface pointer from
        /// the callee arrives as a null reference.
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
        /// <summary>
        /// Returns INet rather than INetItem, so a sub-wire is read through this same interface and
        /// its own accessors.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_SubWires(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISplice DM_Splices(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IInlineSplice DM_InlineSplices(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        INoConnect DM_NoConnects(int argIndex);
        /// <summary>
        /// Each count is a 32-bit int returned by value. Reading a count and then the matching
        /// accessors takes separate calls, and the declaration does not guarantee that they all see
        /// the same state.
        /// </summary>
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
        /// TPinElectrical crosses as its underlying integer value. DM_CountOfElectricalType takes
        /// the same enum as input.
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
        /// <summary>
        /// argPhysicalRoomName becomes a BSTR for the call and is freed after it. It is the only
        /// string input among the net's own members.
        /// </summary>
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
        TBusKind DM_BusKind();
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
        /// The enum crosses unchanged as its integer, so a value outside its named members is
        /// passed on as is. The count comes back as an int.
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
        /// <summary>
        /// This slot is separate from the re-declared DM_DoCrossProbeBase, and each call reaches
        /// only its own slot.
        /// </summary>
        void DM_DoCrossProbe();
        /// <summary>
        /// An unsigned 32-bit value that crosses unchanged as four bytes, with no conversion on
        /// either side.
        /// </summary>
        uint DM_NetColor();
        /// <summary>
        /// Takes an IDocument interface pointer in. Because the parameter is neither ref nor out,
        /// the caller's reference is never replaced.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_HasItemOnDocument([MarshalAs(UnmanagedType.Interface)] IDocument argDocument);
        int DM_DesignatorLocationX();
        int DM_DesignatorLocationY();
        /// <summary>
        /// The final slot. A member added after it leaves every existing slot in place.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPowerOrGroundNet();
    }
}
