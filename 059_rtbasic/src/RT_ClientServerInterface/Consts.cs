namespace RT_ClientServerInterface
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Every member is a compile-time const or a static readonly table. Const values are copied
    /// into each assembly that reads them, so changing a number or text here has no effect on a
    /// caller until that caller is rebuilt. Notification ids are unique only inside one group: 0,
    /// 1, 101 and 200 each appear in more than one group, so a receiver must check the channel
    /// before it looks at the id.
    /// </summary>
    public class Consts
    {

        public const string cDocKind_WEBAPP = "WebApp";
        public const string cDocKind_ProjectRelease = "ProjectReleaseDocument";
        public const string cDocKind_ControlPanel = "ControlPanel";
        public const string cDocKind_EditableControlPanel = "EditableControlPanel";
        /// <summary>
        /// Channel names are plain text keys. Keep each text exactly as written, including the
        /// upper-case "SDK" in cSDKNotification, because a sender and a listener only meet when
        /// both use the same string.
        /// </summary>
        public const string cNotification = "melnotro.dxp.unknown";
        public const string cNotificationShutDown = "melnotro.dxp.shutdown";
        public const string cDocumentNotification = "melnotro.dxp.document";
        public const string cViewNotification = "melnotro.dxp.view";
        public const string cDocumentFormNotification = "melnotro.dxp.documentform";
        public const string cModuleNotification = "melnotro.dxp.module";
        public const string cSystemNotification = "melnotro.dxp.system";
        public const string cPortalNotification = "melnotro.dxp.portal";
        public const string cMessagesNotification = "melnotro.dxp.message";
        public const string cDragDropNotification = "melnotro.dxp.dragdrop";
        public const string cVCSNotification = "melnotro.dxp.vcs";
        public const string cDocumentRequest = "melnotro.dxp.documentrequest";
        public const string cSoftDesignNotification = "melnotro.dxp.softdesign";
        public const string cWaveSimNotification = "melnotro.dxp.wavesim";
        public const string cEDM_Notification = "melnotro.dxp.edm";
        public const string cNexusNotification = "melnotro.dxp.nexus";
        public const string cNexusNotificationWithInterface = "melnotro.dxp.nexus.interface";
        public const string cBreakPointNotification = "melnotro.dxp.breakpoint";
        public const string cWatchNotification = "melnotro.dxp.watch";
        public const string cValidateStateTransitionNotification = "melnotro.dxp.validatestatetransition";
        public const string cSDKNotification = "melnotro.dxp.SDK";
        public const string cCommentsNotification = "melnotro.dxp.comments";
        public const string cWebBrowserNotification = "melnotro.dxp.webbrowser";
        /// <summary>
        /// Its text starts with the edm channel name followed by a dot, so any listener that
        /// matches channels by prefix instead of whole text would also receive it.
        /// </summary>
        public const string cPCBReleaseDataNotification = "melnotro.dxp.edm.pcbreleasedata";
        public const string cEvsLmNotification = "melnotro.dxp.evslm";
        public const string cValidateStateTransitionNotificationEx = "melnotro.dxp.validatestatetransitionex";
        public const string cGUIManagerNotification = "melnotro.dxp.guimanager";

        // Document notification ids
        public const int cDocumentLoading = 0;
        /// <summary>
        /// Ids 5, 13, 14 and 20 are not assigned in this group. From 101 upward the ids come in
        /// blocks of one hundred per topic.
        /// </summary>
        public const int cDocumentOpening = 1;
        public const int cDocumentClosing = 2;
        public const int cDocumentActivating = 3;
        public const int cDocumentNameChanging = 4;
        /// <summary>
        /// Numbers do not follow event order: Compiled is 6 and Compiling is 7, so never compare
        /// ids to decide which event comes first.
        /// </summary>
        public const int cDocumentCompiled = 6;
        public const int cDocumentCompiling = 7;
        public const int cDocumentBeforeClose = 8;
        public const int cDocumentProjectChanged = 9;
        public const int cDocumentSaved = 10;
        public const int cDocumentModifiedChanged = 11;
        public const int cDocumentHidden = 12;
        public const int cDocumentProjectActivating = 15;
        public const int cDocumentScrapCompiling = 16;
        public const int cDocumentScrapCompiled = 17;
        public const int cProjectClosing = 18;
        public const int cDocumentClosed = 19;
        public const int cProjectVariantChanged = 21;
        public const int cProjectDeviceSheetsChanged = 22;
        public const int cDocumentGenerated = 23;
        public const int cDocumentRemoved = 24;
        public const int cDocumentPreviewUpdated = 25;
        public const int cDocumentProjectPreviewGenerationStarted = 26;
        public const int cDocumentProjectPreviewGenerationFinished = 27;
        /// <summary>
        /// A separate id from cProjectVariantChanged (21), so a handler that only checks 21 does
        /// not see silent variant changes.
        /// </summary>
        public const int cProjectVariantChangedSilently = 28;
        public const int cDocumentBeforeSave = 29;
        public const int cDocumentImport = 30;
        public const int cProjectOptionsChange = 31;
        public const int cProjectAddExistingFile = 32;
        public const int cProjectAddNewFile = 33;
        public const int cProjectRemoveFile = 34;
        public const int cDocumentShowMessage = 35;
        public const int cDocumentCreated = 36;
        public const int cDocumentDisplayNameChanging = 37;
        public const int cPauseInteractiveProcess = 38;
        public const int cResumeInteractiveProcess = 39;
        public const int cDocumentAddedToProject = 40;
        public const int cDocumentBeforeRelease = 41;
        public const int cDocumentBeforeRemovedFromProject = 42;
        public const int cDocumentReleased = 43;
        public const int cDocumentExistingAddedToProject = 44;
        public const int cDocumentValidationStarted = 45;
        public const int cDocumentValidationFinished = 46;
        public const int cProjectImportStarted = 47;
        public const int cProjectImportFinished = 48;
        public const int cProjectCreated = 49;
        public const int cProjectDocumentsOrderChanged = 50;
        public const int cProjectDDMCompiled = 51; 

        public const int cDocumentNameChangingBeforeLoad = 52;

        public const int cIntegratedLibraryCompiled = 53; 
       
        public const int cProjectMakeAvailableOnlineFinished = 54; 
        public const int cProjectManagedParametersChanged = 55;

        public const int cDocumentChanged = 56;

        // notifies all non-project documents are saved due to using Save Project or Save All commands
        public const int cNonProjectDocumentSaved = 57;

        public const int cConstraintsAdapterDataChanged = 58;

        /// <summary>
        /// Each _Begin has its _End at the next number in the same block.
        /// </summary>
        public const int cDocumentWorkspaceLoad_Begin     = 101;
        public const int cDocumentWorkspaceLoad_End       = 102;
        public const int cDocumentWorkspaceSave_Begin     = 103;
        public const int cDocumentWorkspaceSave_End       = 104;

        /// <summary>
        /// 200 is also cFavoriteFoldersChanged in the navigation ids, so only the channel they are
        /// sent on tells the two apart.
        /// </summary>
        public const int cDocumentRouterStarted           = 200;
        public const int cDocumentRouterStopped           = 201;

        public const int cDocumentOwnershipChanged        = 300;
        public const int cDocumentChangedOutsideEditor    = 301;

        public const int cDocumentSwPlatformOpened        = 400;
        public const int cDocumentSwPlatformChanged       = 401;
        public const int cDocumentSwPlatformOptionChanged = 402;
        public const int cDocumentSwPlatformCompiled      = 403; 

        public const int cDocumentHDLWaveSignalDeleting = 500; 

        public const int cDocumentPropertiesChanged = 600;

        public const int cDocumentECO_Begin = 700;
        public const int cDocumentECO_End   = 701;

        public const int cDocumentSilentReloaded = 800;

        public const int cDocumentsBatchOpen_Begin = 900;
        public const int cDocumentsBatchOpen_End = 901;

        // Document interface notification ids
        public const int cDocumentDataInserted = 0;
        /// <summary>
        /// The data ids 0 to 3 reuse the numbers of cDocumentLoading through cDocumentActivating;
        /// only the channel separates a data change from a document event.
        /// </summary>
        public const int cDocumentDataDeleted = 1;
        public const int cDocumentDataModified = 2;
        public const int cDocumentDataRefresh = 3;

        // View notification ids the schematic documents handle (display settings loaded or
        // changed, licence options changed, workspace closed) and system ids for a view made
        // editable or read-only. Numbered here: the host's own numbers for them are not in the tree.
        public const int cDisplaySettingsLoaded = 1001;
        public const int cDisplaySettingsChanged = 1002;
        public const int cLicenseOptionsChanged = 1003;
        public const int cWorkspaceClosed = 1004;
        public const int cViewEnabled = 1101;
        public const int cViewDisabled = 1102;

        // System notification ids
        public const int cApplicationStartupComplete = 6;

        /// <summary>
        /// System ids start at 6, and 13 and 14 are not assigned.
        /// </summary>
        public const int cApplicationShutdownStarted = 7;

        public const int cLicenseDetailsChanged = 8;
        public const int cPanelsChanged = 9;

        // Final notification that we received license details where we started refreshing the display.
        // Should only be used on the GUI Thread.
        public const int cLicenseDetailsChanged_RefreshDisplay = 10;
        public const int cAvailableUpdatesListRetrieved = 11;
        public const int cApplicationDeactivated = 12;
        public const int cImportedPreferences = 15;
        public const int cAutoRoamEvaluationFinished = 16;
        public const int cGUIShowed = 17;
        /// <summary>
        /// License detail changes use three separate ids, 8, 10 and 18; a handler for one does not
        /// receive the others.
        /// </summary>
        public const int cLicenseDetailsChanged_Final = 18;
        
        // Portal notification ids
        public const int cObjectNavigated = 150;
        /// <summary>
        /// Portal ids step by 5: single objects use 150 and groups 155.
        /// </summary>
        public const int cGroupNavigated = 155;
        
        // Active PCB navigation ids (these notifications are appended in system documents such pcb document)
        // If other type of document will use active PCB navigation than it has to handle the first function
        // utilReceiveNavigatedObjects returns nil (documentActivate(let AParams: IPlaceHolderServiceParams) with params that there wasn't found any in ApplicationParams)
        public const int cNavigationHistory = 160;
        /// <summary>
        /// Navigation ids step by ten from 160, with group forms at plus five: cObjectCrossprobed
        /// is 180 and cGroupCrossprobed 185.
        /// </summary>
        public const int cRefreshNavigationPanels = 170;
        public const int cObjectCrossprobed = 180;
        public const int cGroupCrossprobed = 185;
        public const int cBeginRefreshNavigationPanels = 190;
        /// <summary>
        /// Same value as cDocumentRouterStarted (200), so any handler that switches on this number
        /// needs the channel check as well.
        /// </summary>
        public const int cFavoriteFoldersChanged = 200;
        public const int cScopeChanged = 210;

        /// <summary>
        /// Signals that we just loaded extra generic components.
        /// Extra components are components that we havent distributed with DXP
        /// due to the size contraints (like 3D Body Models).
        /// </summary>
        public const int cGenericComponentsLoaded = 220;

        /// <summary>
        /// This notification is sent right when an .appsln has been loaded, before documents are opened
        /// So it gives extensions the opportunity to do checks, before or after the whole project is opened.
        /// It is sent directly before Bourne files are opened, it goes nicely with `cAppPmSolutionActivated` of the `IAPPM_IntegratedDevelopmentEnvironmentService`.
        /// </summary>
        public const int cProjectLoaded = 230;
        

        // actions API can action document notification ids
        public const int cDocumentCanCompile = 0;
        /// <summary>
        /// Same numbers as cDocumentLoading and cDocumentOpening; these answer a can-do query and
        /// must not be handled as document events.
        /// </summary>
        public const int cDocumentCanClose = 1;

        // document form notifications ids
        public const int cDocumentFormActivated = 0;
        public const int cDocumentFormDeActivated = 1;
        public const int cDocumentFormCreated = 2;
        public const int cDocumentFormDestroyed = 3;
        public const int cDocumentFormShown = 4;

        // Module Notification Ids
        public const int cModuleLoaded = 0;

        // Library Service Notification Ids
        public const int cLibrariesUpdated = 0;

        // Preferences Notification Ids
        public const int cSystemPreferencesChanged = 1;       
        /// <summary>
        /// Preference ids start at 1; 9, 13 and 34 are not assigned here. In the system group 9 is
        /// cPanelsChanged.
        /// </summary>
        public const int cTextEditPreferencesChanged = 2;       
        public const int cPCBPreferencesChanged = 3;
        public const int cSchPreferencesChanged = 4;
        /// <summary>
        /// Separate from cSchPreferencesChanged (4), as is cSchPreferencesChanged_UpdateStringsFont
        /// (10); a handler that wants every schematic preference change has to check all three.
        /// </summary>
        public const int cSchPreferencesChangedWithUpdate = 5;
        public const int cCamtasticPreferencesChanged = 6;
        public const int cPCB3DPreferencesChanged = 7;
        public const int cVersionControlPreferencesChanged = 8;
        public const int cSchPreferencesChanged_UpdateStringsFont = 10;
        public const int cCustomDynamicHelpUpdated = 11;
        public const int cEmbeddedPreferencesChanged = 12;
        public const int cScriptingPreferencesChanged = 14;
        public const int cFPGAPreferencesChanged = 15;
        public const int cReleaseManagementChanged = 16;
        public const int cLabFeaturesChanged = 17;
        /// <summary>
        /// Distinct from cVersionControlPreferencesChanged (8): this one reports changes that are
        /// not applied yet.
        /// </summary>
        public const int cVersionControlPreferencesChangedButNotYetApplied = 18;
        public const int cInstallationManagerPreferencesChanged = 19;
        public const int cMorfikPreferencesChanged = 20;
        public const int cWebAppsPreferencesChanged = 21;
        public const int cConfigurationPreferncesLoaded = 22;
        public const int cVersionControlAddedRepositoryNotFromUI = 23; // useful for the observer that is changing prefs => can choose not to reaction
        public const int cDXPServerConnected = 24;
        public const int cDXPServerDisconnected = 25;
        public const int cEDMSPreferencesChanged = 26;
        public const int cDXPServerUserOnlineStateChanged = 27;
        public const int cWebAppHostRefreshSceneCategory = 28;
        public const int cLicenseChanged_ForceLease = 29;
        /// <summary>
        /// A different id from cLoggedIn (0) in the login group; a handler for one does not receive
        /// the other.
        /// </summary>
        public const int cDXPServerUserLoggedIn = 30;
        public const int cDXPServerPreferencesChanged = 31;
        public const int cDXPServerAfterPreferencesChanged = 32;
        public const int cDXPServerAfterVCSRepoListChanged = 33;
        public const int cComponentTypesPreferencesChanged = 35;
        public const int cPartProvidersPreferencesChanged = 36;
        public const int cLibrariesMigrated = 37;
        public const int cLicensesUsed = 38;
        /// <summary>
        /// Cancel (39) and page change (40) are ids of their own, apart from
        /// cSystemPreferencesChanged (1).
        /// </summary>
        public const int cSystemPreferencesCanceled = 39;
        public const int cSystemPreferencesPageChange = 40;
        public const int cInternalOptionsChanged = 41;
        public const int cEdmsVaultsUpdated = 42;
       
        // Power notification ids
        public const int cOS_PowerRestored    = 100;
        /// <summary>
        /// Placed between the two power ids, and 101 is also cDocumentWorkspaceLoad_Begin, so the
        /// number alone does not say which event was meant.
        /// </summary>
        public const int cPreferencesChangedAndSaved = 101;
        public const int cOS_PowerSuspended   = 102;

        // Login notification ids
        public const int cLoggedIn     = 0;
        /// <summary>
        /// Login ids run 0 to 6, then 10, 15, 20 and 22; the numbers between are not assigned.
        /// </summary>
        public const int cLoggedOut    = 1;
        public const int cFailedLogin  = 2;
        public const int cResettingPassword  = 3;
        public const int cLoggedIn_InvalidSession  = 4;
        public const int cCacheLoaded = 5;
        /// <summary>
        /// Separate from cLoggedIn (0), so a handler that only checks 0 misses temporary logins.
        /// </summary>
        public const int cTemporarilyLoggedIn = 6;       
        public const int cConnectWithMelnotroChanged = 10;
        public const int cRetrievedOperator = 15;
        public const int cRetrievedOperatorAccount = 20;
        public const int cLoggingOut = 22;

        // Message Panel notification ids
        public const int cMessagesAdd                = 0;
        /// <summary>
        /// ReplaceLast (1) and ReplaceLastOfSameClass (4) are different ids, so a handler for one
        /// ignores the other.
        /// </summary>
        public const int cMessagesReplaceLast        = 1;
        public const int cMessagesFullUpdate         = 2;
        public const int cMessagesClearAll           = 3;
        public const int cMessagesReplaceLastOfSameClass = 4;
        public const int cMessagesUpdateWindow       = 5;

        // Drag and drop notification ids
        public const int cDragDropFinished = 1;

        // VCS notification ids
        public const int cDocumentsCommited = 1;
        /// <summary>
        /// VCS ids start at 1, and 4 is not assigned.
        /// </summary>
        public const int cVCSStatusChanged = 2;
        public const int cVCSRevisionsChanged = 3;
        public const int cVCSLocationInRepositoryChanged = 5; // used after the file path has changed in the repo (rename, move)
        /// <summary>
        /// used for notifications regarding file delete operations in the VCS explorer
        /// </summary>
        public const int cVCSFilesDeleted = 6;
        /// <summary>
        /// used for notifications regarding project checkout operations in the VCS explorer
        /// </summary>
        public const int cVCSProjectCheckouted = 7;
        /// <summary>
        /// used for notifications regarding project locking box hits
        /// </summary>
        public const int cVCSProjectChanged = 8;
        /// <summary>
        /// used for notifications regarding individual file status change in the VCS Explorer
        /// </summary>
        public const int cVCSFileStatusChanged = 9;
        /// <summary>
        /// used for notifications after queuing upload of individual files (can not be used with bAndCommit)
        /// </summary>
        public const int cVCSFileUploaded = 10;
        /// <summary>
        /// used for notifications regarding document revert operations in remote Vcs
        /// </summary>
        public const int cVCSDocumentsReverted = 11;
        /// <summary>
        /// sent before document(s) are committed. Need Params ['FileNameList', 'Document']
        /// </summary>
        public const int cVCSDocumentsBeforeCommit = 12;
        /// <summary>
        /// sent after a project was updated due to external Vcs server change.(Needed in Workspace Manager for note label refresh)
        /// </summary>
        public const int cVCSProjectRemotelyChanged = 13;
        /// <summary>
        /// sent after a project was committed due to external Vcs server change.(Needed in  FDocumentViewOriginalFileTemplate)
        /// </summary>
        public const int cVCSProjectCommited = 14;
        /// <summary>
        /// sent by the AuditManager when a B&amp;C done-to-server process is complete
        /// </summary>
        public const int cVCSUploadComplete = 15;
        /// <summary>
        /// sent after a project was pushed from EDM Server needed to refresh git log
        /// </summary>
        public const int cVCSProjectPushed = 16;
        /// <summary>
        /// sent after a project has been updated
        /// </summary>
        public const int cVCSProjectUpdated = 17;
        /// <summary>
        /// used to invalidate/refresh the VCS cache in document servers
        /// </summary>
        public const int cVCSDocumentsRevertedRenamed = 18;
        /// <summary>
        /// notifications regarding project revert to specific revision operations in the remote Vcs
        /// </summary>
        public const int cVCSProjectRevertedToRevision = 19;
        /// <summary>
        /// used for notifications regarding document revert operations in local Vcs
        /// </summary>
        public const int cVCSDocumentsRestored = 20;
        /// <summary>
        /// This code will be used to detect if the project was updated after the polling.
        /// </summary>
        public const int cVcsProjectUpdatedRemotelyCode = 21;

        /// <summary>
        /// A text key, not a notification id; cVcsProjectUpdatedRemotelyCode (21) is the numeric
        /// one.
        /// </summary>
        public const string cVcsProjectUpdatedRemotely = "VcsProjectUpdatedRemotely";

        /// <summary>
        /// Used to notify the nexus ports have changed focus/selection.
        /// </summary>
        public const int cNexusPortsChanged = 5;

        /// <summary>
        /// Used to notify the nexus port chains have changed focus/selection.
        /// </summary>
        public const int cNexusPortChainsChanged = 6;

        //Web browser notification ids
        public const int cWebBrowserLocationChange = 0;

        
        // SoftDesign notification ids
        public const int cSoftDesignNanoboardsChanged = 1;

        // EDM notification ids
        public const int cEDM_Notification_VaultsChanged = 1;
        /// <summary>
        /// EDM ids start at 1, while the PCB release data ids further down start at 0.
        /// </summary>
        public const int cEDM_Notification_ReleaseCommitted = 2;
        public const int cEDM_Notification_RefreshVaultExplorerView = 3;
        public const int cEDM_Notification_ReleasedCloneItem = 4;

        /// <summary>
        /// Some vault operations work on batches of items.
        /// Batch operations include Commit, Check-in we are sending
        /// a single notification that operates on all items.
        /// </summary>
        public const int cEDM_Notification_ReleaseCommittedBatch = 5;

        public const int cEDM_Notification_TakeOverManagedProjectCreation = 6;
        public const int cEDM_Notification_TakeOverProjectReleaser = 7;
        public const int cEDM_Notification_FolderParametersUpdated = 8;
        public const int cEDM_Notification_WorkspacesLoaded = 9;
        public const int cEDM_Notification_ItemsDeleted = 10;
        public const int cEDM_Notification_DocumentUsersChanged = 11;
        public const int cEDM_Notification_RevisionsStateChanged = 12;
        public const int cEDM_Notification_ActivateWorkspaceWaitError = 13;
        public const int cEDM_Notification_ProjectRequirementsLinked = 14;
        public const int cEDM_Notification_ProjectRequirementsUnlinked = 15;

        // cEDMS_DXPServer notification ids
        public const int cEDMS_DXPServer_DataSavedToStorage = 1;
        /// <summary>
        /// Ids in this group start at 1.
        /// </summary>
        public const int cEDMS_DXPServer_NotificationServiceConnected = 2;
        public const int cEDMS_DXPServer_NotificationServiceDisconnected = 3;

        // cEDMS_CommentsNotification ids
        public const int cEDMS_CommentsNotification_SelectComment = 1;
        /// <summary>
        /// Comment ids run 1 to 7 with no gaps.
        /// </summary>
        public const int cEDMS_CommentsNotification_SelectObject = 2;
        public const int cEDMS_CommentsNotification_AddComment = 3;
        public const int cEDMS_CommentsNotification_UpdateCommentData = 4;
        public const int cEDMS_CommentsNotification_ThreadsChanged = 5;

        /// <summary>
        /// Stuff changed that needs a global comment refresh.
        /// Basically every CommentViewer should talk with the comment service
        /// and refresh accordingly.
        /// </summary>
        public const int cEDMS_CommentsNotification_Update = 6;

        /// <summary>
        /// This notification signals a single thread was updated.
        /// WebApp integration will use this notification to just update the single
        /// thread inside the sticky notes panel instead of the whole panel.
        /// </summary>
        public const int cEDMS_CommentsNotification_ThreadUpdated = 7;

        // cEDM_Notification_PCBReleaseDataNotification notification ids
        public const int cEDM_Notification_PCBReleaseBeforeGeneratorsRun = 0;
        /// <summary>
        /// PCB release data ids start at 0.
        /// </summary>
        public const int cEDM_Notification_PCBReleaseBeforeCommitRelease = 1;
        public const int cEDM_Notification_PCBReleaseReviewPackage = 2;
        public const int cEDM_Notification_PCBReleaseReviewValidate = 3;
        public const int cEDM_Notification_PCBReleaseInitiatePublish = 4;

        // New for DXPer and Design Insight
        // /#enums/DXPPreferences#DesignInsight#EnableDocumentInsight (settings for DXPer and Design Insight)
        public const bool cDesignInsight_DefaultEnableDocumentInsight = false;

        // /#enums/DXPPreferences#DesignInsight#EnableProjectInsight (settings for DXPer and Design Insight)
        public const bool cDesignInsight_DefaultEnableProjectInsight = false;

        // /#enums/DXPPreferences#DesignInsight#EnableConnectivityInsight (settings for DXPer and Design Insight)
        public const bool cDesignInsight_DefaultEnableConnectivityInsight = true;

        // /#enums/DXPPreferences#DesignInsight#EnableSupplyChainInsight (settings for DXPer and Design Insight)
        public const bool cDesignInsight_DefaultEnableSupplyChainInsight = true;

        // /#enums/DXPPreferences#DesignInsight#EnableHyperlinkInsight (settings for DXPer and Design Insight)
        public const bool cDesignInsight_DefaultEnableHyperlinkInsight = true;

        // /#enums/DXPPreferences#DesignInsight#ConnectivityInsightHoverDelay
        public const int cDesignInsight_DefaultConnectivityInsightHoverDelay = 1000;

        // /#enums/DXPPreferences#DesignInsight#ConnectivityInsightHoverTree
        public const bool cDesignInsight_DefaultConnectivityInsightHoverTree = false;

        // /#enums/DXPPreferences#DesignInsight#ConnectivityInsightHoverPreview
        public const bool cDesignInsight_DefaultConnectivityInsightHoverPreview = true;

        // /#enums/DXPPreferences#DesignInsight#ConnectivityInsightHoverTextHint
        public const bool cDesignInsight_DefaultConnectivityInsightHoverTextHint = true;
        
        // /#enums/DXPPreferences#DesignInsight#ConnectivityInsightClickTree
        public const bool cDesignInsight_DefaultConnectivityInsightClickTree = true;

        // /#enums/DXPPreferences#DesignInsight#ConnectivityInsightClickPreview
        public const bool cDesignInsight_DefaultConnectivityInsightClickPreview = true;

        // /#enums/DXPPreferences#DesignInsight#ConnectivityInsightClickTextHint
        public const bool cDesignInsight_DefaultConnectivityInsightClickTextHint = true;

        // /#enums/DXPPreferences#Modules#HyperlinkInsightHoverEnabled
        public const bool cDesignInsight_DefaultHyperlinkInsightHoverEnabled = true;

        // /#enums/DXPPreferences#Modules#HyperlinkInsightClickEnabled
        public const bool cDesignInsight_DefaultHyperlinkInsightClickEnabled = true;

        // /#enums/DXPPreferences#ResourceCounter#Documents
        public const string cResourceCounter_Documents = "Documents";

        // /#enums/DXPPreferences#FileOwnership#Enabled, could also be read from #enums/DXPPreferences#FileOwnership#EnabledOutputDirectory
        public const bool cDefaultFileOwnership_Enabled = false;

        // /#enums/DXPPreferences#FileOwnership#WarningLevelSave
        public const TFileOwnershipWarningLevel cDefaultFileOwnership_WarningLevelSave = TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Dialog;

        // /#enums/DXPPreferences#FileOwnership#WarningLevelOpen
        public const TFileOwnershipWarningLevel cDefaultFileOwnership_WarningLevelOpen = TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Dialog;

        // /#enums/DXPPreferences#FileOwnership#EnabledOutputDirectory
        public const bool cDefaultFileOwnership_EnabledOutputDirectory = false;

        public const string cDefaultReleasesTemporaryFolder = "";
        public const bool cDefaultReleasesTemporaryFolderCleanUp = true;

        // DXP specific notifications for external callers
        public const string cDXPProtocol = "DXP";         

        public const string cDXPProtocolPrefix = "DXP://";

        public const string cDXPHomeTarget = "Home";

        /// <summary>
        /// Both parts are const, so the joined text is a const too and needs no runtime work.
        /// </summary>
        public const string cDXPHomePage = cDXPProtocolPrefix + cDXPHomeTarget;
        
        public const string cDXPProcess = "DXPProcess";

        public const string cDXPDocument = "DXPDoc";

        public const string cViewNameParam = "ViewName";

        // See comment in TBaseSAMLSystemMessageCommon involving ContextHelpUpdater::FormHelp.
        public const char cContextHelpDelimiter = '.';
        
        public const string cMelnotroDocumentationURL = "http://techdocs.example";

        public const string cMelnotroDocumentationScene = cDXPProtocolPrefix + "Documentation";

        public const string cDXPProjectDocumentsScene = cDXPProtocolPrefix + "Workspace";

        // After LoggedIn command queue
        public const string cCommandQueueNameAfterLoggedIn = "AfterLoggedIn";

        // After DXPServer connected command queue
        public const string cCommandQueueNameAfterDXPServerConnected = "AfterDXPServerConnected";

        /// <summary>
        /// Used by the DXPer Catcher in the OPP and the ASP. Whenever a View Shows up with that Name we do some special handling.
        /// </summary>
        public const string cLicenseIssueDialogName = "LicenseIssue";

        /// <summary>
        /// Message options are passed by text key; the key texts are what sender and message panel
        /// share, not the member names.
        /// </summary>
        public const string cMsgOption_Class = "Class";

        // Message text.
        public const string cMsgOption_Text = "Text";

        // Message source.
        public const string cMsgOption_Source = "Source";

        // Document that sent message.
        public const string cMsgOption_Document = "Document";

        // Name of the scene to be called when user clicks on a messae.
        public const string cMsgOption_CallBackProcess = "CallBackProcess";

        // Name of the second scene to be called when user clicks on a message.
        public const string cMsgOption_CallBackProcess2 = "CallBackProcess2";

        // GUID associated to the message
        public const string cMsgOption_UserId = "UserId";

        // Name of the help file.
        public const string cMsgOption_HelpFileName = "HelpFileName";

        // Help topic.
        public const string cMsgOption_HelpTopic = "HelpTopic";

        // Image index.
        public const string cMsgOption_ImageIndex = "ImageIndex";

        // True if message will replace last message if it is the same class.
        public const string cMsgOption_ReplaceLastMsgIfSameClass = "ReplaceLastMessageIfSameClass";

        // True if message will replace last message of same class wherever it happened to be in list.
        public const string cMsgOption_ReplaceLastMsgOfSameClass = "ReplaceLastMessageOfSameClass";        

        /// <summary>
        /// The key text is "TextColor", not "Color"; the two replace options above also spell
        /// "Message" out in full.
        /// </summary>
        public const string cMsgOption_Color = "TextColor";

        // Implementation varient. eg Designspace etc. used for test.
        public const string cImplementation_Designspace = "Designspace";
        
        /// <summary>
        /// Parameter used for passing Document kind of a document.
        /// Previously we used code like document.GetType().FullName.Split('.').Last()
        /// which requires an interface and somtetimes things would be null when not expected.
        /// 
        /// Use "Document.GetState_DocumentKind()" instead and pass it because it is always available on a document.
        /// </summary>
        public const string cParamNameDocumentKind = "DocumentKind";

        public const string cParamName_Result = "Result";
        
        public const string cInternalOptionsSection = "InternalOptions";

        // Used as key for system dictionary, contains date last opened.
        public const string cValueName = "Value";

        /// <summary>
        /// Maps each listed level to an image index: NoReport gives 71, Warning 72, Error 73 and
        /// Fatal 74. The indexer throws KeyNotFoundException for any level not in the table, so use
        /// TryGetValue when the level may be another value. The inner dictionary has no other
        /// reference, so the contents are fixed once the type is initialised.
        /// </summary>
        public static readonly IReadOnlyDictionary<TErrorLevel, int> cImageIndex_ErrorLevels = new ReadOnlyDictionary<TErrorLevel, int>(new Dictionary<TErrorLevel, int>()
        {
            { TErrorLevel.eErrorLevelNoReport, 71 },
            { TErrorLevel.eErrorLevelWarning, 72 },
            { TErrorLevel.eErrorLevelError, 73 },
            { TErrorLevel.eErrorLevelFatal, 74 }
        });

        /// <summary>
        /// Display text per level, with the same four keys as cImageIndex_ErrorLevels; keep the two
        /// tables in step when a level is added. Fatal shows as "Fatal Error", not the bare name.
        /// </summary>
        public static readonly IReadOnlyDictionary<TErrorLevel, string> cErrorLevelStrings = new ReadOnlyDictionary<TErrorLevel, string>(new Dictionary<TErrorLevel, string>()
        {
            { TErrorLevel.eErrorLevelNoReport, "No Report" },
            { TErrorLevel.eErrorLevelWarning, "Warning" },
            { TErrorLevel.eErrorLevelError, "Error" },
            { TErrorLevel.eErrorLevelFatal, "Fatal Error" }
        });

        /// <summary>
        /// The file ownership open and save defaults both use the Dialog level, which shows here as
        /// "Warning in Dialog box". A level with no entry throws on the indexer.
        /// </summary>
        public static readonly IReadOnlyDictionary<TFileOwnershipWarningLevel, string> cFileOwnershipWarningLevelStrings = new ReadOnlyDictionary<TFileOwnershipWarningLevel, string>(new Dictionary<TFileOwnershipWarningLevel, string>()
        {
            { TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_None, "No warning" },
            { TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Message, "Warning in Message Panel" },
            { TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Dialog, "Warning in Dialog box" }
        });
    }
}
