/*
 * Declares a COM contract for a net item object, using the same IUnknown-only layout as the net
 * interface. Four members of its own come first, then the IDMObject block, then the INetItem
 * members, each with a fixed vtable slot in declaration order. The marshaling attributes fix the
 * wire form of each value: BSTR strings, one-byte bools, interface pointers for objects and an
 * eight-byte double for the delay. Reordering or removing any line shifts every later slot and
 * breaks callers built against the current layout.
 */
using System;
using static System.Formats.Asn1.AsnWriter;
using System.Runtime.InteropServices;
using static System.IO.Path;
using static System.Runtime.InteropServices.Marshal;
using static RT_Workspace.ED_Commands;
using Rt_Util;
using rt_basic;
using RT_Workspace;

namespace WS_Interfaces
{
    /// <summary>
    /// This GUID differs from the net interface's, so unmanaged code asks for each contract
    /// separately through QueryInterface, even though their leading sections list the same members
    /// in the same order.
    /// </summary>
    [ComVisible(true)]
    [Guid("04C4BE62-5C78-4CE8-A940-E66E123D509F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IWSM_NetItem : INetItem, IDMObject
    {
        /// <summary>
        /// As on the net interface, no PreserveSig means every slot is rewritten to return an
        /// HRESULT, with the declared value moved to a trailing out parameter. The IntPtr comes
        /// back untouched as a pointer-sized value.
        /// </summary>
        IntPtr DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();
        /// <summary>
        /// The bool is marshaled as a single byte, so the implementing side must use the same width
        /// and not the wider default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();

        //***IDMObject***
        new int DM_LocationX();
        /// <summary>
        /// This block, starting with DM_LocationX above, mirrors the net interface line for line.
        /// Because the members before it are also identical, these slots sit at the same offsets in
        /// both vtables.
        /// </summary>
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
        /// <summary>
        /// These handles are raw IntPtr values with no marshaling, unlike the BSTR handle strings
        /// that follow.
        /// </summary>
        new IntPtr DM_PCBObjectHandle();
        new IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_Workspace.IVHDLEntity DM_VHDLEntity();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Object DM_GetVCSProject();
        /// <summary>
        /// The project setter takes an in-only interface pointer, so nothing is marshaled back to
        /// the caller.
        /// </summary>
        new void DM_SetVCSProject([In][MarshalAs(UnmanagedType.Interface)] Object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        new TWorkspaceObjectId DM_ObjectKind();
        new void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_GetStringParameterValue([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_Workspace.IParameter DM_GetParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
        new void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        new void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMHarnessObject();
        /// <summary>
        /// The three rectangles come back by value through the hidden out parameter of the HRESULT
        /// form, so TRect must keep the same field layout on both sides.
        /// </summary>
        new TRect DM_BoundingRectangle();
        new TRect DM_BoundingRectangle_Full();
        new TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsPartOfReuseBlock();


        //***INetItem***
        [return: MarshalAs(UnmanagedType.Interface)]
        new INet DM_OwnerNetLogical();
        /// <summary>
        /// The INetItem block starts with DM_OwnerNetLogical above. Both owner-net getters return
        /// INet rather than IWSM_Net, so a caller that needs the override-name slots must query for
        /// that interface separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new INet DM_OwnerNetPhysical();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ParentID();
        /// <summary>
        /// This line is declared without new, like DM_Electrical, DM_BusKind, DM_Part,
        /// DM_DisplayMode, DM_SheetSymbol, DM_PinPackageLength and IsDiagramPin. Each of them still
        /// takes a slot at its current position and counts toward the layout exactly like the
        /// redeclared members.
        /// </summary>
        TPinElectrical DM_Electric();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_Id();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_NetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_FlattenedNetName();
        /// <summary>
        /// Besides the BSTR return, this slot gives a second result through an out bool marshaled
        /// as one byte. The callee writes argShouldBeUsed and the caller reads it once the call
        /// returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PrintableNetName([MarshalAs(UnmanagedType.I1)] out bool argShouldBeUsed);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_NetNumber();
        /// <summary>
        /// DM_Electric and DM_Electrical both return TPinElectrical as an integer but are separate
        /// slots, so an implementation must supply both entries in this order.
        /// </summary>
        TPinElectrical DM_Electrical();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ElectricalString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SignalType();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_BusRange1();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_BusRange2();
        new int DM_BusRangeValue1();
        new int DM_BusRangeValue2();
        /// <summary>
        /// The enum crosses as its underlying integer, so both sides must agree on TBusKind's
        /// values.
        /// </summary>
        TBusKind DM_BusKind();
        new int DM_BusIndex();
        new int DM_BusWidth();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_BusPrefix();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsAutoGenerated();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsBusMember();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsBusElement();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsBusSection();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_RangeDefinedByValue();
        /// <summary>
        /// The part comes back as a COM interface pointer, as do the sheet symbol and the link
        /// object further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPart DM_Part();
        new int DM_PartID();
        /// <summary>
        /// The display mode is marshaled as one unsigned byte, so the wire range is 0 to 255.
        /// </summary>
        byte DM_DisplayMode();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PinName();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PinNumber();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_FullPinName();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsHidden();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LogicalPartDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_FullLogicalPartDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PhysicalPartDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_FullPhysicalPartDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PartUniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ComponentUniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PartType();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_Footprint();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PinNameNoPartId();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_FullUniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PartSwapId();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PinSwapId();
        /// <summary>
        /// The sheet symbol is returned as an interface pointer, while the two sheet-symbol names
        /// after it are plain BSTR strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheetSymbol DM_SheetSymbol();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ParentSheetSymbolSheetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ParentSheetSymbolName();
        [return: MarshalAs(UnmanagedType.Interface)]
        new INetItem DM_LinkObject();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsInferredFromHarness();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PairSwapId();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PartPinSwapId();
        new int DM_OwnerPartID();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PortName();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_NetLabelText();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SheetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PowerText();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_CrossSheetText();
        int DM_PinPackageLength();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_UniqueIdName();
        /// <summary>
        /// R8 fixes the delay as an eight-byte IEEE double on both sides, matching the natural form
        /// of a C# double.
        /// </summary>
        [return: MarshalAs(UnmanagedType.R8)]
        new double DM_PinPropagationDelay();
        /// <summary>
        /// The pad name goes in as an in-only BSTR, and the match result comes back as a one-byte
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_MatchesPadName([In][MarshalAs(UnmanagedType.BStr)] string argPadName);
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_Workspace.INet DM_OwnerHarnessNetLogical();
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_Workspace.INet DM_OwnerHarnessNetPhysical();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_DefaultSearchID();
        /// <summary>
        /// SetId is redeclared with new and returns void, so its only failure signal is the HRESULT
        /// the runtime adds.
        /// </summary>
        new void SetId([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// IsDiagramPin holds the final slot, so members added later must follow it to keep
        /// existing slot offsets from moving.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDiagramPin();
    }
}
