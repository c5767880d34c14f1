/*
 * Declares the COM-callable contract for a directive object: a flat list of query and update
 * methods that native or managed callers invoke through an IUnknown-based vtable. Each call stands
 * alone, since an interface holds no state of its own. Results cross the boundary through explicit
 * marshaling: strings as BSTRs, flags as one-byte booleans and object results as COM interface
 * pointers. The interface derives from IUnknown rather than IDispatch, so callers bind to slot
 * positions that follow declaration order, and members must keep their current order.
 */
using Basic;
using Rt_Schematic;
using RT_Workspace;
using Rt_Util;
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// This interface extends <c><see cref="INetItem"/></c> and <c><see cref="IDMObject"/></c> to provide services specific to Directive Class (Parameter Set)
    /// </summary>
    [ComVisible(true)]
    [Guid("2CCDA61A-7C03-433C-8689-61A1C40B7515"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_Directive: INetItem, IDMObject
    {
        /// <summary>
        /// Returns a pointer-sized integer whose width follows the process: 4 bytes in a 32-bit
        /// process, 8 in a 64-bit one, so storing it in an int would cut off the upper half on
        /// 64-bit.
        /// </summary>
        nint DM_ObjectAdress();

        /// <summary>
        /// The result comes back as a COM interface pointer that the runtime wraps for managed
        /// callers. Nothing in the declaration bounds argIndex, so range handling is left to the
        /// implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IParameter DM_Parameters(int argIndex);

        int DM_ParameterCount();

        /// <summary>
        /// MarshalAs I1 makes the flag a single byte (0 false, nonzero true) instead of the default
        /// four-byte Win32 BOOL, so the native side must use exactly one byte or the value is read
        /// with the wrong width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();

        int DM_LocationX();

        int DM_LocationY();

        int DM_GeneralField();

        /// <summary>
        /// BStr returns a length-prefixed COM string; the interop layer copies it into a managed
        /// string and releases the native buffer, so managed callers never free it themselves.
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
        RT_Workspace.IDocument DM_OwnerDocument();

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
        /// Both handle accessors return nint, so the same pointer-width rule as DM_ObjectAdress
        /// applies to them.
        /// </summary>
        nint DM_PCBObjectHandle();

        nint DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// Typed as object with Interface marshaling, so any COM object can travel through this
        /// getter and through DM_SetVCSProject below; callers must cast or query for the interface
        /// they expect.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();

        /// <summary>
        /// [In] marks the argument as passed one way only, from caller to implementation.
        /// </summary>
        void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IParameter argParameter);

        /// <summary>
        /// Enum results cross the boundary as their underlying integer value, so the native enum's
        /// values and width must match TWorkspaceObjectId.
        /// </summary>
        TWorkspaceObjectId DM_ObjectKind();

        void DM_ParameterChangesClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

        void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();

        /// <summary>
        /// The rectangle struct is returned by value with no MarshalAs, so its field order and
        /// sizes must match the native definition exactly; the same holds for the two variants that
        /// follow.
        /// </summary>
        rt_basic.TRect DM_BoundingRectangle();

        rt_basic.TRect DM_BoundingRectangle_Full();

        rt_basic.TRect DM_BoundingRectangle_Designator();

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
        /// The out flag is also marshaled as one byte, and the callee writes it in the same call
        /// that returns the string.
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
        /// Returned as a raw byte with no enum mapping, so callers interpret the values 0 to 255
        /// themselves.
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

        /// <summary>
        /// The result is a native 8-byte double, which needs no marshaling attribute.
        /// </summary>
        double DM_PinPropagationDelay();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_MatchesPadName([In, MarshalAs(UnmanagedType.BStr)] string argPadName);

        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_OwnerHarnessNetLogical();

        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_OwnerHarnessNetPhysical();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DefaultSearchID();

        /// <summary>
        /// Takes the source document as a one-way [In] interface pointer and returns an
        /// IWSM_Directive pointer, which the runtime wraps like the other interface results.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_Directive Replicate([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argSourceDocument);

        /// <summary>
        /// As the last declared member, this holds the final vtable slot, so members appended after
        /// it leave every earlier slot where existing callers expect it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDirectiveData DirectiveData();
    }
}
