/*
 * Describes a part's library-side properties to COM callers. It opens with the same shared
 * IDMObject prefix as the other DM interfaces here, then adds how the part is identified in its
 * library, its design item and symbol references, new-designator values and GUID strings for the
 * item, revision and footprint. The getters return BSTR strings or one-byte bools, and three
 * setters change only the new-designator state.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;
using RT_Library;

namespace RT_Workspace
{
    /// <summary>
    /// As with IPart, the IUnknown layout fixes each member's vtable slot by its position, so this
    /// declaration order must stay exactly as it is.
    /// </summary>
    [ComVisible(true)]
    [Guid("C5660097-4D8D-414A-8BD1-A1052E55A8DC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartProperties : IDMObject
    {
        /// <summary>
        /// The shared prefix from here through DM_IsPartOfReuseBlock is identical in order and
        /// marshalling to IPart and IPinConfiguration, because IUnknown-based interop does not
        /// carry base-interface members into the derived vtable.
        /// </summary>
        IntPtr DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_ParameterCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_LocationX();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_LocationY();
        [return: MarshalAs(UnmanagedType.I4)]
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
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_ImageIndex();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_ValidForNavigation();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_NetIndex_Flat();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_NetIndex_Sheet();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_NetIndex_SubNet();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_SheetIndex_Logical();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_SheetIndex_Physical();
        IntPtr DM_PCBObjectHandle();
        IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object DM_GetVCSProject();
        void DM_SetVCSProject([In][MarshalAs(UnmanagedType.IUnknown)] object argValue);
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
            [MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsDDMHarnessObject();
        TRect DM_BoundingRectangle();
        TRect DM_BoundingRectangle_Full();
        TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// This is the first member specific to this interface. It has no MarshalAs, so the
        /// declared return type uses its default marshalling.
        /// </summary>
        TLibIdentifierKind DM_LibIdentifierKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LibraryIdentifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DesignItemID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SymbolReference();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_UseLibraryName();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_UseDBTableName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_NewPhysicalDesignator();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_NewHasDesignatorRecord();
        /// <summary>
        /// The three setters take their values as a BSTR and two one-byte bools.
        /// DM_NewPhysicalDesignator and DM_NewHasDesignatorRecord read back the first two, but no
        /// getter here reads back the locked flag.
        /// </summary>
        void DM_SetNewPhysicalDesignator([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetNewHasDesignatorRecord([MarshalAs(UnmanagedType.U1)] bool argValue);
        void DM_SetNewDesignatorLocked([MarshalAs(UnmanagedType.U1)] bool argValue);
        /// <summary>
        /// The vault, item, revision, footprint and variation identifiers are all returned as BSTR
        /// strings rather than Guid values, so any parsing or comparison is left to the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_RevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FootprintItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FootprintRevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VariationUniqueID();
        /// <summary>
        /// This is the last vtable slot, and any addition belongs after it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsGenericComponent();
    }
}
