/*
 * Declares the IUnknown-based COM interface for a pin-level net item. It opens with the same
 * general object block as IDM_SystemDesignPhysicalConnection. It then adds queries for owning nets
 * (logical, physical and harness), net names and numbers, electrical type, bus membership and
 * range, owning part and designators, swap ids, sheet-symbol data and a pad-name match. One route
 * to it is IDM_SystemDesignPhysicalConnection.DM_Pins; from here a caller can step on to INet,
 * IPart, ISheetSymbol or another INetItem through DM_LinkObject. Only four members return void:
 * DM_SetVCSProject, DM_ParameterChangesClear, DM_AddParameterBase and DM_DoCrossProbeBase.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using Rt_Util;
using RT_Workspace;

namespace RT_SystemDesign.ECO;

/// <summary>
/// The block from DM_ObjectAdress to DM_IsPartOfReuseBlock matches the physical-connection
/// interface member for member. Because the vtable comes only from members declared here, in order,
/// editing, inserting or moving one of them shifts every later slot, pin-specific ones included.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2B44F502-5062-47B9-91F0-1822CF48F670")]
public interface IDM_SystemDesignPin : INetItem, IDMObject
{
    /// <summary>
    /// Raw pointer-sized value; the marshaller neither converts nor reference-counts it, unlike the
    /// Interface-marshalled returns further down.
    /// </summary>
    IntPtr DM_ObjectAdress();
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
    IntPtr DM_PCBObjectHandle();
    IntPtr DM_SCHObjectHandle();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PcbHandle();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SchHandle();
    [return: MarshalAs(UnmanagedType.Interface)]
    IVHDLEntity DM_VHDLEntity();
    [return: MarshalAs(UnmanagedType.Interface)]
    object DM_GetVCSProject();
    void DM_SetVCSProject([MarshalAs(UnmanagedType.Interface), In] object argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
    TWorkspaceObjectId DM_ObjectKind();
    void DM_ParameterChangesClear();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetStringParameterValue([MarshalAs(UnmanagedType.BStr), In] string argParameterName);
    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_GetParameterByName([MarshalAs(UnmanagedType.BStr), In] string argParameterName);
    void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
    void DM_DoCrossProbeBase();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMObject();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMHarnessObject();
    TRect DM_BoundingRectangle();
    TRect DM_BoundingRectangle_Full();
    TRect DM_BoundingRectangle_Designator();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsObjectDestroyed();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsPartOfReuseBlock();
    /// <summary>
    /// Logical and physical owning nets come from separate calls, both marshalled as INet interface
    /// pointers. DM_OwnerHarnessNetLogical and DM_OwnerHarnessNetPhysical further down return the
    /// harness counterparts with the same type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    INet DM_OwnerNetLogical();
    [return: MarshalAs(UnmanagedType.Interface)]
    INet DM_OwnerNetPhysical();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ParentID();
    TPinElectrical DM_Electric();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Id();
    /// <summary>
    /// new hides a DM_NetName inherited through a base interface. Since the vtable counts only
    /// members declared here, this redeclaration is what gives the method a slot at this position,
    /// while a call made through a base interface reference uses that interface's own slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_NetName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_FlattenedNetName();
    /// <summary>
    /// Besides the name, it returns a one-byte flag through argShouldBeUsed. Being out, nothing is
    /// read from the caller's variable on the way in, and I1 keeps the flag at one byte instead of
    /// a VARIANT_BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PrintableNetName([MarshalAs(UnmanagedType.I1)] out bool argShouldBeUsed);
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_NetNumber();
    TPinElectrical DM_Electrical();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ElectricalString();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SignalType();
    /// <summary>
    /// Bus range members come in two forms: BSTR text from DM_BusRange1/2 and int from
    /// DM_BusRangeValue1/2, with DM_RangeDefinedByValue a separate one-byte flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_BusRange1();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_BusRange2();
    int DM_BusRangeValue1();
    int DM_BusRangeValue2();
    TBusKind DM_BusKind();
    int DM_BusIndex();
    int DM_BusWidth();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_BusPrefix();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsAutoGenerated();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsBusMember();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsBusElement();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsBusSection();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_RangeDefinedByValue();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPart DM_Part();
    int DM_PartID();
    /// <summary>
    /// A plain byte return is blittable, crosses unchanged and needs no MarshalAs.
    /// </summary>
    byte DM_DisplayMode();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PinName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PinNumber();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_FullPinName();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsHidden();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_LogicalPartDesignator();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_FullLogicalPartDesignator();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PhysicalPartDesignator();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_FullPhysicalPartDesignator();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PartUniqueId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ComponentUniqueId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PartType();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Footprint();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PinNameNoPartId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_FullUniqueId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PartSwapId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PinSwapId();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISheetSymbol DM_SheetSymbol();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ParentSheetSymbolSheetName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ParentSheetSymbolName();
    /// <summary>
    /// Returns an INetItem, the same type this interface extends, so the result may be a pin or any
    /// other net item. It must be queried for IDM_SystemDesignPin before being used as one, since
    /// that cast can fail.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    INetItem DM_LinkObject();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsInferredFromHarness();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PairSwapId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PartPinSwapId();
    int DM_OwnerPartID();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PortName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_NetLabelText();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SheetName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PowerText();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CrossSheetText();
    int DM_PinPackageLength();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_UniqueIdName();
    /// <summary>
    /// double is blittable and needs no MarshalAs.
    /// </summary>
    double DM_PinPropagationDelay();
    /// <summary>
    /// argPadName is an [In] BSTR, passed only from caller to callee, and the one-byte result
    /// reports whether it matched.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_MatchesPadName([MarshalAs(UnmanagedType.BStr), In] string argPadName);
    [return: MarshalAs(UnmanagedType.Interface)]
    INet DM_OwnerHarnessNetLogical();
    [return: MarshalAs(UnmanagedType.Interface)]
    INet DM_OwnerHarnessNetPhysical();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_DefaultSearchID();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Designator();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ModuleId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_EntryId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ComponentSchematicId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ExternalNetName();
}
