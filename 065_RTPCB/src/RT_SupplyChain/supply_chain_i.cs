/*
 * Defines byte-backed enumerations for part provider source and manufacturer lifecycle status,
 * each with First and Last constants bounding its range, plus two COM interfaces for system design
 * objects. IDM_SystemDesignBaseDefinition exposes parameters, location, descriptor and cross-probe
 * strings, owner document, net and sheet indexes, object handles and bounding rectangles.
 * IDM_SystemDesignComponentDefinition repeats every base member in the same order and then appends
 * component members such as entry, termination, library and display-name accessors. The repetition
 * is needed because the runtime does not place inherited members into the vtable of an IUnknown
 * interface, so the derived interface must list the base slots itself.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_SupplyChain
{
    #region Enumerations

    /// <summary>
    /// Backed by byte, so each value fits in one byte when marshaled; the implicit values are
    /// eUnknown 0, ePartCatalog 1 and eMelnotro 2.
    /// </summary>
    public enum TPartProviderSourceType : byte
    {
        /// <summary>
        /// Values come from position, so inserting a member before eMelnotro renumbers it and
        /// changes what a stored or native byte value means.
        /// </summary>
        eUnknown, ePartCatalog, eMelnotro
    }

    /// <summary>
    /// First and Last bound loops and range checks over TPartProviderSourceType; they must be moved
    /// if a member is added before eUnknown or after eMelnotro.
    /// </summary>
    public static class TPartProviderSourceTypeConsts
    {
        public const TPartProviderSourceType First = TPartProviderSourceType.eUnknown;
        public const TPartProviderSourceType Last = TPartProviderSourceType.eMelnotro;
    }

    /// <summary>
    /// Byte-backed like TPartProviderSourceType; the six members take implicit values 0 through 5,
    /// from eLifecycleStatus_Unknown at 0 to eLifecycleStatus_Obsolete at 5.
    /// </summary>
    public enum TManufacturerLifecycleStatusID : byte
    {
        eLifecycleStatus_Unknown, eLifecycleStatus_New, eLifecycleStatus_Production, eLifecycleStatus_NRND, eLifecycleStatus_EOL, eLifecycleStatus_Obsolete
    }

    /// <summary>
    /// First is 0 and Last is 5, so an inclusive loop from First to Last visits all six statuses; a
    /// member added before eLifecycleStatus_Unknown or after eLifecycleStatus_Obsolete falls
    /// outside that range unless these constants are moved.
    /// </summary>
    public static class TManufacturerLifecycleStatusIDConsts
    {
        public const TManufacturerLifecycleStatusID First = TManufacturerLifecycleStatusID.eLifecycleStatus_Unknown;
        public const TManufacturerLifecycleStatusID Last = TManufacturerLifecycleStatusID.eLifecycleStatus_Obsolete;

    }
    #endregion
}

namespace RT_SystemDesign.ECO
{
    #region DM_SystemDesignBaseDefinition
    // -----------------------------------------------------------------------
    // DM_SystemDesignBaseDefinition
    // -----------------------------------------------------------------------

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("44937DF1-F13D-4944-8B71-3F53C8C9FD20")]
    public interface IDM_SystemDesignBaseDefinition : IDM_SystemDesignObject, RT_Workspace.IDMObject
    {
        /// <summary>
        /// Returns a raw pointer-sized address; the runtime does no marshaling or lifetime tracking
        /// for it.
        /// </summary>
        IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IParameter DM_Parameters(int argIndex);

        int DM_ParameterCount();

        /// <summary>
        /// UnmanagedType.I1 marshals the result as a one-byte boolean, unlike the four-byte Bool
        /// used for the ref flags in ISupplyChainSupplierLinkDocument; declaring the wrong size
        /// would misread the native value.
        /// </summary>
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
        /// Native object handles come back as IntPtr, while DM_PcbHandle and DM_SchHandle below
        /// return string forms as BSTRs.
        /// </summary>
        IntPtr DM_PCBObjectHandle();
        IntPtr DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// Declared as object with UnmanagedType.Interface, so callers get an untyped COM object
        /// and must cast it to the interface they expect; DM_SetVCSProject takes the same kind of
        /// value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();

        void DM_SetVCSProject([
            In, MarshalAs(UnmanagedType.Interface)] object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString(
            [MarshalAs(UnmanagedType.BStr)] string argFormula);

        /// <summary>
        /// Takes an IParameter interface pointer in and returns the computed value as a BSTR
        /// string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
            [MarshalAs(UnmanagedType.
														Interface)] RT_Workspace.IParameter argParameter);

        RT_Workspace.TWorkspaceObjectId DM_ObjectKind();

        void DM_ParameterChangesClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([
							In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IParameter DM_GetParameterByName([
            In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        /// <summary>
        /// Name and value travel as two separate BSTRs.
        /// </summary>
        void DM_AddParameterBase(
            [MarshalAs(UnmanagedType.BStr)] string argName,
            [MarshalAs(UnmanagedType.BStr)] string argValue);

        void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        /// <summary>
        /// The three TRect accessors return the struct by value; their slots sit between
        /// DM_IsDDMHarnessObject and DM_IsObjectDestroyed.
        /// </summary>
        rt_basic.TRect DM_BoundingRectangle();
        rt_basic.TRect DM_BoundingRectangle_Full();
        rt_basic.TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Designator();
        /// <summary>
        /// Last slot of the base layout; the component interface repeats everything up to here
        /// before its own members.
        /// </summary>
        int DM_GetSdId();
    }

    #endregion

    #region DM_SystemDesignComponentDefinition

    // -----------------------------------------------------------------------
    // DM_SystemDesignComponentDefinition
    // -----------------------------------------------------------------------

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("15545D71-397D-4AE6-BC5A-12D2A78EE213")]
    public interface IDM_SystemDesignComponentDefinition : IDM_SystemDesignBaseDefinition, IDM_SystemDesignObject, RT_Workspace.IDMObject
    {
        /// <summary>
        /// First of the repeated base members; from here to DM_GetSdId the order and signatures
        /// must match IDM_SystemDesignBaseDefinition exactly, since any difference shifts the
        /// component's own slots and sends calls to the wrong native methods.
        /// </summary>
        IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IParameter DM_Parameters(int argIndex);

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
        IntPtr DM_PCBObjectHandle();
        IntPtr DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IVHDLEntity DM_VHDLEntity();

        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();

        void DM_SetVCSProject([
            In, MarshalAs(UnmanagedType.Interface)] object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString(
            [MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
            [MarshalAs(UnmanagedType.
														Interface)] RT_Workspace.IParameter argParameter);

        RT_Workspace.TWorkspaceObjectId DM_ObjectKind();

        void DM_ParameterChangesClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([
							In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IParameter
								DM_GetParameterByName(
								[In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        void DM_AddParameterBase(
            [MarshalAs(UnmanagedType.BStr)] string argName,
            [MarshalAs(UnmanagedType.BStr)] string argValue);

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

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Designator();
        /// <summary>
        /// Ends the repeated base block; DM_GetEntryDefinitionId below takes the first
        /// component-specific slot.
        /// </summary>
        int DM_GetSdId();

        int DM_GetEntryDefinitionId();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetEntryDesignator();

        /// <summary>
        /// Termination type travels as a plain int through this getter and DM_SetTerminationType;
        /// no enum constrains its values on the managed side.
        /// </summary>
        int DM_GetTerminationType();

        void DM_SetTerminationType(int argTerminationType);

        RT_Library.TLibIdentifierKind DM_GetLibraryIdentifierKind();

        /// <summary>
        /// One-byte I1 boolean, matching the boolean returns of the base members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetIsManaged();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDesignItemId();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetSourceLibraryName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDatabaseTableName();

        /// <summary>
        /// Vault and item GUIDs come back as BSTR strings rather than System.Guid values, so any
        /// parsing happens in the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetVaultGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetItemGUID();


        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetMatchingIdSd();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetMatchingIdHar();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDisplayName();

        /// <summary>
        /// Setter for the value DM_GetDisplayName returns; the name goes in as an In BSTR.
        /// </summary>
        void DM_SetDisplayName([In, MarshalAs(UnmanagedType.BStr)] string argDisplayName);

        /// <summary>
        /// Mapped entry id is a plain int read here and written through DM_SetMappedEntryId.
        /// </summary>
        int DM_GetMappedEntryId();

        void DM_SetMappedEntryId(int argEntryId);

        /// <summary>
        /// Harness names are passed together as a single BSTR string.
        /// </summary>
        void DM_SetHarnessNames([In, MarshalAs(UnmanagedType.BStr)] string argHarnessNames);
    }

    #endregion
}
