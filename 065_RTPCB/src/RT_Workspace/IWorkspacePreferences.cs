/*
 * Declares a COM-visible interface for reading and writing workspace preferences: template files
 * and paths, file ownership, cross-select behaviour, recovery and backup settings, library and
 * output paths, library split options and INI import and export. Because the interface is
 * InterfaceIsIUnknown, each method takes a vtable slot in declaration order, so the order of the
 * members here is part of the binary contract between callers and the implementer. Strings cross
 * as BSTRs, booleans as one-byte values, and object results as interface pointers. Callers can
 * attach IWorkspacePreferencesListener objects through paired register and unregister methods.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// COM clients use this GUID as the interface identifier in QueryInterface, so changing it
    /// turns this into a different interface for every existing client.
    /// </summary>
    [ComVisible(true), Guid("C9C040C6-E5C1-4691-98AF-4017B26A500D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWorkspacePreferences
    {
        #region Methods
        /// <summary>
        /// The document kind string is the key for a template entry. SetDefaultTemplateFile, the
        /// _NotExpanded pair, GetDefaultTemplateSource and GetDefaultTemplateInfo all take the same
        /// argDocKind key.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultTemplateFile(
            [In, MarshalAs(UnmanagedType.BStr)] string argDocKind);
        /// <summary>
        /// UnmanagedType.I1 marshals the bool as a single byte. Without it the marshaller would use
        /// a four-byte Win32 BOOL, and the implementer's signature would then have to change to
        /// match.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetFileOwnership_Enabled();
        [return: MarshalAs(UnmanagedType.I1)] bool GetFileOwnership_EnabledOutputDirectory();
        /// <summary>
        /// The enum has no MarshalAs attribute, so it crosses the boundary as its underlying
        /// integer value.
        /// </summary>
        RT_ClientServerInterface.TFileOwnershipWarningLevel GetFileOwnership_WarningLevelOpen();
        RT_ClientServerInterface.TFileOwnershipWarningLevel GetFileOwnership_WarningLevelSave();
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultLibraryPath();
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultRecoveryPath();
        THighlightMethodSet GetHighlightMethodSet();
        TWorkspaceObjectIdSet GetObjectsToDisplay();
        [return: MarshalAs(UnmanagedType.I1)] bool GetHighlightConnectedPowerParts();
        TCrossSelectZoomOption GetCrossSelectZoomOption();
        /// <summary>
        /// Both arguments are [In] BSTRs, so nothing is copied back to the caller. The kind key
        /// comes first and the file name second.
        /// </summary>
        void SetDefaultTemplateFile([In, MarshalAs(UnmanagedType.BStr)] string argDocKind,
            [In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        void SetFileOwnership_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetFileOwnership_EnabledOutputDirectory([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetFileOwnership_WarningLevelOpen(RT_ClientServerInterface.TFileOwnershipWarningLevel argValue);
        void SetFileOwnership_WarningLevelSave(RT_ClientServerInterface.TFileOwnershipWarningLevel argValue);
        /// <summary>
        /// The result is a COM interface pointer, so its lifetime follows COM reference counting
        /// rather than a value copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IVariantOption GetVariantOption();

        [return: MarshalAs(UnmanagedType.BStr)] string GetTemplatePath_Sch();
        [return: MarshalAs(UnmanagedType.BStr)] string GetReleasesTemporaryFolder();
        [return: MarshalAs(UnmanagedType.I1)] bool GetReleasesTemporaryFolderCleanUp();
        void SetReleasesTemporaryFolder([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetReleasesTemporaryFolderCleanUp([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultDocumentPath();
        [return: MarshalAs(UnmanagedType.I1)] bool GetCrossSelectMode();
        [return: MarshalAs(UnmanagedType.I1)] bool GetCrossSelectMasking();
        [return: MarshalAs(UnmanagedType.I1)] bool GetCrossSelectZooming();
        [return: MarshalAs(UnmanagedType.I1)] bool GetCrossSelectReposition();
        /// <summary>
        /// Getters and setters are not declared in adjacent pairs; because slot order follows
        /// declaration order, moving a setter next to its getter would shift every later slot.
        /// </summary>
        void SetCrossSelectMode([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetCrossSelectFocusDocuments();
        void SetCrossSelectFocusDocuments([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetCrossSelectReposition([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetCrossSelectComponents();
        [return: MarshalAs(UnmanagedType.I1)] bool GetCrossSelectNets();
        [return: MarshalAs(UnmanagedType.I1)] bool GetCrossSelectPins();
        [return: MarshalAs(UnmanagedType.I1)] bool GetUseLeftRightSelection();
        void SetUseLeftRightSelection([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// These four temporary release folders have getters only, so callers cannot set them
        /// through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetTemporaryReleaseSnapshotFolder();
        [return: MarshalAs(UnmanagedType.BStr)] string GetTemporaryReleaseOutputFolder();
        [return: MarshalAs(UnmanagedType.BStr)] string GetTemporaryReleaseBOMFolder();
        [return: MarshalAs(UnmanagedType.BStr)] string GetTemporaryReleaseCheckoutFolder();

        [return: MarshalAs(UnmanagedType.BStr)] string GetTemplatePath_NotExpanded();
        void SetTemplatePath_NotExpanded([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        TTemplateSource GetTemplateSource();
        void SetTemplateSource(TTemplateSource argValue);

        /// <summary>
        /// The _NotExpanded getter and setter mirror GetDefaultTemplateFile and
        /// SetDefaultTemplateFile with the same kind key but are separate slots, so a caller picks
        /// the variant by which method it calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultTemplateFile_NotExpanded([In, MarshalAs(UnmanagedType.BStr)] string
                                                                                 argDocKind);
        void SetDefaultTemplateFile_NotExpanded([In, MarshalAs(UnmanagedType.BStr)] string argDocKind, [In, MarshalAs(UnmanagedType.BStr)] string
                                                                                   argPath);
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultTemplateSource([In, MarshalAs(UnmanagedType.BStr)] string
                                                                       argDocKind);
        void ClearDefaultTemplateFiles();
        /// <summary>
        /// Reports through its bool result and fills three out values: the file name as a BSTR, and
        /// the vault and item revision as interface pointers. Out parameters flow only from callee
        /// to caller, so any values the caller passes in are not sent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetDefaultTemplateInfo([In, MarshalAs(UnmanagedType.BStr)] string argDocKind,
                                                                    [MarshalAs(UnmanagedType.BStr)] out string argFileName,
                                                                    [MarshalAs(UnmanagedType.Interface)] out Rt_EDMS.IEDMS_Vault argVault,
                                                                    [MarshalAs(UnmanagedType.Interface)] out Rt_EDMS.IULB_ItemRevision argRevision);

        /// <summary>
        /// The same interface pointer passed here is the one to hand to UnregisterListener.
        /// </summary>
        void RegisterListener([In, MarshalAs(UnmanagedType.Interface)] IWorkspacePreferencesListener argListener);
        void UnregisterListener([In, MarshalAs(UnmanagedType.Interface)] IWorkspacePreferencesListener argListener);

        [return: MarshalAs(UnmanagedType.Interface)] IProjectPanelPreferences GetProjectPanelPreferences();
        [return: MarshalAs(UnmanagedType.Interface)] ICustomPageList GetCustomPages();

        [return: MarshalAs(UnmanagedType.I1)] bool GetReopenWorkspace();
        void SetReopenWorkspace([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetDefaultDocumentPath([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        TDefaultPcbKind GetDefaultPcbKind();
        void SetDefaultPcbKind(TDefaultPcbKind argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetMonitorClipboardForDXPOnly();
        void SetMonitorClipboardForDXPOnly([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetHighlightConnectedPowerParts([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Int results and arguments without MarshalAs are plain 32-bit integers, and this
        /// declaration enforces no range on them.
        /// </summary>
        int GetZoomPrecision();
        void SetZoomPrecision(int argValue);

        #region Default document path
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultDocumentPathNotExpanded();
        void SetDefaultDocumentPathNotExpanded([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        #endregion

        [return: MarshalAs(UnmanagedType.I1)] bool GetPathInformation();
        void SetPathInformation([MarshalAs(UnmanagedType.I1)] bool argValue);

        #region Preferences in workspace options

        /// <summary>
        /// Takes the set by value marked [In], whereas SetObjectsToDisplay below takes its set by
        /// reference, so the two setters differ in how the argument reaches the implementer.
        /// </summary>
        void SetHighlightMethodSet([In] THighlightMethodSet argValue);
        /// <summary>
        /// The argument is passed by reference with only [In] applied, so the caller supplies the
        /// value and the signature declares no copy back.
        /// </summary>
        void SetObjectsToDisplay([In] ref TWorkspaceObjectIdSet argValue);

        void SetCrossSelectMasking([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetCrossSelectZooming([MarshalAs(UnmanagedType.I1)] bool argValue);

        // Select/deselect in interactive navigation mode
        void SetCrossSelectComponents([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetCrossSelectNets([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetCrossSelectPins([MarshalAs(UnmanagedType.I1)] bool argValue);

        #endregion

        #region Default library path
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultLibraryPathNotExpanded();
        void SetDefaultLibraryPathNotExpanded([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        #endregion

        #region Default output job path, not expanded
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultOutputJobPathNotExpanded();
        void SetDefaultOutputJobPathNotExpanded([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        #endregion

        #region Default output job path
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultOutputJobPath();
        void SetDefaultOutputJobPath([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        #endregion

        #region Recovery
        [return: MarshalAs(UnmanagedType.I1)] bool GetCreateRecovery();
        void SetCreateRecovery([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The recovery interval and the auto-save version count are 32-bit ints with no declared
        /// range, so any limits are left to the implementer.
        /// </summary>
        int GetRecoveryInterval();
        void SetRecoveryInterval(int argValue);
        int GetNumberAutoSaveVersions();
        void SetNumberAutoSaveVersions(int argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultRecoveryPathNotExpanded();
        void SetDefaultRecoveryPathNotExpanded([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        #endregion

        /// <summary>
        /// Reads and writes the last workspace as a BSTR. Like the other path-style strings here,
        /// the declaration places no constraint on its content.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetLastWorkspace();
        void SetLastWorkspace([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetDefaultLibraryPath([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        #region Additional options in workspace options
        /// <summary>
        /// The backup and version control getters in this region have no setters except
        /// SetEnableVersionControl.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetCreateBackups();
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultBackupPath();
        [return: MarshalAs(UnmanagedType.I1)] bool GetBackupRelativeToProject();
        [return: MarshalAs(UnmanagedType.I1)] bool GetEnableVersionControl();
        void SetEnableVersionControl([MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion

        #region Template path
        [return: MarshalAs(UnmanagedType.BStr)] string GetTemplatePath();
        #endregion

        #region Project tracking and backups
        /// <summary>
        /// Project tracking and the number of backups are read-only here, and the backup count is a
        /// plain 32-bit int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetTrackProject();
        int GetNumberOfBackups();
        #endregion

        #region Compile compare/merge options
        [return: MarshalAs(UnmanagedType.I1)] bool GetShowAllParameterChanges();
        void SetShowAllParameterChanges([MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion

        #region Option in workspace preferences: IntegratedLibraryMaker / LibrarySplit
        [return: MarshalAs(UnmanagedType.BStr)] string GetIntLibMakerOption_OutputDirPath();
        void SetIntLibMakerOption_OutputDirPath([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// TOption_OverwriteFile crosses as its underlying integer, like the other enum arguments.
        /// </summary>
        TOption_OverwriteFile GetLibrarySplit_OverwriteFile();
        void SetLibrarySplit_OverwriteFile(TOption_OverwriteFile argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetLibrarySplit_RemoveParameter();
        void SetLibrarySplit_RemoveParameter([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetLibrarySplit_RemoveModel();
        void SetLibrarySplit_RemoveModel([MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion

        #region Library to SVN option
        /// <summary>
        /// Returns an interface pointer, so option changes made through it act on the object the
        /// implementer hands out, not on a copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] ILibToSVNOption GetLibToSVNOption();
        #endregion

        #region Template files and navigation in INI files
        /// <summary>
        /// The save and load pair take an options writer or reader and a section name, so callers
        /// choose both the storage object and the section.
        /// </summary>
        void SaveDefaultTemplateFiles_ToIni([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IOptionsWriter argOptionsWriter,
                                                          [In, MarshalAs(UnmanagedType.BStr)] string argSection);
        void LoadDefaultTemplateFiles_FromIni([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IOptionsReader argOptionsReader,
                                                            [In, MarshalAs(UnmanagedType.BStr)] string argSection);
        void ResetNavigationToDefaultState();
        /// <summary>
        /// Unlike the pair above, these take no arguments, so the implementer picks the INI source
        /// and target itself.
        /// </summary>
        void Import_FromIni();
        void Export_ToIni();
        #endregion

        #region Variant options
        /// <summary>
        /// Any new method belongs after this one, because inserting a member earlier would move the
        /// vtable slots that existing callers rely on.
        /// </summary>
        void ImportVariantOption();
        #endregion
        #endregion
    }
}
