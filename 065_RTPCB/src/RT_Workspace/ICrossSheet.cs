/*
 * Declares a COM interface through which a caller queries one object for many values: its
 * location, owning document, net and sheet indexes, bus range, part and pin identity, and
 * parameters, plus a few setters and actions. The interface only declares vtable slots, and a COM
 * implementation supplies the behaviour. Each member is called by its position in that vtable, so
 * the declaration order is part of the contract. Any failure code from a call is raised as a
 * managed exception.
 */
using rt_basic;
using Rt_Util;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The Guid is the interface identifier that QueryInterface matches on. Changing it stops
    /// existing implementations and callers from finding this interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("c084bedf-80bb-4a04-b0ed-c0a2621f006e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICrossSheet : INetItem, IDMObject
    {
        /// <summary>
        /// .NET builds an IUnknown-based vtable from this declaration alone, not from INetItem or
        /// IDMObject, so each member's slot is set by its position. Adding, removing or reordering
        /// a line shifts every later slot. The IntPtr result is returned as a bare value with no
        /// reference counting.
        /// </summary>
        IntPtr DM_ObjectAdress();

        /// <summary>
        /// An interface return arrives as a runtime-callable wrapper, or as null when the
        /// implementation hands back a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);

        int DM_ParameterCount();

        /// <summary>
        /// I1 marshals the bool as one byte, nonzero meaning true, instead of the default four-byte
        /// Win32 BOOL. The native slot must use the same width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();

        int DM_LocationX();

        int DM_LocationY();

        int DM_GeneralField();

        /// <summary>
        /// For a BStr return, the callee allocates the string. The marshaller copies it into a
        /// managed string and then frees the BSTR, so the implementation must allocate it with the
        /// system BSTR allocator.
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
        /// Both object handles come back as raw pointer-sized values. They carry no reference
        /// count, and nothing here keeps the objects they point to alive.
        /// </summary>
        IntPtr DM_PCBObjectHandle();

        IntPtr DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// The project is typed as object and marshalled as Interface, so it crosses as a plain
        /// IUnknown pointer. The caller must cast it to a concrete interface itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();

        void DM_SetVCSProject([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// argFormula has no [In], but a by-value string is marshalled in only anyway, so it
        /// behaves like the [In] parameters around it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

        /// <summary>
        /// Enum and int results cross as raw integers, so the native side must use the same
        /// numbering as TWorkspaceObjectId.
        /// </summary>
        TWorkspaceObjectId DM_ObjectKind();

        void DM_ParameterChangesClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);

        void DM_AddParameterBase(
            [MarshalAs(UnmanagedType.BStr)] string argName,
            [MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// This void method still returns an HRESULT at the COM level, as every member here does. A
        /// failure code becomes a thrown exception rather than being ignored.
        /// </summary>
        void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();

        /// <summary>
        /// TRect is returned by value as a struct, so its field layout must match the native
        /// rectangle exactly for all three bounding-rectangle slots.
        /// </summary>
        TRect DM_BoundingRectangle();

        TRect DM_BoundingRectangle_Full();

        TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_OwnerNetLogical();

        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_OwnerNetPhysical();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ParentID();

        TPinElectrical DM_Electric();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Id();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_NetName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FlattenedNetName();

        /// <summary>
        /// Besides the returned BSTR, the callee writes a one-byte flag through argShouldBeUsed.
        /// [Out] means the caller's starting value is not sent in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PrintableNetName([MarshalAs(UnmanagedType.I1), Out] out bool argShouldBeUsed);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_NetNumber();

        TPinElectrical DM_Electrical();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ElectricalString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SignalType();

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
        /// DM_DisplayMode returns an unsigned 8-bit value, unlike the int used by the other numeric
        /// getters, so the native slot must match that width.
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

        double DM_PinPropagationDelay();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_MatchesPadName([In][MarshalAs(UnmanagedType.BStr)] string argPadName);

        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_OwnerHarnessNetLogical();

        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_OwnerHarnessNetPhysical();

        /// <summary>
        /// This is the last slot. New members must be appended after it so that every earlier slot
        /// keeps its position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DefaultSearchID();
    }
}
