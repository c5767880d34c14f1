using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Media;

using RT_Workspace;
using RT_VcsInterfaces;
using RT_Comparison.Interfaces;

using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces.VCS;
using CollaborativeEditing.Models.Users;
using CollaborativeEditing.Models.Comparison;
using CollaborativeEditing.Interfaces.Compare;
using CollaborativeEditing.Interfaces.Workspace;
using CollaborativeEditing.ViewModels.Changes;

namespace CollaborativeEditing.Interfaces
{
    /// <summary>
    /// Central access point for comparison, merging, overlay display, workspace login and version
    /// control state of the active board.
    /// </summary>
    public interface IRepository
    {
        /// <summary>
        /// Show pcb board in docking panel (with difference view marker)
        /// </summary>
        bool ShowOnPcb { get; set; }

        /// <summary>
        /// Show state before changes (true) - show state after (false)
        /// </summary>
        bool ShowStateBefore { get; set; }

        /// <summary>
        /// Zoom applied when focusing on differences; it only takes effect while IsZoomEnabled is
        /// set.
        /// </summary>
        int ZoomLevel { get; set; }

        bool IsZoomEnabled { get; set; }

        /// <summary>
        /// Set 3D/2D view mode on saved document
        /// </summary>
        bool ViewConfigIs3D { get; set; }

        /// <summary>
        /// Selected value on revision cbx
        /// </summary>
        string LastUsedRemoteRevision { get; }

        /// <summary>
        /// Kind of the workspace the active connection points to: Cloud, Afs or Custom.
        /// </summary>
        WorkspaceConnectionType ActiveWorkspaceConnectionType { get; }

        /// <summary>
        /// Save compared history path
        /// </summary>
        public string HistorySaveFolder { get; }

        /// <summary>
        /// Compare with another local board project (two project selected)
        /// </summary>
        ITwoWayCompareResult CompareLocal2PCBs();
        
        /// <summary>
        /// Compare with another local board project (three project selected: mine, theirs and ancestor
        /// </summary>
        IThreeWayCompareResult CompareLocal3PCBs();

        /// <summary>
        /// Two-way comparison of the current board against the given revision.
        /// </summary>
        ITwoWayCompareResult CompareWithBase(string revision);
        
        /// <summary>
        /// Request and compare workspace board project (scr and dest) from server System mode when user pressed Compare
        /// </summary>
        IThreeWayCompareResult CompareRemote();

        /// <summary>
        /// Cancel compare process
        /// </summary>
        void CancelCompare();

        /// <summary>
        /// Return cancel compare process object
        /// </summary>
        CancelCompareExecutionCallback GetComparisonCallback();
          
        /// <summary>
        /// Set the source path.
        /// Specialy used to unsubscribe events from previosly created source board.
        /// </summary>
        /// <param name="sourcePath">source path</param>
        void SetSourceBoard(string sourcePath);

        /// <summary>
        /// Maximize overlay/marker with selected difference
        /// </summary>
        void SetObjectDifferencesVisible(ICMP_ObjectDifference[] difference);

        /// <summary>
        /// Same as the overload above, with an explicit choice of whether to zoom to the
        /// differences.
        /// </summary>
        void SetObjectDifferencesVisible(ICMP_ObjectDifference[] differences, bool zoom);
        
        /// <summary>
        /// Highlights the given differences on hover without changing the visible set.
        /// </summary>
        void SetObjectDifferencesHovered(ICMP_ObjectDifference[] difference);

        /// <summary>
        /// Show signin dialog
        /// </summary>
        void ShowSignInDialog();

        void ShowSignUpDialog();

        /// <summary>
        /// Open a365 learn page in browser
        /// </summary>
        void OpenA365LearnMorePage();

        /// <summary>
        /// Open migrate to git page in browser
        /// </summary>
        void OpenA365MigrateToGitPage();

        /// <summary>
        /// Show add workspace dialog
        /// </summary>
        void ShowCreateWorkspaceDialog();

