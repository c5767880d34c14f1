/*
 * Declares five COM interfaces that managed code uses to call into native design objects: a
 * sub-net, a symbol generator, a system function, a system hardware component and a system pin.
 * Four of them extend IDMObject and start with the same block of shared members, then add their
 * own queries. A caller holding a system function can reach its hardware components, each
 * component can reach its pins, and a sub-net can reach its lines, signals, nodes and owning net.
 * Each interface is IUnknown-based, so the interop layer calls methods by vtable slot in
 * declaration order and reads each result as marshalled below.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace {
    /// <summary>
    /// SubNet Interface
    /// </summary>
    [Guid("EB4824E1-C9E0-4E9C-B85D-5FBF88E35C2F")]
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISubNet : IDMObject
    {
        /// <summary>
        /// The shared block starts here. An IUnknown-based interface gets vtable slots only for the
        /// members it declares itself, in order, so these repeated members fill the leading slots;
        /// reordering, removing or inserting one shifts every later slot and sends calls to the
        /// wrong native entry. The Guid above is the IID used when casting a native object to this
        /// interface, so changing it makes that cast fail.
        /// </summary>
        nint DM_ObjectAdress();
        /// <summary>
        /// No method here uses PreserveSig, so each is called as an HRESULT-returning method with
        /// its result passed back through a hidden out parameter; a failing HRESULT surfaces as a
        /// managed exception instead of a return value. MarshalAs Interface wraps the returned
        /// pointer in a runtime callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        /// <summary>
        /// Pairs with DM_Parameters: the count bounds the index a caller passes there, and this
        /// declaration does not check the index.
        /// </summary>
        int DM_ParameterCount();
        /// <summary>
        /// The bool crosses as a single byte; without I1 the COM interop default is a two-byte
        /// VARIANT_BOOL, which would read the wrong width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();
        /// <summary>
        /// Strings come back as BSTRs; the marshaller copies each one into a managed string and
        /// frees the native buffer, so callers own only the managed copy.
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
        /// These two return raw native addresses as nint; the marshaller does no reference counting
        /// or lifetime tracking on them, unlike the interface returns around them.
        /// </summary>
        nint DM_PCBObjectHandle();
        nint DM_SCHObjectHandle();
        /// <summary>
        /// Unlike the two nint handles just above, these handles come back as BSTR strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();
        /// <summary>
        /// Returned as a plain object, so the caller gets an untyped COM wrapper and must cast it
        /// to a specific interface before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        /// <summary>
        /// The argument is passed in only, as an interface pointer, so any managed object given
        /// here must be usable as a COM object.
        /// </summary>
        void DM_SetVCSProject(
            [In, MarshalAs(UnmanagedType.Interface)]
            object argValue);
        /// <summary>
        /// The formula is sent as a BSTR that the marshaller allocates for the call and releases
        /// afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString(
            [MarshalAs(UnmanagedType.BStr)]
            string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
            [MarshalAs(UnmanagedType.Interface)]
            IParameter argParameter);
        /// <summary>
        /// The result comes back by value with no MarshalAs, so the managed TWorkspaceObjectId must
        /// have the same size and layout as the native value.
        /// </summary>
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        /// <summary>
        /// Both parameter lookups take the name as an in-only BSTR; the string lookup returns a
        /// value as text, while the next method returns the parameter object itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue(
            [In, MarshalAs(UnmanagedType.BStr)]
            string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName(
            [In, MarshalAs(UnmanagedType.BStr)]
            string argParameterName);
        /// <summary>
        /// Both name and value are sent as BSTRs; nothing is returned, so only an exception signals
        /// failure.
        /// </summary>
        void DM_AddParameterBase(
            [MarshalAs(UnmanagedType.BStr)]
            string argName,
            [MarshalAs(UnmanagedType.BStr)]
            string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        /// <summary>
        /// The three rectangle queries return rt_basic.TRect by value, which depends on that struct
        /// matching the native record field for field.
        /// </summary>
        rt_basic.TRect DM_BoundingRectangle();
        rt_basic.TRect DM_BoundingRectangle_Full();
        rt_basic.TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// Each indexed accessor in this run pairs with the count method of the same kind further
        /// down, and the caller supplies the index; the accessors and the counts sit in separate
        /// runs, so both runs keep their slot order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILine DM_Lines(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignalLink DM_SignalLinks(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignal DM_Signals(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignalNode DM_Nodes(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignalNode DM_PinNodes(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignalNode DM_PowerObjectNodes(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignalNode DM_PortNodes(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignalNode DM_NetLabelNodes(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignalNode DM_SheetEntryNodes(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISignalNode DM_CrossSheetNodes(int argIndex);
        /// <summary>
        /// Counts for the accessors above, in the same order as those accessors.
        /// </summary>
        int DM_LineCount();
        int DM_SignalLinkCount();
        int DM_SignalCount();
        int DM_NodeCount();
        int DM_PinNodeCount();
        int DM_PowerObjectNodeCount();
        int DM_PortNodeCount();
        int DM_NetLabelNodeCount();
        int DM_SheetEntryNodeCount();
        int DM_CrossSheetNodeCount();
        /// <summary>
        /// Last slot of this interface; the owning net comes back as an interface wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_Net();
    }
}
namespace RT_Workspace {
    /// <summary>
    /// ISymbolGenerator Interface
    /// </summary>
    [Guid("C7751042-F4B3-4B5D-9A79-A8988DD02AF9")]
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISymbolGenerator
    {
        /// <summary>
        /// This interface does not extend IDMObject, so its own vtable begins right after the three
        /// IUnknown slots with these four members.
        /// </summary>
        void DM_ClearParameters();
        /// <summary>
        /// Name and value both cross as BSTRs; the method returns nothing.
        /// </summary>
        void DM_AddParameter(
            [MarshalAs(UnmanagedType.BStr)]
            string argName,
            [MarshalAs(UnmanagedType.BStr)]
            string argValue);
        /// <summary>
        /// Both generation calls take no arguments and return nothing, so any outcome is visible
        /// only through side effects or an exception raised from a failing HRESULT.
        /// </summary>
        void DM_GenerateComponent();
        void DM_GenerateComponentFromUser();
    }
}
namespace RT_Workspace {
    /// <summary>
    /// SystemFunction Interface
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B9C8F1B7-3E5B-4C8A-BDCD-9F2B1E5F0F6A")]
    public interface ISystemFunction : IDMObject
    {
        /// <summary>
        /// Same shared block as the other IDMObject-based interfaces here, in the same order; the
        /// members specific to a system function follow it.
        /// </summary>
        nint DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();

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
        /// <summary>
        /// The net and sheet index queries return plain ints, with no range given by this
        /// declaration.
        /// </summary>
        int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ValidForNavigation();
        int DM_NetIndex_Flat();
        int DM_NetIndex_Sheet();
        int DM_NetIndex_SubNet();
        int DM_SheetIndex_Logical();
        int DM_SheetIndex_Physical();
        nint DM_PCBObjectHandle();
        nint DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// As in the other interfaces, the project getter and setter exchange an untyped COM
        /// object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        void DM_SetVCSProject(
                    [In, MarshalAs(UnmanagedType.Interface)]
            object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString(
                    [MarshalAs(UnmanagedType.BStr)]
            string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
                    [MarshalAs(UnmanagedType.Interface)]
            IParameter argParameter);
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue(
                    [In, MarshalAs(UnmanagedType.BStr)]
            string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName(
                    [In, MarshalAs(UnmanagedType.BStr)]
            string argParameterName);

        void DM_AddParameterBase(
                    [MarshalAs(UnmanagedType.BStr)]
            string argName,
                    [MarshalAs(UnmanagedType.BStr)]
            string argValue);

        /// <summary>
        /// Takes and returns nothing, so it acts only through native side effects.
        /// </summary>
        void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();

        rt_basic.TRect DM_BoundingRectangle();

        rt_basic.TRect DM_BoundingRectangle_Full();

        rt_basic.TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        /// <summary>
        /// Members specific to a system function start here, after the shared block, so their slot
        /// positions depend on the full length of that block.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ImplementationId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ImplementationName();
        /// <summary>
        /// Each count here pairs with the accessor right after it: hardware components, software
        /// components and ports, where each count bounds the index passed to its accessor.
        /// </summary>
        int DM_HardwareComponentsCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISystemHardwareComponent DM_HardwareComponent(int argIndex);
        int DM_SoftwareComponentsCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISystemSoftwareComponent DM_SoftwareComponent(int argIndex);
        int DM_PortsCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISystemPort DM_Port(int argIndex);
    }
}
namespace RT_Workspace {
    /// <summary>
    /// SystemHardwareComponent Interface
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A9B8C7D6-5E4F-3A2B-1C0D-9E8F7A6B5C4D")]
    public interface ISystemHardwareComponent : IDMObject
    {
        /// <summary>
        /// Shared block again; its slot positions must stay as in ISubNet and ISystemFunction,
        /// since they come before the component-specific members.
        /// </summary>
        nint DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();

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
        /// Raw handles again, returned as nint with no lifetime handling by the marshaller.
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
        void DM_SetVCSProject(
                    [In, MarshalAs(UnmanagedType.Interface)]
            object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString(
                    [MarshalAs(UnmanagedType.BStr)]
            string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
                    [MarshalAs(UnmanagedType.Interface)]
            IParameter argParameter);
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue(
                    [In, MarshalAs(UnmanagedType.BStr)]
            string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName(
                    [In, MarshalAs(UnmanagedType.BStr)]
            string argParameterName);

        void DM_AddParameterBase(
                    [MarshalAs(UnmanagedType.BStr)]
            string argName,
                    [MarshalAs(UnmanagedType.BStr)]
            string argValue);

        void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();

        rt_basic.TRect DM_BoundingRectangle();

        rt_basic.TRect DM_BoundingRectangle_Full();

        rt_basic.TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        /// <summary>
        /// Component-specific members begin here; the three identifying strings come back as BSTRs
        /// copied into managed strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Designator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ManufacturerPartNumber();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DeviceModelId();
        /// <summary>
        /// Returns the implementing component as an interface wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponent DM_ImplementingComponent();

        /// <summary>
        /// The pin count bounds the index passed to DM_Pin, which returns ISystemPin, declared
        /// below.
        /// </summary>
        int DM_PinCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISystemPin DM_Pin(int argIndex);
    }
}
namespace RT_Workspace {
    /// <summary>
    /// SystemPin Interface
    /// </summary>
    [Guid("BC3F0B2A-30C1-441F-A705-1D5BD218256A")]
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISystemPin : IDMObject
    {
        /// <summary>
        /// A pin repeats the same shared block, so its own four members sit in the slots after
        /// DM_IsPartOfReuseBlock.
        /// </summary>
        nint DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();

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
        void DM_SetVCSProject(
                    [In, MarshalAs(UnmanagedType.Interface)]
            object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString(
                    [MarshalAs(UnmanagedType.BStr)]
            string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
                    [MarshalAs(UnmanagedType.Interface)]
            IParameter argParameter);
        /// <summary>
        /// As in the other interfaces, the object kind comes back by value.
        /// </summary>
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue(
                    [In, MarshalAs(UnmanagedType.BStr)]
            string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName(
                    [In, MarshalAs(UnmanagedType.BStr)]
            string argParameterName);

        void DM_AddParameterBase(
                    [MarshalAs(UnmanagedType.BStr)]
            string argName,
                    [MarshalAs(UnmanagedType.BStr)]
            string argValue);

        void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();

        rt_basic.TRect DM_BoundingRectangle();

        rt_basic.TRect DM_BoundingRectangle_Full();

        rt_basic.TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        /// <summary>
        /// Pin-specific members: designator, name, value and function, each returned as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Designator();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();

        /// <summary>
        /// The last two slots of ISystemPin; adding members below them does not move any existing
        /// slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Function();
    }
}
