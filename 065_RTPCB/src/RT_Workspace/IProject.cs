/*
 * Declares the COM interface through which callers drive a design project. After re-listing
 * IDMObject's members, it adds document access for source, logical, physical, generated and
 * device-sheet documents, mostly as a count plus an indexed getter. It also covers compilation
 * entry points, configurations and project variants, annotation and cross-reference settings,
 * error levels, output and release paths, managed and vault identifiers, net colours, BOM updates
 * and data model access. Every call goes through an IUnknown vtable whose slots follow declaration
 * order, so the sequence of lines is part of the binary contract.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using DMObjectInteraction.Interfaces;
using ProjectServices.Interfaces;
using RT_Annotation;
using WS_Interfaces;
namespace RT_Workspace
{
    /// <summary>
    /// A design project of the workspace: its documents, compile results, variants, outputs and
    /// settings. The IDMObject members are declared again at the head (new), in the same order, because
    /// an IUnknown-based interop vtable holds only the members its own interface declares.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProject : IDMObject
    {
        /// <summary>
        /// Code holding a project as IDMObject still works through these slots, so this block must
        /// match IDMObject's order slot for slot; a mismatch moves every project member below into
        /// the wrong slot.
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
        /// Project-specific slots start here. The device sheet is named by a path string,
        /// argNotifyModified goes across as one byte, and the result is the sheet's IDocument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_AddAsDeviceSheet([MarshalAs(UnmanagedType.BStr)] string argDocumentPath, [MarshalAs(UnmanagedType.I1)] bool argNotifyModified);
        /// <summary>
        /// Returns the IConfiguration as an interface pointer. The two
        /// DM_AddConfigurationParameters forms take the same configuration name as a BSTR and
        /// return nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IConfiguration DM_AddConfiguration([MarshalAs(UnmanagedType.BStr)] string argConfiguration);
        void DM_AddConfigurationParameters([MarshalAs(UnmanagedType.BStr)] string argConfiguration);
        void DM_AddConfigurationParameters_Physical([MarshalAs(UnmanagedType.BStr)] string argConfiguration);
        void DM_AddDeviceSheetFolder([MarshalAs(UnmanagedType.BStr)] string argFolderPath, [MarshalAs(UnmanagedType.I1)] bool argIncludeSubFolders);
        void DM_AddGeneratedDocument([MarshalAs(UnmanagedType.BStr)] string argFilename);
        void DM_AddMissingAutoCrossRefs();
        void DM_AddOrSetUniqueIdMapping([MarshalAs(UnmanagedType.BStr)] string argSchHandle, [MarshalAs(UnmanagedType.BStr)] string argUniqueIdMapping);
        void DM_AddParameter([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// A search path comes with a one-byte flag for subfolders, the same shape as
        /// DM_AddDeviceSheetFolder; DM_SearchPathCount and DM_SearchPaths read the paths back by
        /// index.
        /// </summary>
        void DM_AddSearchPath([MarshalAs(UnmanagedType.BStr)] string argSearchPath, [MarshalAs(UnmanagedType.I1)] bool argIncludeSubFolders);
        void DM_AddSourceDocument([MarshalAs(UnmanagedType.BStr)] string argFilename);
        /// <summary>
        /// A sub managed project is named by three strings: project GUID, revision GUID and local
        /// path. DM_RemoveSubManagedProject takes the same three.
        /// </summary>
        void DM_AddSubManagedProject([MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, [MarshalAs(UnmanagedType.BStr)] string argLocalPath);
        void DM_AddVirtualDocument([MarshalAs(UnmanagedType.BStr)] string argPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_AvailableDatabaseLinks();
        /// <summary>
        /// DM_BeginUpdate and DM_EndUpdate take and return nothing; whatever state lies between the
        /// two calls is held on the native side.
        /// </summary>
        void DM_BeginUpdate();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ChannelDesignatorFormat();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ChannelRoomLevelSeperator();
        TChannelRoomNamingStyle DM_ChannelRoomNamingStyle();
        void DM_ClearAllNetColors();
        void DM_ClearSchematicObjectsErrorFields([MarshalAs(UnmanagedType.BStr)] string argSchematicId);
        void DM_ClearViolations();
        /// <summary>
        /// DM_Compile takes no options. DM_CompileEx adds argAll and a ref bool argCancelled, both
        /// one byte. Because argCancelled is passed by reference, the callee can write the
        /// cancelled flag back into the caller's variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_Compile();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_CompileEx([MarshalAs(UnmanagedType.I1)] bool argAll, [MarshalAs(UnmanagedType.I1)] ref bool argCancelled);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_CompileProjectOrDocument([MarshalAs(UnmanagedType.Interface)] IDocument argDocument);
        /// <summary>
        /// A count and an indexed getter come as a pair here and throughout the interface:
        /// configurations, device sheet folders, device sheets, generated, logical, physical and
        /// project documents, owned projects, managed parameters, search paths and violations. The
        /// count bounds the index the getter accepts.
        /// </summary>
        int DM_ConfigurationCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IConfiguration DM_Configurations(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_CrossRefCrossSheets();
        /// <summary>
        /// The cross-reference settings come back as the project's own enum types, which cross the
        /// interface as their underlying integer values.
        /// </summary>
        TCrossRefLocationStyle DM_CrossRefLocationStyle();
        TCrossRefPorts DM_CrossRefPorts();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_CrossRefSheetEntries();
        TCrossRefSheetStyle DM_CrossRefSheetStyle();
        int DM_DeviceSheetFolderCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDeviceSheetFolder DM_DeviceSheetFolders(int argIndex);
        void DM_DeviceSheetRemoved([MarshalAs(UnmanagedType.BStr)] string argFilename);
        int DM_DiffPairSuffixCount();
        /// <summary>
        /// Each differential pair suffix index yields two strings through ref BSTR parameters: the
        /// callee writes the positive and negative suffix into the caller's variables.
        /// DM_DiffPairSuffixCount gives how many indexes there are.
        /// </summary>
        void DM_DiffPairSuffixes(int argIndex, [MarshalAs(UnmanagedType.BStr)] ref string argPositive, [MarshalAs(UnmanagedType.BStr)] ref string argNegative);
        void DM_DisableOnlineSynchronization([MarshalAs(UnmanagedType.I1)] bool argUpdateParameters);
        void DM_DoCrossSelection();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_DocumentFlattened();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_DocumentIsGenerated([MarshalAs(UnmanagedType.BStr)] string argDocumentFileName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_EditConfigurations();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_EditOptions([MarshalAs(UnmanagedType.BStr)] string argDefaultPage);
        void DM_EndUpdate();
        void DM_EnsureAllCachedManagedOutputJobs();
        void DM_EnsureStandardConfigurations();
        /// <summary>
        /// TErrorLevel is written with its namespace, RT_ClientServerInterface, which this file
        /// does not import. DM_SetErrorLevels takes the same type for the same TErrorKind.
        /// </summary>
        RT_ClientServerInterface.TErrorLevel DM_ErrorLevels(TErrorKind argErrorKind);
        void DM_Export_ToFile([MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>
        /// The file-less item and vault GUIDs, like every other GUID accessor in this interface,
        /// are BSTR strings, not System.Guid values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FileLessItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FileLessVaultGUID();
        /// <summary>
        /// The three Fix...AfterUniqueIdChange calls each take the old and new unique id first,
        /// then the record's own key, and end with a one-byte argRemoveOriginal. The key is a
        /// logical designator, a document file name, or a physical designator plus the project
        /// variant's unique id and description.
        /// </summary>
        void DM_FixDesignatorAnnotationAfterUniqueIdChange([MarshalAs(UnmanagedType.BStr)] string argOldUniqueId, [MarshalAs(UnmanagedType.BStr)] string argNewUniqueId, [MarshalAs(UnmanagedType.BStr)] string argLogicalDesignator, [MarshalAs(UnmanagedType.I1)] bool argRemoveOriginal);
        void DM_FixSheetNumberAnnotationAfterUniqueIdChange([MarshalAs(UnmanagedType.BStr)] string argOldUniqueId, [MarshalAs(UnmanagedType.BStr)] string argNewUniqueId, [MarshalAs(UnmanagedType.BStr)] string argDocumentFileName, [MarshalAs(UnmanagedType.I1)] bool argRemoveOriginal);
        void DM_FixVariationAfterUniqueIdChange([MarshalAs(UnmanagedType.BStr)] string argOldUniqueId, [MarshalAs(UnmanagedType.BStr)] string argNewUniqueId, [MarshalAs(UnmanagedType.BStr)] string argPhysicalDesignator, [MarshalAs(UnmanagedType.BStr)] string argProjectVariantUniqueId, [MarshalAs(UnmanagedType.BStr)] string argProjectVariantDescription, [MarshalAs(UnmanagedType.I1)] bool argRemoveOriginal);
        TFSMCodingStyle_DropDownList DM_FSMCodingStyle();
        TFSMEncodingStyle_DropDownList DM_FSMEncodingStyle();
        int DM_GeneratedDocumentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_GeneratedDocuments(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetAllowPortNetNames();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetAllowSheetEntryNetNames();
        /// <summary>
        /// Unlike most interface returns in this file, this one carries no MarshalAs; interop's
        /// default for an interface-typed return is the same interface pointer.
        /// </summary>
        IAnnotateOptions DM_GetAnnotationOptions();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetAppendSheetNumberToLocalNets();
        [return: MarshalAs(UnmanagedType.Interface)]
        IConfiguration DM_GetConfigurationByName([MarshalAs(UnmanagedType.BStr)] string argConfiguration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IConfiguration DM_GetDefaultConfiguration();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDefaultConfigurationName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDefaultPcbType();
        /// <summary>
        /// A document can be looked up by document id, by name or by path; each of the three
        /// lookups returns an IDocument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_GetDocumentByDocumentId([MarshalAs(UnmanagedType.BStr)] string argDocumentId);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_GetDocumentFromName([MarshalAs(UnmanagedType.BStr)] string argDocumentName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_GetDocumentFromPath([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        IECO DM_GetECOInterface();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetHasWriteAccessAsync();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetIncludeDesignInRelease();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetIsActiveOnlineSynchronization();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetLinkedManagedProjectGUID();
        /// <summary>
        /// Net colours are plain uint values. They are read by net name here and written by
        /// DM_SetNetColorByName or DM_SetConnectedNetsColor, which passes the net as an INet.
        /// </summary>
        uint DM_GetNetColorByName([MarshalAs(UnmanagedType.BStr)] string argNetName);
        int DM_GetNetInfosToExportCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetNetInfoToExport(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetOpenOutputs();
        /// <summary>
        /// The component library link goes in as an interface pointer, and the result is the IPart
        /// for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPart DM_GetOrCreateLibraryPart([MarshalAs(UnmanagedType.Interface)] IComponentLibraryLink argComponentLibraryLink);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_GetOriginalDocumentFromPath([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetOutputPath();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetPinSwapBy_Netlabel();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetPinSwapBy_Pin();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetRelativeOutputPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetReleaseFolderPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetReleaseNamings();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetReleaseNamingTemplates();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetReleaseVaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetReleaseZipPath();
        /// <summary>
        /// The capability list is an object the caller supplies as an interface pointer; the call's
        /// own answer is a separate one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetRequiredCapabilities([MarshalAs(UnmanagedType.Interface)] ICapabilityList argCapabilities);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_GetScrapDocument([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetTemplateLink();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetTimeStampedOutputFolder();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocumentStructure DM_GetTopLevelDocumentStructure();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetVariantSchLibrary();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVirtualParametersManager DM_GetVirtualParametersManager();
        /// <summary>
        /// Page and opened-from go in as BSTRs and the include-auth-token flag as one byte; the
        /// result is a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetWebURL([MarshalAs(UnmanagedType.BStr)] string argPage, [MarshalAs(UnmanagedType.BStr)] string argOpenedFrom, [MarshalAs(UnmanagedType.I1)] bool argIncludeAuthToken);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GlobalPreferencesRevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GlobalPreferencesVaultGUID();
        /// <summary>
        /// DM_HierarchyMode and DM_HierarchyModeForCompile both return TFlattenMode, the type
        /// DM_SetHierarchyMode writes.
        /// </summary>
        TFlattenMode DM_HierarchyMode();
        TFlattenMode DM_HierarchyModeForCompile();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_InCompilation();
        /// <summary>
        /// Returns an int position for a source document file name. DM_MoveSourceDocument takes a
        /// file name and a new index of the same kind.
        /// </summary>
        int DM_IndexOfSourceDocument([MarshalAs(UnmanagedType.BStr)] string argFilename);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_InitializeOutputPath([MarshalAs(UnmanagedType.BStr)] string argnOutputType);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsConnectiveSelectedNow([MarshalAs(UnmanagedType.Interface)] IDMObject argConnective);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsCrossRefAddedToProject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFileLessClone();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsManaged();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsManagedDocument([MarshalAs(UnmanagedType.Interface)] IDocument argDocument);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsReuseBlock();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsSharedWithMe();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsTemplate();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsVaultFileLessEditing();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsViewOnly();
        void DM_LoadAllLogicalDocuments();
        /// <summary>
        /// The parameters arrive as an rt_basic.IInterfaceList interface pointer.
        /// DM_ManagedParameterCount and DM_ManagedParameters read managed parameters one index at a
        /// time.
        /// </summary>
        void DM_LoadManagedParameters([MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argParameters);
        int DM_LogicalDocumentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_LogicalDocuments(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_LogicalDocumentsIsDeviceSheet([MarshalAs(UnmanagedType.Interface)] IDocument argDocument);
        /// <summary>
        /// The fullest compile entry point: it takes a TCompileMode, a specific document as an
        /// interface pointer, and two one-byte flags for forcing the compile and showing the
        /// message panel. It returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_MainCompile(TCompileMode argCompileMode, [MarshalAs(UnmanagedType.Interface)] IDocument argSpecificDocument, [MarshalAs(UnmanagedType.I1)] bool argForceCompile, [MarshalAs(UnmanagedType.I1)] bool argShowMessagePanel);
        int DM_ManagedParameterCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_ManagedParameters(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ManagedProjectGUID();
        void DM_MoveSourceDocument([MarshalAs(UnmanagedType.BStr)] string argFilename, int argNewIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_NeedsCompile();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OfflineProjectGUID();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IOptionsStorage DM_OptionsStorage();
        /// <summary>
        /// Outputers are looked up by a name string, not by an index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IOutputer DM_Outputers([MarshalAs(UnmanagedType.BStr)] string argName);
        /// <summary>
        /// DM_OwnedProjects, DM_ReleaseProjectCopy and DM_ParentProject all return IProject again,
        /// so one project leads to others through this same interface.
        /// </summary>
        int DM_OwnedProjectCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_OwnedProjects(int argIndex);
        int DM_PhysicalDocumentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_PhysicalDocuments(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_PrimaryImplementationDocument();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ProjectContainsOutputJobs();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ProjectFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ProjectFullPath();
        void DM_ProjectStructureChanged();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ProjectTemplateLocation();
        void DM_ProjectVariantChanged();
        int DM_ProjectVariantCount();
        void DM_RefreshHarnessDefinitions();
        void DM_RefreshInWorkspaceForm();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_ReleaseProjectCopy();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RemoveAllConfigurations();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RemoveConfigurationByName([MarshalAs(UnmanagedType.BStr)] string argConfiguration);
        void DM_RemoveHarnessFile([MarshalAs(UnmanagedType.BStr)] string argHarnessFileFullPath);
        void DM_RemoveParameterByName([MarshalAs(UnmanagedType.BStr)] string argParameterName);
        /// <summary>
        /// Variants are removed by int index. DM_ProjectVariants reads them by the same kind of
        /// index, bounded by DM_ProjectVariantCount, and DM_FindProjectVariant looks one up by
        /// description.
        /// </summary>
        void DM_RemoveProjectVariant(int argIndex);
        void DM_RemoveSourceDocument([MarshalAs(UnmanagedType.BStr)] string argFilename);
        void DM_RemoveSubManagedProject([MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, [MarshalAs(UnmanagedType.BStr)] string argLocalPath);
        void DM_RemoveVirtualDocument([MarshalAs(UnmanagedType.BStr)] string argPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ReportSuppressedErrorsInMessages();
        void DM_ResetLastCompileTimeForAllDocuments();
        void DM_ResetReleaseProject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ResumeContinuousCompilation();
        int DM_SearchPathCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISearchPath DM_SearchPaths(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IServerDocument DM_ServerDocument();
        void DM_SetAllowPortNetNames([MarshalAs(UnmanagedType.I1)] bool argAllow);
        void DM_SetAllowSheetEntryNetNames([MarshalAs(UnmanagedType.I1)] bool argAllow);
        void DM_SetAppendSheetNumberToLocalNets([MarshalAs(UnmanagedType.I1)] bool argAppend);
        void DM_SetAsCurrentProject();
        void DM_SetConnectedNetsColor([MarshalAs(UnmanagedType.Interface)] INet argNet, uint argColor);
        void DM_SetDefaultConfigurationName([MarshalAs(UnmanagedType.BStr)] string argConfiguration);
        /// <summary>
        /// Takes a filter string and two one-byte flags, argRecursively and argNeedCheckManaged,
        /// and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SetDefaultOutputJobs([MarshalAs(UnmanagedType.BStr)] string argFilter, [MarshalAs(UnmanagedType.I1)] bool argRecursively, [MarshalAs(UnmanagedType.I1)] bool argNeedCheckManaged);
        void DM_SetDefaultPcbType([MarshalAs(UnmanagedType.BStr)] string argPcbType);
        void DM_SetErrorLevels(TErrorKind argErrorKind, RT_ClientServerInterface.TErrorLevel argErrorLevel);
        void DM_SetGlobalPreferencesRevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetGlobalPreferencesVaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetHierarchyMode(TFlattenMode argFlatten);
        void DM_SetIncludeDesignInRelease([MarshalAs(UnmanagedType.I1)] bool argValue);
        void DM_SetIsShared([MarshalAs(UnmanagedType.I1)] bool argValue);
        void DM_SetLinkedManagedProjectGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetManagedProjectGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetModified();
        void DM_SetNetColorByName([MarshalAs(UnmanagedType.BStr)] string argNetName, uint argColor);
        void DM_SetOfflineProjectGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetOpenOutputs([MarshalAs(UnmanagedType.I1)] bool argValue);
        void DM_SetOutputPath([MarshalAs(UnmanagedType.BStr)] string argnOutputPath);
        void DM_SetPinSwapBy_Netlabel([MarshalAs(UnmanagedType.I1)] bool argAllow);
        void DM_SetPinSwapBy_Pin([MarshalAs(UnmanagedType.I1)] bool argAllow);
        void DM_SetRelativeOutputPath([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetReleaseFolderPath([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetReleaseNamings([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetReleaseNamingTemplates([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetReleaseProjectCopy([MarshalAs(UnmanagedType.Interface)] IProject argProject);
        void DM_SetReleaseVaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetReleaseZipPath([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetTimeStampedOutputFolder([MarshalAs(UnmanagedType.I1)] bool argValue);
        void DM_SetVaultHRID([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVariantOption DM_ShowVariantsDrawingStylesDialog([MarshalAs(UnmanagedType.Interface)] IVariantOption argValue);
        void DM_StartCrossProbing([MarshalAs(UnmanagedType.I1)] bool argCtrlDoesSwitch);
        void DM_StartNavigation();
        /// <summary>
        /// DM_SuspendContinuousCompilation is the counterpart of DM_ResumeContinuousCompilation;
        /// both take nothing and return a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SuspendContinuousCompilation();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_TopLevelLogicalDocument();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_TopLevelPhysicalDocument();
        /// <summary>
        /// Both resolvers hand the resolved text back through an out BSTR, so the callee must set
        /// argValue before returning. The one-byte result is separate from that string, and the
        /// document form adds the document file name to resolve against.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_TryToResolveDocumentSpecialString([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argDocumentFileName, [MarshalAs(UnmanagedType.BStr)] out string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_TryToResolveSpecialString([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] out string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_UpdateConstraints();
        /// <summary>
        /// Takes the schematic handle, a TErrorKind and a one-byte suppressed flag.
        /// DM_ClearSchematicObjectsErrorFields is keyed by a schematic id string instead.
        /// </summary>
        void DM_UpdateSchObjectErrorFields([MarshalAs(UnmanagedType.BStr)] string argSchHandle, TErrorKind argErrorKind, [MarshalAs(UnmanagedType.I1)] bool argSuppressed);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UserID();
        void DM_Validate();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ValidateManagedOutputJobs();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVariantManager DM_VariantManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_EDMS.IEDMS_Vault DM_Vault();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VaultGUID();
        int DM_ViolationCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IViolation DM_Violations(int argIndex);
        /// <summary>
        /// Generating and applying the system data model take and return nothing.
        /// DM_GetSystemDataModelBaselineVersion and its setter keep a separate int.
        /// </summary>
        void DM_GenerateSystemDataModel();
        void DM_ApplyChangesFromSystemDataModel();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsSolution();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_ParentProject();
        /// <summary>
        /// The ECO begin and end calls take nothing. The two designator-record calls after them
        /// take an IPart, or a reference and a target IComponent, as interface pointers.
        /// </summary>
        void DM_DesignatorRecord_ECOBegin();
        void DM_DesignatorRecord_ECOEnd();
        void DM_DesignatorRecord_ECOAnnotatePhysicalComponent([MarshalAs(UnmanagedType.Interface)] IPart argPart);
        void DM_DesignatorRecord_ECOChangeComponentDesignator([MarshalAs(UnmanagedType.Interface)] IComponent argReferenceComponent, [MarshalAs(UnmanagedType.Interface)] IComponent argTargetComponent);
        int DM_ProjectDocumentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_ProjectDocuments(int argIndex);
        int DM_DeviceSheetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_DeviceSheets(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_InitializeLogFolderPath();
        void DM_SetLogFolderPath([MarshalAs(UnmanagedType.BStr)] string argLogFolderPath);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetLogFolderPath();
        /// <summary>
        /// Error levels for connections are keyed by two TConnectionCode values, argH and argV; the
        /// setter takes the same pair plus the level.
        /// </summary>
        RT_ClientServerInterface.TErrorLevel DM_ErrorLevelsForConnections(TConnectionCode argH, TConnectionCode argV);
        void DM_SetErrorLevelsForConnections(TConnectionCode argH, TConnectionCode argV, RT_ClientServerInterface.TErrorLevel argErrorLevel);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetNetlistSinglePinNets();
        void DM_SetNetlistSinglePinNets([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The three Run...Form calls take the schematic object as plain object, which COM interop
        /// passes as a VARIANT by default, unlike the interface-marshalled VCS project. Each also
        /// takes a physical sheet name and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RunComponentVariationForm(object argSch_Component, [MarshalAs(UnmanagedType.BStr)] string argPhysicalSheetName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RunDesignatorAnnotationForm(object argSch_Designator, [MarshalAs(UnmanagedType.BStr)] string argPhysicalSheetName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RunParameterVariationForm(object argSch_Parameter, [MarshalAs(UnmanagedType.BStr)] string argPhysicalSheetName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RunProjectDistributorWizard(TReleaseDistributionPartSet argPartSet);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetItemRevisionGUID();
        void DM_SetItemRevisionGUID([MarshalAs(UnmanagedType.BStr)] string argS);
        /// <summary>
        /// The difference check level is read and written per TDifferenceKind, with both values
        /// crossing as enums.
        /// </summary>
        TDifferenceCheckLevel DM_GetDifferenceLevel(TDifferenceKind argDifferenceKind);
        void DM_SetDifferenceLevel(TDifferenceKind argDifferenceKind, TDifferenceCheckLevel argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_Compare([MarshalAs(UnmanagedType.BStr)] string argDocumentPath, [MarshalAs(UnmanagedType.BStr)] string argReportFileName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetManagedSheetsPath();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetNameNetsHierarchically();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetPowerPortNamesTakePriority();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetAutoSheetNumbering();
        void DM_SetAutoSheetNumbering([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Auto cross references are an int, unlike the neighbouring bool settings, and the setter
        /// takes the same int.
        /// </summary>
        int DM_GetAutoCrossReferences();
        void DM_SetAutoCrossReferences(int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetNewIndexingOfSheetSymbols();
        int DM_GetNoChannelIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_XNetsSourceDestinationPrefixes();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_XNetsDiscretesPrefixes();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ConstraintManagerFlow();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectVariant DM_AddProjectVariant();
        /// <summary>
        /// TBOMTypeSet is written with its namespace, RT_BOMItemTypes, which this file does not
        /// import. Both BOM calls take the BOM document's full path; DM_UpdateBOMDocument also
        /// names a report file, and DM_UpdateBOMFromDatabase adds a one-byte compile flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_UpdateBOMDocument([MarshalAs(UnmanagedType.BStr)] string argBOMDocumentFullPath, [MarshalAs(UnmanagedType.BStr)] string argReportFileName, RT_BOMItemTypes.TBOMTypeSet argBOMToSynch);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_UpdateBOMFromDatabase([MarshalAs(UnmanagedType.BStr)] string argBOMDocumentFullPath, RT_BOMItemTypes.TBOMTypeSet argBOMToSynch, [MarshalAs(UnmanagedType.I1)] bool argCompileBOMDoc);
        int DM_GetSystemDataModelBaselineVersion();
        void DM_SetSystemDataModelBaselineVersion(int argValue);
        RT_ClientServerInterface.TWriteAccessState DM_WriteAccessState();
        /// <summary>
        /// The four _WSM lookups take the same keys as DM_GetDocumentFromPath, DM_LogicalDocuments,
        /// DM_GetDocumentByDocumentId and DM_GetDocumentFromName, but return
        /// WS_Interfaces.IWSM_Document instead of IDocument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_Document DM_GetDocumentFromPath_WSM([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_Document DM_LogicalDocuments_WSM(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_Document DM_GetDocumentByDocumentId_WSM([MarshalAs(UnmanagedType.BStr)] string argDocumentId);
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_Document DM_GetDocumentFromName_WSM([MarshalAs(UnmanagedType.BStr)] string argDocumentName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IUnifiedDataModel DM_DataModel();
        /// <summary>
        /// Reads the current variant as an interface pointer; the two setters for it appear further
        /// down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectVariant DM_CurrentProjectVariant();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectVariant DM_ProjectVariants(int argIndex);
        // The project variant of the given description (null when none has it).
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectVariant DM_FindProjectVariant([MarshalAs(UnmanagedType.BStr)] string argDescription);
        /// <summary>Makes the variant current without telling the project's listeners.</summary>
        void DM_SetCurrentProjectVariantSilent([MarshalAs(UnmanagedType.Interface)] IProjectVariant argProjectVariant);
        /// <summary>
        /// Component mappings are fetched per implementation document, named by a string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentMappings DM_ComponentMappings([MarshalAs(UnmanagedType.BStr)] string argImplementationDocument);
        /// <summary>
        /// This is the one member of this interface without the DM_ prefix, and its slot still
        /// follows DM_ComponentMappings in declaration order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IServerDocument GetConstraintsServerSchDocument();
            /// <summary>The formula's value for the object, with the variant's parameter variations in scope.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateFormula([MarshalAs(UnmanagedType.Interface)] IDMObject argDMObject, [MarshalAs(UnmanagedType.BStr)] string argFormula, [MarshalAs(UnmanagedType.I1)] bool argForComponentVariation, [MarshalAs(UnmanagedType.Interface)] IProjectVariant argProjectVariant, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argVariations);
        /// <summary>The project's implementation documents, by index.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_ImplementationDocument(int argIndex);
        /// <summary>The project's annotation manager (designator and sheet number records), or null.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnnotationManager DM_GetAnnotationManager();
        /// <summary>The class generation options of the project's document at the path (null when none).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocumentClassGenerationOptions DM_DocumentClassGenerationOptions([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        /// <summary>
        /// The project-level class generation options take no argument, unlike the per-document
        /// form just above, which is keyed by path.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectClassGenerationOptions DM_GetProjectClassGenerationOptions();
        /// <summary>Makes the variant current and tells the project's listeners.</summary>
        void DM_SetCurrentProjectVariant([MarshalAs(UnmanagedType.Interface)] IProjectVariant argProjectVariant);
        /// <summary>The project's report factory (the variant manager's report, 156).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IReportFactory DM_GetReportFactory();
    }
}
