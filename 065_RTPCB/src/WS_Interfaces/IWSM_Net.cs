/*
 * Declares a COM contract for a net object that unmanaged code reaches through an IUnknown-only
 * vtable identified by a fixed GUID. The interface's own four members come first. After them, the
 * IDMObject and INet members are redeclared with new, so each one gets a slot in this interface's
 * vtable in declaration order. Two override-name members close the list. The marshaling attributes
 * fix the wire format: strings as BSTR, bools as a single byte and objects as interface pointers.
 * Reordering, inserting or removing a member shifts every later slot and breaks callers built
 * against the current layout.
 */
using System.Runtime.InteropServices;
using Rt_Util;
using rt_basic;
using RT_Workspace;
using System;
using static System.Formats.Asn1.AsnWriter;
using static System.IO.Path;
using static System.Runtime.InteropServices.Marshal;
using static RT_Workspace.ED_Commands;

namespace WS_Interfaces
{
    /// <summary>
    /// ComVisible exposes the interface to COM, and the Guid attribute fixes the IID that unmanaged
    /// code asks for through QueryInterface. InterfaceIsIUnknown puts only the three IUnknown slots
    /// ahead of these members, so late-bound IDispatch callers cannot use it.
    /// </summary>
    [ComVisible(true)]
    [Guid("F61177FA-8328-42F8-87AA-74DE3E92671D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_Net : INet, IDMObject
    {
        /// <summary>
        /// No member carries PreserveSig, so the runtime treats every slot as returning an HRESULT,
        /// with the declared return moved to a trailing out parameter. An exception from a managed
        /// implementation becomes a failing HRESULT, and a failing HRESULT is thrown to a managed
        /// caller. The IntPtr result passes through as a raw pointer-sized value, with no
        /// conversion or lifetime handling by the marshaler.
        /// </summary>
        IntPtr DM_ObjectAdress();
        /// <summary>
        /// The result comes back as a COM interface pointer, and the int index is passed by value
        /// with no range stated in this declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();
        /// <summary>
        /// I1 marshals the bool as one byte rather than the wider default, and the implementing
        /// side must read and write that same width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();

        //***IDMObject***
        new int DM_LocationX();
        /// <summary>
        /// From DM_LocationX above to the INet block, each member repeats an inherited one with
        /// new. Without that redeclaration these methods would have slots only in the base
        /// interface's vtable, so both the presence and the order of these lines fix the slot
        /// numbers.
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
        /// These two handles come back as raw IntPtr values with no marshaling. DM_PcbHandle and
        /// DM_SchHandle below return BSTR strings instead, and the interop layer does not convert
        /// between the two pairs.
        /// </summary>
        new IntPtr DM_PCBObjectHandle();
        new IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_Workspace.IVHDLEntity DM_VHDLEntity();
        /// <summary>
        /// The project is typed as plain Object but marshaled as an interface pointer, so the
        /// declaration asks only that it be a COM object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Object DM_GetVCSProject();
        /// <summary>
        /// [In] makes the argument one-way: the pointer goes to the callee and nothing is marshaled
        /// back.
        /// </summary>
        new void DM_SetVCSProject([In][MarshalAs(UnmanagedType.Interface)] Object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        /// <summary>
        /// Enum results like this one cross as their underlying integer, so both sides must agree
        /// on the numeric values of TWorkspaceObjectId.
        /// </summary>
        new TWorkspaceObjectId DM_ObjectKind();
        new void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_GetStringParameterValue([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_Workspace.IParameter DM_GetParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
        /// <summary>
        /// Both strings go in as BSTR; without [In], a by-value string already travels only in that
        /// direction.
        /// </summary>
        new void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        new void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMHarnessObject();
        /// <summary>
        /// TRect is returned by value through the hidden out parameter that the HRESULT rewriting
        /// adds, so its field layout must match the unmanaged struct exactly.
        /// </summary>
        new TRect DM_BoundingRectangle();
        new TRect DM_BoundingRectangle_Full();
        new TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsPartOfReuseBlock();


        //***INet***
        [return: MarshalAs(UnmanagedType.Interface)]
        new INetItem DM_AllNetItems(int argIndex);
        /// <summary>
        /// The INet slots begin with DM_AllNetItems above. Each indexed getter takes an int by
        /// value and returns an interface pointer. The Count members further down are separate
        /// slots, so walking a list takes one count call plus one call per index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new INetItem DM_RemovedNetItems(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new INetItem DM_Directives(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new INetItem DM_Pins(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new INetItem DM_PowerObjects(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new INetItem DM_Ports(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new ICrossSheet DM_CrossSheetConnectors(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new INetItem DM_NetLabels(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new INetItem DM_SheetEntrys(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new ILine DM_Lines(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new INet DM_SubWires(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new ISplice DM_Splices(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IInlineSplice DM_InlineSplices(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new INoConnect DM_NoConnects(int argIndex);
        new int DM_AllNetItemCount();
        new int DM_RemovedNetItemCount();
        new int DM_DirectiveCount();
        new int DM_PinCount();
        new int DM_PowerObjectCount();
        new int DM_PortCount();
        new int DM_CrossSheetConnectorCount();
        new int DM_NetLabelCount();
        new int DM_SheetEntryCount();
        new int DM_LineCount();
        new int DM_SubWireCount();
        new int DM_SpliceCount();
        new int DM_InlineSpliceCount();
        new int DM_NoConnectCount();
        /// <summary>
        /// TPinElectrical here, like TNetScope and TBusKind below, crosses as its underlying
        /// integer.
        /// </summary>
        new TPinElectrical DM_Electric();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ElectricalString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SignalType();
        new int DM_AutoNumber();
        new TNetScope DM_Scope();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_CalculatedNetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_HiddenNetName();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsAutoGenerated();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsLocal();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_NetNumber();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_NetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_FullNetName();
        /// <summary>
        /// argPhysicalRoomName has no [In] attribute, but as a by-value BSTR it is still in-only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_TooltipText([MarshalAs(UnmanagedType.BStr)] string argPhysicalRoomName);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_BusRange1();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_BusRange2();
        new int DM_BusRangeValue1();
        new int DM_BusRangeValue2();
        new int DM_BusIndex();
        new int DM_BusWidth();
        new TBusKind DM_BusKind();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsBusElement();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsBusSection();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsBusMember();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_RangeDefinedByValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_BusPrefix();
        new int DM_CountOfNonPinItems();
        new int DM_CountOfElectricalType(TPinElectrical argElectric);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_SuppressERC();
        [return: MarshalAs(UnmanagedType.Interface)]
        new INet DM_BusSectionParent();
        [return: MarshalAs(UnmanagedType.Interface)]
        new INetItem DM_RemovedHarnessEntries(int argIndex);
        new int DM_RemovedHarnessEntryCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_HarnessType();
        new void DM_DoCrossProbe();
        /// <summary>
        /// The color is a raw 32-bit unsigned value; this declaration fixes only its width, not how
        /// its bits are arranged.
        /// </summary>
        new uint DM_NetColor();
        /// <summary>
        /// The document goes in as an interface pointer and the answer comes back as a one-byte
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_HasItemOnDocument([MarshalAs(UnmanagedType.Interface)] IDocument argDocument);
        new int DM_DesignatorLocationX();
        new int DM_DesignatorLocationY();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsPowerOrGroundNet();

        /// <summary>
        /// These two members are not part of INet or IDMObject, so they hold the last two slots.
        /// Appending after them keeps every earlier slot offset valid for existing callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOverrideNetName();
        /// <summary>
        /// The setter takes an in-only BSTR and returns nothing, so only the HRESULT can report
        /// failure.
        /// </summary>
        void SetOverrideNetName([In][MarshalAs(UnmanagedType.BStr)] string argValue);



    }
}
