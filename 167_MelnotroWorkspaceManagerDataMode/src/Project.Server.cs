using System.IO;
using RT_VcsInterfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The project's side of the server and version control that the workspace's notification
    /// handlers and the project's adapter call and no file of the first commit held: its
    /// notification channel, online synchronization (the ISR client the project holds), its
    /// version control statuses after a VCS notification, the portal and vault status changes.
    /// Written from the callers and the members beside them (ActivateOnlineSynchronization,
    /// DisableOnlineSynchronization, GetNotificationService, UpdateVCSStatuses).
    /// </summary>
    internal partial class Project
    {
        #region Notification service

        /// <summary>The server channel of the project's pushed notifications.</summary>
        private string NotificationChannel() => "project." + ManagedProjectGUID;

        /// <summary>The project listens on its channel of the (connected) notification service.</summary>
        public void SubscribeToNotificationService()
        {
            if (string.IsNullOrEmpty(ManagedProjectGUID))
                return;
            Rt_EDMS.IEDMS_NotificationService lService = GetNotificationService(true);
            if (lService == null || !lService.GetConnected())
                return;
            if (!lService.IsSubscribed(NotificationChannel()))
                lService.Subscribe(NotificationChannel());
        }

        public void UnsubscribeFromNotificationService()
        {
            if (string.IsNullOrEmpty(ManagedProjectGUID))
                return;
            Rt_EDMS.IEDMS_NotificationService lService = IsShared ? fNotificationService : GetNotificationService();
            if (lService != null && lService.GetConnected() && lService.IsSubscribed(NotificationChannel()))
                lService.UnSubscribe(NotificationChannel());
        }

        /// <summary>The project's own notification service (a shared project's) forgotten.</summary>
        public void FreeNotificationService() => fNotificationService = null;

        #endregion

        #region Online synchronization

        /// <summary>Online synchronization runs while the project holds its ISR client.</summary>
        public bool IsActiveOnlineSynchronization => fISRClient != null;

        /// <summary>
        /// The inverse of DisableOnlineSynchronization: for a project in the enterprise vault whose
        /// server supports it, the UseSimpleSync parameter set (when asked) and synchronization started.
        /// </summary>
        public bool EnableOnlineSynchronization(bool aUpdateParameters)
        {
            if (IsShared || !EDP.RtEdmsUtils.IsServerFeatureSupported("SimpleSyncSupport"))
                return false;
            if (aUpdateParameters && !SetManagedParameterValue("UseSimpleSync", true.ToString(), Rt_EDMS.TManagedProjectParameterSource.eManagedProjectParameter_Specific))
                return false;
            return ActivateOnlineSynchronization(string.Empty);
        }

        /// <summary>Synchronization stopped for now (the UseSimpleSync parameter stays as it is).</summary>
        public void DeactivateOnlineSynchronization()
        {
            if (fISRClient == null)
                return;
            try
            {
                fISRClient.Deactivate();
            }
            finally
            {
                fISRClient = null;
            }
        }

        /// <summary>
        /// The largest project (the sum of its files) that online synchronization takes: this
        /// session's choice, no part held the figure.
        /// </summary>
        private const long MaxOnlineSynchronizationSize = 1024L * 1024 * 1024;

        /// <summary>The project's files fit online synchronization; the user is told when they do not.</summary>
        public bool CheckMaxOnlineSynchronizationSize()
        {
            RT_VCSFileNames.IVcsFileNames lFiles = GetProjectFileList(false, true);
            long lSize = 0;
            for (int i = 0, c = lFiles.GetCount(); i < c; i++)
            {
                var lInfo = new FileInfo(lFiles.GetItems(i));
                if (lInfo.Exists)
                    lSize += lInfo.Length;
            }
            if (lSize <= MaxOnlineSynchronizationSize)
                return true;
            DXP.Utils.ShowWarning(string.Format("The project {0} is too large for online synchronization ({1} MB, at most {2} MB).",
                ProjectFileName(), lSize / (1024 * 1024), MaxOnlineSynchronizationSize / (1024 * 1024)), string.Empty);
            return false;
        }

        /// <summary>The user is told when the project's data cannot be saved to the server.</summary>
        public void CheckCanSaveDataToServer()
        {
            if (IsManaged() && !CanSaveToServer)
                DXP.Utils.ShowWarning(string.Format("The project {0} cannot be saved to the server now.", ProjectFileName()), string.Empty);
        }

        #endregion

        #region Version control

        /// <summary>Statuses that mean a file has local changes not committed.</summary>
        private static bool IsUncommittedStatus(TVCSStatusSet aStatuses, bool aCheckUntracked) =>
            aStatuses.Allocated &&
            (aStatuses.ContainsValue(TVCSStatus.vcsModified) || aStatuses.ContainsValue(TVCSStatus.vcsAdded) ||
             aStatuses.ContainsValue(TVCSStatus.vcsDeleted) || aStatuses.ContainsValue(TVCSStatus.vcsRenamed) ||
             aStatuses.ContainsValue(TVCSStatus.vcsMissing) || aStatuses.ContainsValue(TVCSStatus.vcsConflict) ||
             (aCheckUntracked && aStatuses.ContainsValue(TVCSStatus.vcsNew)));

        /// <summary>The project's files (as last read by UpdateVCSStatuses) hold local changes.</summary>
        private bool IsVCSDataModified() => IsUncommittedStatus(fVCSAllStatuses, false);

        private static bool IsFileNeedCommit(string aFileName, IVcsManager aVcsManager, IVcsProject aVcsProject, bool aCheckUntracked) =>
            IsUncommittedStatus(aVcsManager.BackgroundGetStatus(aVcsProject, aFileName), aCheckUntracked);

        /// <summary>
        /// Every file of the list is committed; when not, aCanCommit tells whether a commit can
        /// still bring them there (no file in conflict).
        /// </summary>
        private bool IsAllFilesCommited(RT_VCSFileNames.IVcsFileNames aFileList, out bool aCanCommit)
        {
            aCanCommit = false;
            IVcsManager lVcsManager = null;
            if (!(FVCSProject is IVcsProject lVcsProject) || !EDP.RtVcsUtils.GetVCSManager(ref lVcsManager))
                return false;
            bool lAllCommitted = true;
            aCanCommit = true;
            for (int i = 0, c = aFileList.GetCount(); i < c; i++)
            {
                TVCSStatusSet lStatuses = lVcsManager.BackgroundGetStatus(lVcsProject, aFileList.GetItems(i));
                if (IsUncommittedStatus(lStatuses, true))
                    lAllCommitted = false;
                if (lStatuses.Allocated && lStatuses.ContainsValue(TVCSStatus.vcsConflict))
                    aCanCommit = false;
            }
            return lAllCommitted;
        }

        /// <summary>The statuses read again and the panels told the project's state changed.</summary>
        private void RefreshVCSState()
        {
            UpdateVCSStatuses();
            BasicUtils.TheWorkspace.NotifyWorkspace(TWorkspaceNotification.ProjectStateChanged, this);
        }

        public void HandleVCSStatusChanged() => RefreshVCSState();

        public void HandleVCSDocumentsCommited() => RefreshVCSState();

        public void HandleVCSDocumentsReverted() => RefreshVCSState();

        public void HandleVCSDocumentsRestored() => RefreshVCSState();

        /// <summary>After a push the server's copy is the project's: its write access is asked for again.</summary>
        public void HandleVCSProjectPushed()
        {
            ResetHasWriteAccess();
            RefreshVCSState();
        }

        /// <summary>The files changed on disk: the project's documents are marked for a new compile.</summary>
        public void HandleVCSProjectUpdated()
        {
            ResetLastCompileTimeForAllDocuments();
            RefreshVCSState();
            BasicUtils.TheWorkspace.NotifyWorkspace(TWorkspaceNotification.ProjectUpdated, this);
        }

        public void HandleVCSProjectRevertedToRevision() => HandleVCSProjectUpdated();

        /// <summary>The server's repositories changed: the project's statuses are read again.</summary>
        public void HandleManagedRepositoryListChanged() => RefreshVCSState();

        #endregion

        #region Portal and vault

        /// <summary>
        /// The server came or went: write access is asked for again, and device sheets that waited
        /// for the vaults are brought in now the portal is logged in.
        /// </summary>
        public void HandleVaultStatusChange()
        {
            ResetHasWriteAccess();
            if (DeviceSheetsNeedUpdatingWhenVaultsReady && DXP.GlobalVars.Portal?.LoggedIn() == true)
            {
                DeviceSheetsNeedUpdatingWhenVaultsReady = false;
                UpdateDeviceSheetsFromStructure();
            }
            BasicUtils.TheWorkspace.NotifyWorkspace(TWorkspaceNotification.ProjectStateChanged, this);
        }

        /// <summary>A shared project's synchronization starts again when it is enabled.</summary>
        public void HandlePortalLoggedIn()
        {
            HandleVaultStatusChange();
            if (IsShared && !IsActiveOnlineSynchronization && IsEnabledOnlineSynchronization())
                ActivateOnlineSynchronization(string.Empty);
        }

        /// <summary>A shared project's synchronization and own notification service end with the session.</summary>
        public void HandlePortalLoggedOut()
        {
            ResetHasWriteAccess();
            if (IsShared)
            {
                DeactivateOnlineSynchronization();
                FreeNotificationService();
            }
            BasicUtils.TheWorkspace.NotifyWorkspace(TWorkspaceNotification.ProjectStateChanged, this);
        }

        /// <summary>Idle time: the physical sheets are brought up to date when a change asked for it.</summary>
        public void HandleApplicationIdle()
        {
            if (!UpdatePhysicalSheetsRequired || InCompilation())
                return;
            UpdatePhysicalSheetsRequired = false;
            UpdatePhysicalSheets();
        }

        #endregion
    }
}
