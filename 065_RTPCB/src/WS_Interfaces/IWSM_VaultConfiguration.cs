/*
 * Declares a COM-visible interface for a vault configuration that extends the host's vault,
 * configuration and document-object interfaces. Inherited members are declared again with new, so
 * each one also takes a slot in this interface's own IUnknown-based vtable, in declaration order.
 * On top of those, it adds constraint groups and files, revision and release item GUIDs, a
 * variant, output job documents and their references, error checking, cache reset and raw BOM
 * generation.
 */
using RT_Workspace;
using rt_basic;
using Rt_EDMS;
using System.Runtime.InteropServices;




namespace WS_Interfaces
{

    
    /// <summary>
    /// Native callers of an IUnknown-based interface reach members by vtable slot, so adding,
    /// removing or reordering a member below shifts the later slots and breaks existing callers.
    /// The GUID is the interface ID that callers query for, so it must stay the same.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("888EE9A1-0182-45E3-A02B-90E37772AD4B")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_VaultConfiguration : IVaultConfiguration, IConfiguration, IBaseConfiguration, IDMObject
    {

        #region "Public IWSM_LogicalObject Interface Methods"

        /// <summary>
        /// nint is pointer-sized, so this value is 4 bytes in a 32-bit process and 8 bytes in a
        /// 64-bit process.
        /// </summary>
        new nint DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_Parameters(int argIndex);

        new int DM_ParameterCount();

        /// <summary>
        /// I1 marshals the bool as one byte instead of the COM default VARIANT_BOOL, so the native
        /// side must use the same size or the value is read wrongly.
        /// </summary>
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

        new nint DM_PCBObjectHandle();

        new nint DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// The return type is object, so the caller gets an untyped interface pointer and must cast
        /// it to the interface it expects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object DM_GetVCSProject();

        /// <summary>
        /// [In] marshals the argument only from caller to callee, so nothing is copied back.
        /// </summary>
        new void DM_SetVCSProject([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

        new TWorkspaceObjectId DM_ObjectKind();

        new void DM_ParameterChangesClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_GetStringParameterValue([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_GetParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);

        new void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

        #endregion

        #region "Public ILogicalObject Interface Methods"

        new void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMHarnessObject();

        /// <summary>
        /// TRect is a struct returned by value, so each bounding-rectangle call gives the caller
        /// its own copy, and changing that copy does not change the object.
        /// </summary>
        new TRect DM_BoundingRectangle();

        new TRect DM_BoundingRectangle_Full();

        new TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsPartOfReuseBlock();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_Name();

        new void DM_SetName([MarshalAs(UnmanagedType.BStr)] string argValue);

        #endregion

        #region "Public IWSM_VaultConfiguration Interface Methods"

        /// <summary>
        /// Each Count method below pairs with an accessor that takes argIndex. The interface does
        /// no bounds checking, so the valid index range is up to the implementation.
        /// </summary>
        int DM_ConstraintGroupCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IConstraintGroup DM_ConstraintGroups(int argIndex);

        int DM_ConstraintsFileCount();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ConstraintsFilePath(int argIndex);

        /// <summary>
        /// Paths cross the boundary as BSTRs, and the interface sets no rule for empty or null
        /// strings.
        /// </summary>
        void DM_AddConstraintFile([MarshalAs(UnmanagedType.BStr)] string argConstraintFilePath);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetTargetDeviceName();

        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision DM_CurrentRevision();

        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Item DM_ReleaseItem();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Variant();

        /// <summary>
        /// GUIDs are passed as strings rather than Guid values, so their format and validation are
        /// left to the implementation.
        /// </summary>
        void DM_SetCurrentRevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetCurrentRevisionGUID();

        void DM_SetReleaseItemGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetReleaseItemGUID();

        void DM_SetVariant([MarshalAs(UnmanagedType.BStr)] string argValue);

        int DM_OutputJobDocumentCount();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OutputJobDocumentFilePath(int argIndex);

        void DM_AddOutputJobDocument([MarshalAs(UnmanagedType.BStr)] string argPath);

        #endregion

        /// <summary>
        /// These references are kept apart from the output job documents above. Each one is read by
        /// index as a file name plus a directory, is added from an IDocument, and can be removed by
        /// index, copied from another configuration or cleared.
        /// </summary>
        int DM_OutputJobDocumentReferenceCount();


        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OutputJobDocumentReferenceFileName(int argIndex);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OutputJobDocumentReferenceFileDir(int argIndex);

        void DM_OutputJobDocumentReferencesAddDocumentReference([MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        void DM_OutputJobDocumentReferencesRemoveByIndex(int argIndex);

        /// <summary>
        /// The source is typed as the host's vault configuration (RT_Workspace's), so any object implementing that
        /// interface can be copied from.
        /// </summary>
        void DM_OutputJobDocumentReferencesCopyFrom([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IVaultConfiguration argConfiguration);

        void DM_OutputJobDocumentReferencesClear();


        /// <summary>
        /// Takes a reference index together with a vault and a parent revision, and returns the
        /// created link as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionLink DM_OutputJobDocumentReferenceCreateItemRevisionLink(int argIndex, [MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argParentRevision);

        /// <summary>
        /// The outcome comes back as a string instead of a status code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CheckForErrors();

        void DM_ResetCache();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GenerateRawBOM();

        /// <summary>
        /// This member has no DM_ prefix. It returns a document reference list as one interface
        /// pointer, rather than through the index-based calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_DocumentReferencesList OutputJobDocumentReferences();
        
    }
}
//'====================================== End Of File ===========================================