        /// <summary>
        /// Login to selected workspace
        /// </summary>
        void LoginToWorkspace(IWorkspaceConnectionInfo connection);

        /// <summary>
        /// Login to selected workspace with UI on top
        /// </summary>
        void LoginWithUI();

        /// <summary>
        /// Login to selected workspace
        /// </summary>
        void LoginOnPremServer(IWorkspaceConnectionInfo connection);

        /// <summary>
        /// Tells whether the current connection is to a workspace; CreateWorkspaceConnection builds
        /// connection info from a project.
        /// </summary>
        bool IsCurrentConnectionWorkspace();
        IWorkspaceConnectionInfo CreateWorkspaceConnection(IProjectInfo projectInfo);

        string GetConnectedWorkspaceGuid();

        IList<IWorkspaceConnectionInfo> GetAvailableWorkspaceConnections();

        IProjectInfo GetProjectInfo();

        void UpdateProjectInfo(IProject project);

        void ShowMakeAvailableOnlineDialog(WorkspaceConnectionType workspaceConnectionType);

        void CompareToServer();

        void SaveToServer();

        /// <summary>
        /// Call before UndoMerge to see whether a merge can be undone.
        /// </summary>
        bool CanUndoMerge();

        void UndoMerge();

        /// <summary>
        /// Applies one difference to the board locally; the result reports whether it was applied.
        /// </summary>
        bool ApplyChangesToBoardLocally(ICMP_ObjectDifference difference);

        /// <summary>
        /// Applies one difference taken from the given remote revision.
        /// </summary>
        bool ApplyChangesToBoardRemote(ICMP_ObjectDifference difference, IRevisionInfo remoteRevision);

        List<ApplyItemInfo> GetLastApplyHistory();

        /// <summary>
        /// Gives the login and workspace state for the given project, as one ConnectionState value.
        /// </summary>
        ConnectionState GetConnectionState(IProjectInfo projectInfo);

        /// <summary>
        /// The state checks below feed the choice of which ViewKind panel to show.
        /// </summary>
        bool IsCompared();

        bool IsMergedLocally();

        bool IsInMergeProcess();

        bool IsInCompareProcess();

        bool IsCurrentDocumentModified();

        bool IsUpToDate();

        bool IsOutOfDate();

        bool IsModified();

        bool IsLocalConflict();

        bool IsConflictPrevention();

        bool IsNewRemoteRevision();

        string GetBoardPath();

        void SetShowAllOrOnlyWithCurrentLayer();

        void ResetGraphics();

        /// <summary>
        /// Stops a running comparison, as CancelCompare does.
        /// </summary>
        void CancelCompareExecution();

        void SetConflictStateList(List<ConflictViewModel> conflictList);

        void UpdateFromServer();

        /// <summary>
        /// Both lookups are asynchronous so profile and avatar loading does not block the UI
        /// thread.
        /// </summary>
        Task<UserProfileInfo> GetUserProfileInfoByEmailAsync(string email);

        Task<ImageSource> TryGetUserAvatarAsync(UserProfileInfo profile);

        /// <summary>
        /// Pair with DeInitialize; setup done here is expected to be undone there.
        /// </summary>
        void Initialize();

        void DeInitialize();

        void SetVCSCallback(IProject project);

        /// <summary>
        /// Raised with the project whose latest revision was refreshed.
        /// </summary>
        event System.Action<IProjectInfo> LastRevisionUpdatedEvent;

        /// <summary>
        /// Reads the cached latest revision and does not query the server.
        /// </summary>
        IRevisionInfo GetLastRevisionInfoFromCache();

        bool IsInConflictingState();

        void SetActiveDocumentMergedStatus(IRevisionInfo remoteRevision);

        /// <summary>
        /// Switches the board view between the state before and the state after changes, optionally
        /// zooming.
        /// </summary>
        void SwitchStateBefore(bool isStateBefore, bool useZoom);
    }
}
