/*
 * Declares the COM contract for a single connected item of a compiled net. Through it callers
 * reach the nets that own the item, its pin, part and designator data, its sheet-symbol links and
 * its text. After the re-declared IDMObject slots come the item's own members in a fixed vtable
 * order, most returning a BSTR or a one-byte bool. DM_OwnerNetLogical, DM_OwnerNetPhysical and
 * their harness versions return INet, DM_Part returns IPart, DM_SheetSymbol returns ISheetSymbol
 * and DM_LinkObject returns another INetItem. A caller can therefore move from an item to its net
 * and on through INet's accessors.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using Rt_Util;
namespace RT_Workspace
{
    /// <summary>
    /// A net item (pin, port, net label, power object, sheet entry ...) of the compiled design.
    /// The IDMObject members are declared again at the head (new), in the same order, because an IUnknown-based interop vtable holds only the members its own interface declares.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetItem : IDMObject
    {
        /// <summary>
        /// This block must match IDMObject slot for slot, down to each MarshalAs attribute, because
        /// native callers reach it only by position.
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
        /// The logical and physical owners are two separate slots of the same INet type. A null
        /// pointer from either arrives as a null reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_OwnerNetLogical();
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_OwnerNetPhysical();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ParentID();
        /// <summary>
        /// DM_Electric and DM_Electrical return the same enum from separate slots. Both must stay
        /// where they are even though their signatures match.
        /// </summary>
        TPinElectrical DM_Electric();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Id();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_NetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FlattenedNetName();
        /// <summary>
        /// argShouldBeUsed is a one-byte out bool that is written back after the call next to the
        /// BSTR return, so one slot yields two values. Out keeps its marshalling to the return
        /// direction.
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
        /// A byte is blittable, so it crosses as one unsigned byte without a MarshalAs attribute.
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
        /// Returns another INetItem, so calls can be chained on the result.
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
        /// A double crosses as an eight-byte floating-point value with no conversion.
        /// </summary>
        double DM_PinPropagationDelay();
        /// <summary>
        /// The pad name goes in as a temporary BSTR that is freed after the call, and the answer
        /// comes back as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_MatchesPadName([In][MarshalAs(UnmanagedType.BStr)] string argPadName);
        /// <summary>
        /// The harness owners add two further INet slots beside the logical and physical owners,
        /// read and checked for null the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_OwnerHarnessNetLogical();
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_OwnerHarnessNetPhysical();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DefaultSearchID();
        /// <summary>
        /// Returns an interface from the SCHInterfaces namespace, so this slot links the net item
        /// to a graphical object type declared outside RT_Workspace.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IGraphicalObject DM_SchObject();
    }
}
