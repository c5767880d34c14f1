/*
 * Declares the COM interface of the workspace manager, which managed code uses to reach the host's
 * projects, documents, output lines, preferences, navigation and factory services. It has no base
 * interface, so its slots start right after IUnknown's three. Most calls either return another
 * interface wrapper, such as IProject, IDocument or a manager or factory, or take paths and
 * document kinds as BSTRs. Members up to DM_WorkspaceFullPath run in alphabetical order, and the
 * rest follow it. Because slots are positional, a new member goes at the end, not into its
 * alphabetical place.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using DelphiObjects_Interfaces;
using DialogManager.Interfaces;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_ProjectDialogs;
using Rt_EDMS;
using System.Text;
using WS_Interfaces;
namespace RT_Workspace
{
    /// <summary>
    /// The workspace: open projects and documents, preferences, messages and the services the workspace
    /// manager offers.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWorkspace
    {
        void DM_AddDocumentToActiveProject([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        /// <summary>
        /// argMessageLine has no MarshalAs, so it uses the runtime's default StringBuilder
        /// marshaling, in and out as a character buffer, rather than a BSTR. The two bools cross as
        /// one byte each.
        /// </summary>
        void DM_AddOutputLine(StringBuilder argMessageLine, [MarshalAs(UnmanagedType.I1)] bool argReplaceLastLine, [MarshalAs(UnmanagedType.I1)] bool argUpdateLastLine);
        [return: MarshalAs(UnmanagedType.Interface)]
        IChangeManager DM_ChangeManager();
        /// <summary>
        /// argManagedProjectPath is an out BSTR that the native side allocates and the marshaler
        /// copies and frees. The bool result is separate from the HRESULT, so a false return is not
        /// an exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_CheckoutManagedProject([MarshalAs(UnmanagedType.BStr)] string argManagedProjectGUID, [MarshalAs(UnmanagedType.BStr)] string argAssemblyRevisionGUID, [MarshalAs(UnmanagedType.BStr)] out string argManagedProjectPath);
        void DM_ClearOutputLines();
        void DM_CloseProject([MarshalAs(UnmanagedType.BStr)] string argProjectPath);
        /// <summary>
        /// DM_CreateHarnessDefinitionList_DeviceSheets returns an IHarnessDefinitionList, and
        /// DM_DestroyHarnessDefinitionList takes one back; the interface itself does not tie the
        /// two together.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IHarnessDefinitionList DM_CreateHarnessDefinitionList_DeviceSheets([MarshalAs(UnmanagedType.BStr)] string argFolderPath, [MarshalAs(UnmanagedType.I1)] bool argRecursive);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CreateNewDocument([MarshalAs(UnmanagedType.BStr)] string argDocKind);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CreateNewDocumentWithoutUsingTemplate([MarshalAs(UnmanagedType.BStr)] string argDocKind);
        void DM_DestroyHarnessDefinitionList([MarshalAs(UnmanagedType.Interface)] IHarnessDefinitionList argHarnessDefinitionList);
        /// <summary>
        /// Both view handles are raw IntPtr values passed without marshaling, and the coordinates
        /// are plain ints.
        /// </summary>
        void DM_DisplayNavigationHint(IntPtr argViewHandle, int argX, int argY, [MarshalAs(UnmanagedType.Interface)] IDMObject argDmObject, IntPtr argViewNavigatedHandle);
        /// <summary>
        /// The three FileOwnership_BulkWarn members are declared End, Register, Start, in name
        /// order. Only their slot order matters here, and the interface holds nothing that links
        /// them.
        /// </summary>
        void DM_FileOwnership_BulkWarnEnd(TFileOwnershipWarningLevel argWarningLevel);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_FileOwnership_BulkWarnRegister([MarshalAs(UnmanagedType.BStr)] string argFileName);
        void DM_FileOwnership_BulkWarnStart();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_FocusedDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FocusedDocumentKind();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_FocusedProject();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_FreeDocumentsProject();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GenerateUniqueID();
        [return: MarshalAs(UnmanagedType.Interface)]
        IInterfaceList DM_GetAssemblyRevisions([MarshalAs(UnmanagedType.BStr)] string argManagedProjectGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_GetCurrentProject();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDefaultPcbType();
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_DialogManager DM_GetDialogManager();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDifferenceTypeDescription(TDifferenceKind argDifferenceKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_GetDocumentFromPath([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDocumentKindFromFullPath([MarshalAs(UnmanagedType.BStr)] string argFullPath, [MarshalAs(UnmanagedType.I1)] bool argCheckImporters);
        [return: MarshalAs(UnmanagedType.Interface)]
        IItemManagerFactory DM_GetItemManagerFactory();
        int DM_GetOutputCharCount();
        /// <summary>
        /// Three out BSTRs carry the results. The bool return is the method's own value, separate
        /// from the HRESULT, so a false return throws nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetOutputHandler([MarshalAs(UnmanagedType.BStr)] string argFormat, [MarshalAs(UnmanagedType.BStr)] out string argDocKind, [MarshalAs(UnmanagedType.BStr)] out string argServerName, [MarshalAs(UnmanagedType.BStr)] out string argCommand);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_OutputJobDocument DM_GetOutputJobDocumentByPath([MarshalAs(UnmanagedType.BStr)] string argPath);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetOutputLine(int argIndex);
        int DM_GetOutputLineCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectDialogsFactory DM_GetProjectDialogsFactory();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_GetProjectFromDocumentPath([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_GetProjectFromPath([MarshalAs(UnmanagedType.BStr)] string argProjectPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRecentFilesManager DM_GetRecentFilesManager();
        int DM_GetRecoveryInterval();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetRecoveryIsEnabled();
        /// <summary>
        /// This returns a raw IntPtr rather than an interface, so no wrapper or reference counting
        /// is involved.
        /// </summary>
        IntPtr DM_GetWorkspaceDocument();
        void DM_HideProject([MarshalAs(UnmanagedType.BStr)] string argProjectPath);
        int DM_ImageIndexForDocumentKind([MarshalAs(UnmanagedType.BStr)] string argDocumentKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_InstalledLibraries(int argIndex);
        int DM_InstalledLibraryCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsReferencedAsDeviceSheet([MarshalAs(UnmanagedType.BStr)] string argFilePath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsSchCompilatorLoaded();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_LoadProjectHidden([MarshalAs(UnmanagedType.BStr)] string argProjectPath);
        int DM_NavigationZoomPrecision();
        /// <summary>
        /// TDocumentOpenMode is passed as its enum value, next to two interface pointers.
        /// </summary>
        void DM_Navigation_OpenHostDocuments([MarshalAs(UnmanagedType.Interface)] IProject argProject, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argObjectsList, TDocumentOpenMode argDocumentOpenMode);
        void DM_NotifyObjectNavigated(int argCode, [MarshalAs(UnmanagedType.Interface)] IDMObject argDmObject, TNavigationActionSet argNavigationActionSet);
        void DM_NotifyObjectsNavigated(int argCode, [MarshalAs(UnmanagedType.Interface)] IDMObject argSourceDMObject, TNavigationActionSet argNavigationActionSet, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argDMObjects);
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_OpenProject([MarshalAs(UnmanagedType.BStr)] string argProjectPath, [MarshalAs(UnmanagedType.I1)] bool argShow);
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsStorage DM_OptionsStorage();
        [return: MarshalAs(UnmanagedType.Interface)]
        IOutputManager DM_OutputManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IWorkspacePreferences DM_Preferences();
        int DM_ProjectCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_Projects(int argIndex);
        /// <summary>
        /// argPcbType is a ref BSTR: the caller's current value goes in, and the native side may
        /// replace it. The bool result is separate from any HRESULT failure.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_PromptForDefaultPcbType([MarshalAs(UnmanagedType.BStr)] ref string argPcbType);
        void DM_RegisterDependentDocuments([MarshalAs(UnmanagedType.BStr)] string argSourceDocKind, [MarshalAs(UnmanagedType.BStr)] string argDependentExtension);
        /// <summary>
        /// This mixes a ref BSTR path that is both read and replaced, an out IStrings wrapper and a
        /// bool result; argAllowMultiSelect crosses as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RunOpenDocumentDialog([MarshalAs(UnmanagedType.BStr)] string argCaption, [MarshalAs(UnmanagedType.I1)] bool argAllowMultiSelect, [MarshalAs(UnmanagedType.BStr)] ref string argPath, TFilterKind argFilterKind, int argFilterIndex, [MarshalAs(UnmanagedType.Interface)] out IStrings argDocumentPaths);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SaveSingleDocument([MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument, [MarshalAs(UnmanagedType.BStr)] string argFileFormat);
        /// <summary>
        /// All four out parameters, three BSTRs and one IInterfaceList, are filled by the native
        /// call and become managed strings or a wrapper on return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SelectManagedProject([MarshalAs(UnmanagedType.BStr)] out string argManagedProjectGUID, [MarshalAs(UnmanagedType.BStr)] out string argManagedProjectName, [MarshalAs(UnmanagedType.BStr)] out string argManagedProjectType, [MarshalAs(UnmanagedType.Interface)] out IInterfaceList argAssemblyRevisions);
        void DM_SetNavigationZoomPrecision(int argZoomPrecision);
        void DM_SetRecoveryParameters([MarshalAs(UnmanagedType.I1)] bool argIsEnabled, int argInterval);
        void DM_SetRightClickCompStructure([MarshalAs(UnmanagedType.BStr)] string argProjectPath, [MarshalAs(UnmanagedType.BStr)] string argLibReference, [MarshalAs(UnmanagedType.BStr)] string argUniqueId);
        void DM_SetRightClickProject([MarshalAs(UnmanagedType.Interface)] IProject argProject);
        void DM_ShowMessageView();
        void DM_ShowProject([MarshalAs(UnmanagedType.BStr)] string argProjectPath);
        void DM_ShowToDoList();
        void DM_SuppressUpdateRecentListAdding([MarshalAs(UnmanagedType.I1)] bool argValue);
        void DM_SuspendWorkspaceForm([MarshalAs(UnmanagedType.I1)] bool argSuspend);
        void DM_UpdateOutputWindow();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ViolationTypeDescription(TErrorKind argErrorKind);
        TErrorGroup DM_ViolationTypeGroup(TErrorKind argErrorKind);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_WorkspaceFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_WorkspaceFullPath();
        /// <summary>
        /// From here on, members break the alphabetical run above, because new slots are appended
        /// rather than sorted in.
        /// </summary>
        int DM_GetManagedDocumentImageIndex([MarshalAs(UnmanagedType.BStr)] string argFilePath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_UseItemRevision([MarshalAs(UnmanagedType.BStr)] string argVaultGuid, [MarshalAs(UnmanagedType.BStr)] string argItemGUID, [MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, [MarshalAs(UnmanagedType.BStr)] string argParams);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPProductBranding DM_ProductBranding();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_UseItemRevision_ExtPcb([MarshalAs(UnmanagedType.BStr)] string argVaultGuid, [MarshalAs(UnmanagedType.BStr)] string argItemGUID, [MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, [MarshalAs(UnmanagedType.BStr)] string argSelectedItemGUID, [MarshalAs(UnmanagedType.BStr)] string argSelectedItemRevisionGUID, [MarshalAs(UnmanagedType.BStr)] string argParams);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPDocument DM_GetDocumentFromPathIncludingMissing([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        /// <summary>
        /// This has no MarshalAs on its return, but an interface-typed return already marshals as
        /// an interface pointer by default, so it behaves like its neighbours.
        /// </summary>
        IDXPFileBOM DM_ParseBom([MarshalAs(UnmanagedType.BStr)] string argParentVaultGUID, [MarshalAs(UnmanagedType.BStr)] string argParentRevisionGUID, [MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_Document DM_GetDocumentFromPath_WSM([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchCompilator DM_GetSchCompilator([MarshalAs(UnmanagedType.I1)] bool argLoadAdvSch);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPMessagesManager DM_MessagesManager();
        /// <summary>
        /// This is fully qualified because this file has no using directive for
        /// RT_AutomaticReleaser.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_AutomaticReleaser.IReleaseManager DM_GetReleaseManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IWorkspaceManagerUIFactory DM_GetWorkspaceManagerUIFactory();
        void DM_CreateProjectPackage([MarshalAs(UnmanagedType.BStr)] string argProjectPath, [MarshalAs(UnmanagedType.Interface)] IProjectPackagerConfig argConfig);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITemplateManager DM_GetTemplateManager();

        /// <summary>
        /// As the final slot, this is the one place after which a further member can be added
        /// without moving any existing slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IHarnessCoreAccess DM_GetHarnessCoreAccess();
    }
}
