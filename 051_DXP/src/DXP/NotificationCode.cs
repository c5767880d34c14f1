using System.Linq;
using System.Reflection;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// The SDK's notification codes by group (view, document, EDM), each group's codes named as the
    /// plug-ins switch on them, with the host's ids from RT_ClientServerInterface.Consts; ToString
    /// gives a code's name for the logs (the number when the group has no such code).
    /// </summary>
    public static class NotificationCode
    {
        public static class ViewNotificationCode
        {
            public const int APPLICATION_STARTUP_COMPLETE = Consts.cApplicationStartupComplete;
            public const int Shut_Down_Melnotro_Vault = Consts.cApplicationShutdownStarted;
            // Part 138's names of the same codes, and the shown GUI.
            public const int ApplicationStartupComplete = Consts.cApplicationStartupComplete;
            public const int Destroying = Consts.cApplicationShutdownStarted;
            public const int GUIShowed = Consts.cGUIShowed;
            // 167's name, numbered here after Consts' view ids: the host's own number is not in the tree.
            public const int ProjectViewBuildDone = Consts.cWorkspaceClosed + 1;

            public static string ToString(int code) => NameOf(typeof(ViewNotificationCode), code);
        }

        public static class DocumentNotificationCode
        {
            public const int BeforeOpenProject = Consts.cDocumentLoading;
            public const int BeforeOpenDocument = Consts.cDocumentOpening;
            public const int DocumentActivated = Consts.cDocumentActivating;
            public const int DocumentFileNameChanged = Consts.cDocumentNameChanging;
            public const int ProjectActivated = Consts.cDocumentProjectActivating;
            public const int ProjectClosed = Consts.cProjectClosing;
            public const int FileClosed = Consts.cDocumentClosed;
            public const int AfterRemovedFromProject = Consts.cDocumentRemoved;
            public const int ProjectStructureChanged = Consts.cProjectOptionsChange;
            public const int ConsideringRemoveFromProject = Consts.cProjectRemoveFile;
            public const int BeforeRemoveFromProject = Consts.cDocumentBeforeRemovedFromProject;
            public const int DocumentAddToProject = Consts.cDocumentExistingAddedToProject;
            public const int BeforeOpenCurrentProject = Consts.cDocumentWorkspaceLoad_Begin;
            public const int BeginSaveProject = Consts.cDocumentWorkspaceSave_Begin;
            // Part 138's names (the schematic compiler's document and project codes).
            public const int FileNew = Consts.cDocumentCreated;
            public const int FileOpen = Consts.cDocumentOpening;
            public const int FileClose = Consts.cDocumentClosed;
            public const int ProjectCompiled = Consts.cDocumentCompiled;
            public const int FileActive = Consts.cDocumentActivating;
            public const int ProjActive = Consts.cDocumentProjectActivating;
            public const int ProjSetting = Consts.cProjectOptionsChange;
            public const int ProjManagedParametersChanged = Consts.cProjectManagedParametersChanged;
            public const int FileNameChanging = Consts.cDocumentNameChanging;
            public const int FileSaved = Consts.cDocumentSaved;
            public const int ProjVariantChanged = Consts.cProjectVariantChanged;
            public const int FileSaving = Consts.cDocumentBeforeSave;
            public const int FileRemove = Consts.cProjectRemoveFile;
            public const int DocumentRemoved = Consts.cDocumentRemoved;
            public const int DocumentAdded = Consts.cDocumentAddedToProject;
            public const int DocumentAddedByPath = Consts.cDocumentExistingAddedToProject;
            public const int ProjectDocumentsOrderChanged = Consts.cProjectDocumentsOrderChanged;
            public const int ProjectImportStarted = Consts.cProjectImportStarted;
            public const int ProjectImportFinished = Consts.cProjectImportFinished;
            public const int ProjectCreated = Consts.cProjectCreated;
            public const int DDM_Compiled = Consts.cProjectDDMCompiled;
            // Numbered here after Consts' document ids: the host's own numbers for them are not in the tree.
            public const int FileCloseRetainLock = Consts.cDocumentsBatchOpen_End + 1;
            public const int ProjSettingsChanged = Consts.cDocumentsBatchOpen_End + 2;
            public const int VariantChanged = Consts.cDocumentsBatchOpen_End + 3;
            public const int Renamed = Consts.cDocumentsBatchOpen_End + 4;
            // 167's names (the workspace's project and document events), numbered on in the same way.
            public const int ProjectAnnotationChanged = Consts.cDocumentsBatchOpen_End + 5;
            public const int UpdateROM = Consts.cDocumentsBatchOpen_End + 6;
            public const int UpdateCompiler = Consts.cDocumentsBatchOpen_End + 7;
            public const int PhysicalDocumentActivated = Consts.cDocumentsBatchOpen_End + 8;
            public const int ProjectModifiedChanged = Consts.cDocumentsBatchOpen_End + 9;
            public const int BeginRename = Consts.cDocumentsBatchOpen_End + 10;
            // The vault explorer's (321): the modules a document view offers changed.
            public const int ViewAvailableModulesChanged = Consts.cDocumentsBatchOpen_End + 11;

            public static string ToString(int code) => NameOf(typeof(DocumentNotificationCode), code);
        }

        public static class EDMNotificationCode
        {
            // Numbered here after Consts' EDM ids: the host's own numbers for them are not in the tree.
            public const int EDM_Sys_TemplateAdded = Consts.cEDM_Notification_ProjectRequirementsUnlinked + 1;
            public const int LogonComplete = Consts.cEDM_Notification_ProjectRequirementsUnlinked + 2;
            public const int SessionDisconnected = Consts.cEDM_Notification_ProjectRequirementsUnlinked + 3;
            // The vault explorer's (321): the design server connection's state changed.
            public const int ConnectionStateChanged = Consts.cEDM_Notification_ProjectRequirementsUnlinked + 4;

            public static string ToString(int code) => NameOf(typeof(EDMNotificationCode), code);
        }

        public static class SystemNotificationCode
        {
            public const int PreferenceChanged = Consts.cSystemPreferencesChanged;
            public const int PreferenceSetChanged = Consts.cPreferencesChangedAndSaved;
            // Numbered here after Consts' system ids: the host's own numbers for them are not in the tree.
            public const int AutoSaveChanged = Consts.cOS_PowerSuspended + 1;
            public const int UpdateCompleted = Consts.cOS_PowerSuspended + 2;
            public const int SVNOperationsFailureStateChanged = Consts.cOS_PowerSuspended + 3;

            public static string ToString(int code) => NameOf(typeof(SystemNotificationCode), code);
        }

        public static class VCSNotificationCode
        {
            public const int LoadRevisionsCompleted = Consts.cVCSRevisionsChanged;
            public const int ProjectSvnBranchChanged = Consts.cVCSLocationInRepositoryChanged;
            // Numbered here after Consts' version control ids: the host's own number is not in the tree.
            public const int SwitchBranchFileListUpdated = Consts.cVcsProjectUpdatedRemotelyCode + 1;
        }

        // Groups of which Consts holds no ids: numbered from 0.
        public static class PortalNotificationCode
        {
            public const int ComponentUploaded = 0;
        }

        public static class OutputNotificationCode
        {
            public const int SpecialStringsRegenerated = 0;
        }

        private static string NameOf(System.Type group, int code) =>
            group.GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == code)?.Name ?? code.ToString();
    }
}
