/*
 * Coordinates board comparison, merging and version-control status for the current project. The
 * compare methods load boards from the project path, the version-control base, the latest remote
 * revision or open documents. They run PcbHelper.CompareBoards with one shared cancel callback,
 * then either draw the differences through the graphical overlay or reset it when the run was
 * cancelled. The apply methods write a chosen difference into the active board and clear the
 * compare state, and a remote apply also records what UndoMerge needs to roll back. Status queries
 * read the project's last-revisions cache by board path, and avatars are downloaded once per email
 * address. Initialize must run before any member that uses the overlay or the cancel callback, and
 * UpdateProjectInfo must run before any member that reads projectInfo.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sdk.DxpAppServer;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Helpers;
using ProjectInfo = CollaborativeEditing.Models.Workspace.ProjectInfo;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Interfaces.Compare;
using CollaborativeEditing.Interfaces.Overlay;
using CollaborativeEditing.Interfaces.VCS;
using CollaborativeEditing.Interfaces.Workspace;
using CollaborativeEditing.LoadingIndicator;
using CollaborativeEditing.Models.Comparison;
using CollaborativeEditing.Models.Overlay;
using CollaborativeEditing.Models.Users;
using CollaborativeEditing.Models.VCS;
using CollaborativeEditing.Models.Workspace;
using CollaborativeEditing.Resources;
using CollaborativeEditing.Services;
using CollaborativeEditing.ViewModels.Changes;
using DXP;
using GraphicalInterface;
using GraphicalViewConfigurationInterface;
using PCB;
using PCBInterfaces;
using RT_Comparison.Interfaces;
using RT_ClientServerInterface;
using RT_PCB;
using RT_VcsInterfaces;
using RT_Workspace;
using IDXPProject = RT_ClientServerInterface.IDXPProject;

namespace CollaborativeEditing.Repositories
{
    /// <summary>
    /// Besides serving as the repository, the instance registers itself on the project's
    /// last-revisions cache through SetVCSCallback, and UpdateFinishedCallback turns cache updates
    /// into LastRevisionUpdatedEvent.
    /// </summary>
    internal class CollaborativeEditingRepository : IRepository, ILastRevisionsCacheCallback
    {
        /// <summary>
        /// SetVCSCallback registers with this id and DeInitialize clears with it, so both calls
        /// refer to the same registration.
        /// </summary>
        private const int CallbackId = 1977;
        private readonly IUserManagerService userManagerService;
        /// <summary>
        /// Holds one single-slot semaphore per email address, so overlapping avatar requests for
        /// the same profile run one at a time. TryGetUserAvatarAsync removes the entry after each
        /// request.
        /// </summary>
        private readonly ConcurrentDictionary<string, SemaphoreSlim> pendingQueries = new ConcurrentDictionary<string, SemaphoreSlim>();
        /// <summary>
        /// UpdateProjectInfo replaces the whole object and keeps only BoardPath. GetBoardPath,
        /// GetMineBoard and several other members read it without a null check.
        /// </summary>
        private ProjectInfo projectInfo;
        /// <summary>
        /// Created in Initialize and never replaced, so every compare, apply and display setting
        /// goes through the same overlay.
        /// </summary>
        private IGraphicalOverlay graphicalOverlay;
        /// <summary>
        /// Shared by all compare runs and handed to callers through GetComparisonCallback. Its
        /// CancelExecution flag is cleared at the start of each run and read after CompareBoards
        /// returns.
        /// </summary>
        private CancelCompareExecutionCallback cancelCompareExecution;
        /// <summary>
        /// Set in the compare methods' finally blocks. Cleared by applying changes, cancelling,
        /// saving to the server and updating from the server, because a changed board makes the
        /// displayed result stale.
        /// </summary>
        private bool wasCompared;
        /// <summary>
        /// True only while a compare method is between its flag setup and its finally block.
        /// </summary>
        private bool isInCompareProcess;
        /// <summary>
        /// True only while an apply method is running. SetActiveDocumentMergedStatus also resets
        /// it.
        /// </summary>
        private bool isInMergeProcess;
        private bool showStateBefore;
        /// <summary>
        /// Starts as true, so the first comparison is drawn on the board unless the 3D view is
        /// active.
        /// </summary>
        private bool showOnPcb = true;
        private bool isZoomEnabled;
        /// <summary>
        /// While true the overlay stays hidden, whatever ShowOnPcb says.
        /// </summary>
        private bool viewConfigIs3D;
        /// <summary>
        /// Remembers the last value sent to the overlay, so ShowOnlyWithCurrentLayer is called only
        /// when the view mode actually changes.
        /// </summary>
        private bool isSingleLayerMode;
        /// <summary>
        /// Set by CompareRemote as soon as the remote revision is fetched, even when the run later
        /// fails. IsNewRemoteRevision compares the cache against it, and CancelCompare empties it.
        /// </summary>
        private string lastUsedRemoteRevision;
        /// <summary>
        /// Written by ApplyChangesToBoardRemote and cleared by UndoMerge. CanUndoMerge requires it
        /// to match the active document.
        /// </summary>
        private string lastMergedFilePath;
        /// <summary>
        /// Non-null only when the merged file was in local conflict at merge time. It tells
        /// UndoMerge to reset the project to a revision instead of just refreshing the file.
        /// </summary>
        private IVcsRevisionInfo lastMergedBaseRevision;
        /// <summary>
        /// Holds the per-item results of the most recent apply, local or remote. It is replaced on
        /// each apply, not appended to.
        /// </summary>
        private List<ApplyItemInfo> lastApplyHistory;

        /// <summary>
        /// Set to a folder only when CompareRemote runs with compare-history saving enabled. Each
        /// CompareRemote call first resets it to null.
        /// </summary>
        public string HistorySaveFolder { get; private set; }

        public event Action<IProjectInfo> LastRevisionUpdatedEvent;

        public string LastUsedRemoteRevision => lastUsedRemoteRevision;

        public CollaborativeEditingRepository(IUserManagerService userManagerService)
        {
            this.userManagerService = userManagerService;
        }

        /// <summary>
        /// Trace of the result: if the current connection is a workspace, Cloud. Otherwise Afs when
        /// the connected GUID matches an available connection, case-insensitively, and Custom when
        /// it matches none. Custom is also the result while workspaces are not loaded, because the
        /// list is then empty.
        /// </summary>
        public WorkspaceConnectionType ActiveWorkspaceConnectionType
        {
            get
            {
                if (!IsCurrentConnectionWorkspace())
                {
                    if (GetAvailableWorkspaceConnections().FirstOrDefault(x => x.Id.Equals(GetConnectedWorkspaceGuid(), StringComparison.OrdinalIgnoreCase)) == null)
                    {
                        return WorkspaceConnectionType.Custom;
                    }

                    return WorkspaceConnectionType.Afs;
                }

                return WorkspaceConnectionType.Cloud;
            }
        }

        public bool ShowOnPcb
        {
            get => showOnPcb;
            // The overlay is shown only when this flag is set and the view is not 3D, using the
            // stored zoom preference.
            set
            {
                showOnPcb = value;
                graphicalOverlay.SetShown(showOnPcb && !viewConfigIs3D, IsZoomEnabled);
            }
        }

        public bool ShowStateBefore
        {
            get
            {
                return showStateBefore;
            }
            // The overlay takes the opposite flag, "show state after", so the value is inverted
            // before it is passed on.
            set
            {
                showStateBefore = value;
                graphicalOverlay.ShowStateAfter(!showStateBefore, IsZoomEnabled);
            }
        }

        /// <summary>
        /// The zoom level is not stored here; each get and set goes straight to the PCB view.
        /// </summary>
        public int ZoomLevel
        {
            get => WorkspaceHelper.GetPcbZoomLevel();
            set => WorkspaceHelper.SetPcbZoomLevel(value);
        }

        /// <summary>
        /// The zoom preference is only stored here. It takes effect the next time the overlay is
        /// shown or switched.
        /// </summary>
        public bool IsZoomEnabled
        {
            get => isZoomEnabled;
            set => isZoomEnabled = value;
        }

        /// <summary>
        /// Starts the two named servers and then creates the overlay and the cancel callback. Until
        /// this runs, both fields are null and any member that uses them throws.
        /// </summary>
        public void Initialize()
        {
            DXP.GlobalVars.Client.StartServer("TeldeZa.Server");
            DXP.GlobalVars.Client.StartServer("PCB");

            graphicalOverlay = new GraphicalOverlay();
            cancelCompareExecution = new CancelCompareExecutionCallback();
        }

        public void DeInitialize()
        {
            // Clears the registration only if SetVCSCallback marked this project info as
            // registered.
            if (projectInfo is { CallbackSet: true })
            {
                projectInfo.LastRevisionsCache?.SetCallback(CallbackId, null);
            }

            // Drops all subscribers, so cache updates after this point reach no one.
            LastRevisionUpdatedEvent = null;
        }

        /// <summary>
        /// Common failure path. It restores the cursor and calls CancelCompareExecution, which sets
        /// the cancel flag and clears both compare flags. Then it hides the progress dialog, logs
        /// the message and shows it. Because the compare methods compute wasCompared from the
        /// cancel flag in their finally blocks, a failed run always ends as not compared.
        /// </summary>
        private void HaltAndShowError(string message)
        {
            Mouse.OverrideCursor = null;
            CancelCompareExecution();
            LoadingIndicatorService.HideLoadingProgressDialog();
            SystemLogger.Error(message);
            MessageBox.ShowError(message, "Error");
        }

        /// <summary>
        /// Two-way comparison of the project board (or the active document) against the first other
        /// open PCB document, with the project board passed as the first board. No conflicts are
        /// drawn, so the overlay gets null for them.
        /// </summary>
        public ITwoWayCompareResult CompareLocal2PCBs()
        {
            // The callback object outlives each run, so a flag left over from an earlier cancel is
            // cleared before this run starts.
            cancelCompareExecution.CancelExecution = false;
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                isInCompareProcess = true;
                isInMergeProcess = false;
                wasCompared = false;
                var mineBoard = GetMineBoard();
                // Throws when no second PCB document is open; the catch block turns that into an
                // error message.
                var secondBoard = GetSecondBoard(mineBoard);

                SystemLogger.Debug("CollaborativeEditingRepository.CompareLocal");
                SystemLogger.Debug("MineBoard \"" + mineBoard?.GetState_FileName() + "\"");
                SystemLogger.Debug("SecondBoard \"" + secondBoard?.GetState_FileName() + "\"");
                var compareResult = PcbHelper.CompareBoards(mineBoard, secondBoard, cancelCompareExecution);

                // Checked after CompareBoards returns, so a cancel during the comparison discards
                // the result.
                if (!cancelCompareExecution.CancelExecution)
                {
                    graphicalOverlay.GenerateGraphics(mineBoard, secondBoard, mineBoard, compareResult.Changes.GetDifferences(), null);
                    graphicalOverlay.SetShown(ShowOnPcb && !viewConfigIs3D, IsZoomEnabled);
                    SetShowAllOrOnlyWithCurrentLayer();
                }
                else
                {
                    // A cancelled run returns null and clears the overlay instead of returning a
                    // partial result.
                    compareResult = null;
                    graphicalOverlay.Reset();
                }

                return compareResult;
            }
            catch (Exception e)
            {
                HaltAndShowError(string.Format(Resources.Resources.Message_CompareError, e.Message));
                return null;
            }
            finally
            {
                isInCompareProcess = false;
                // True after a normal run. False after a cancel, and false after an error because
                // HaltAndShowError set the cancel flag.
                wasCompared = !cancelCompareExecution.CancelExecution;
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Compares the common-ancestor board, or a named remote revision, against the local board,
        /// so the differences read as changes from that revision to the local work. The base board
        /// is a temporary document that the finally block closes and deletes.
        /// </summary>
        public ITwoWayCompareResult CompareWithBase(string revision)
        {
            cancelCompareExecution.CancelExecution = false;
            Mouse.OverrideCursor = Cursors.Wait;
            IPCB_Board mineBoard = null;
            IPCB_Board baseBoard = null;
            try
            {
                isInCompareProcess = true;
                isInMergeProcess = false;
                wasCompared = false;
                // Reports the stage name and percent to the progress callback. Returning here
                // still runs the finally block, which then finds no base board to clean up.
                if (IsComparisonCanceled("Local Board", 0))
                {
                    return null;
                }

                mineBoard = GetMineBoard();

                if (IsComparisonCanceled("Base Board", 4))
                {
                    return null;
                }

                TVcsBoardRevisionInfo revisionInfoBase;
                // With no revision given, the base is the common ancestor, and its user, comment
                // and date come from the cache's remote revision for the board path. Any of those
                // values can be missing.
                if (string.IsNullOrEmpty(revision))
                {
                    IVcsRevisionInfo remoteRevision = projectInfo?.LastRevisionsCache?.Find(projectInfo.BoardPath)?.GetRemoteRevision();
                    baseBoard = GetBaseBoard(mineBoard);
                    revisionInfoBase = new TVcsBoardRevisionInfo
                    {
                        Board = baseBoard,
                        UserName = remoteRevision?.GetUserName(),
                        Comment = remoteRevision?.GetComment(),
                        DateTime = remoteRevision?.GetDateTime() ?? 0,
                        LifeCyclePhase = remoteRevision?.GetLifeCyclePhase(),
                        Revision = remoteRevision?.GetRevision()
                    };
                }
                else
                {
                    // With a revision given, both the board and its metadata come from that remote
                    // revision. The helper never returns null, but its Board can be null.
                    revisionInfoBase = GetRemoteBoardRevisionInfo(mineBoard, revision);
                    baseBoard = revisionInfoBase.Board;
                }

                // GetBaseBoard returns null for a null board instead of throwing, so these
                // explicit checks give the user a readable reason.
                if (mineBoard == null)
                {
                    throw new FileNotFoundException("PCB document \"" + projectInfo.BoardPath + "\" not found");
                }

                if (baseBoard == null)
                {
                    throw new FileNotFoundException("Cannot find the common ancestor for \"" + mineBoard.GetState_FileName() + "\"");
                }

                SystemLogger.Debug("CollaborativeEditingRepository.CompareLocalWithBase");
                SystemLogger.Debug("BaseBoard \"" + baseBoard?.GetState_FileName() + "\"");
                SystemLogger.Debug("MineBoard \"" + mineBoard?.GetState_FileName() + "\"");

                // The base board is passed first so that the differences run from the ancestor to
                // the local board.
                var compareResult = PcbHelper.CompareBoards(baseBoard, mineBoard, cancelCompareExecution);

                if (!cancelCompareExecution.CancelExecution)
                {
                    graphicalOverlay.GenerateGraphics(baseBoard, mineBoard, mineBoard, compareResult.Changes.GetDifferences(), null);
                    graphicalOverlay.SetShown(ShowOnPcb && !viewConfigIs3D, IsZoomEnabled);
                    SetShowAllOrOnlyWithCurrentLayer();
                }
                else
                {
                    compareResult = null;
                    graphicalOverlay.Reset();
                }

                if (compareResult != null)
                {
                    // Only results that were not cancelled carry revision details, which are built
                    // from the base revision info.
                    compareResult.RevisionInfo = new RevisionInfo(revisionInfoBase.Revision, revisionInfoBase.UserName, revisionInfoBase.Comment, DateTime.FromOADate(revisionInfoBase.DateTime), revisionInfoBase.LifeCyclePhase);
                }

                return compareResult;
            }
            catch (Exception e)
            {
                HaltAndShowError(string.Format(Resources.Resources.Message_CompareError, e.Message));
                return null;
            }
            finally
            {
                isInCompareProcess = false;
                wasCompared = !cancelCompareExecution.CancelExecution;
                Mouse.OverrideCursor = null;
                // baseFile is null when no base board was obtained; the same close and delete
                // calls are made in that case.
                string baseFile = baseBoard?.GetState_FileName();
                WorkspaceHelper.CloseDocument(baseFile);
                FileHelper.SafeFileDelete(baseFile);
            }
        }

        /// <summary>
        /// Three-way comparison of boards the user has already opened, found by name: "Base", then
        /// "Mine" or "Local", then "Their" or "Remote". These are the user's own documents, so
        /// nothing is closed or deleted afterwards, and the cursor is not changed.
        /// </summary>
        public IThreeWayCompareResult CompareLocal3PCBs()
        {
            cancelCompareExecution.CancelExecution = false;
            ThreeWayCompareResult compareResult = null;
            IPCB_Board mineBoard = null;
            IPCB_Board baseBoard = null;
            IPCB_Board theirsBoard = null;
            try
            {
                // Each lookup throws when no open document matches, so a missing document ends in
                // the catch block, not in the null check below.
                baseBoard = GetOpenBoardWhichContainsName("Base");
                mineBoard = GetOpenBoardWhichContainsName("Mine", "Local");
                theirsBoard = GetOpenBoardWhichContainsName("Their", "Remote");

                SystemLogger.Debug("CollaborativeEditingRepository.CompareLocal");
                SystemLogger.Debug("BaseBoard \"" + baseBoard?.GetState_FileName() + "\"");
                SystemLogger.Debug("MineBoard \"" + mineBoard?.GetState_FileName() + "\"");
                SystemLogger.Debug("TheirsBoard \"" + theirsBoard?.GetState_FileName() + "\"");

                // Reached only when a matching document exists but returns no board.
                if (baseBoard == null || mineBoard == null || theirsBoard == null)
                {
                    return null;
                }

                // The compare flags are set only after all three boards are found.
                isInCompareProcess = true;
                isInMergeProcess = false;
                wasCompared = false;

                compareResult = PcbHelper.CompareBoards(baseBoard, mineBoard, theirsBoard, cancelCompareExecution);
                if (!cancelCompareExecution.CancelExecution)
                {
                    // Any conflict states kept from an earlier comparison are cleared before
                    // graphics are drawn for the new conflicts.
                    graphicalOverlay.SetConflictStateList(null);
                    graphicalOverlay.GenerateGraphics(mineBoard, theirsBoard, mineBoard, compareResult.Changes.GetDifferences(), compareResult.Conflicts);
                    graphicalOverlay.SetShown(ShowOnPcb && !viewConfigIs3D, IsZoomEnabled);
                    SetShowAllOrOnlyWithCurrentLayer();
                }
                else
                {
                    compareResult = null;
                    graphicalOverlay.Reset();
                }

                return compareResult;
            }
            catch (Exception e)
            {
                HaltAndShowError(string.Format(Resources.Resources.Message_CompareError, e.Message));
                return null;
            }
            finally
            {
                isInCompareProcess = false;
                wasCompared = !cancelCompareExecution.CancelExecution;
            }
        }

        /// <summary>
        /// Three-way comparison of the common ancestor, the local board and the latest remote
        /// revision. It works only for cloud VCS projects and returns null for other provider
        /// types. Progress is reported at 0, 2 and 4 percent. The remote and base boards are
        /// temporary and are removed in the finally block.
        /// </summary>
        public IThreeWayCompareResult CompareRemote()
        {
            cancelCompareExecution.CancelExecution = false;
            HistorySaveFolder = null;
            ThreeWayCompareResult compareResult = null;
            IPCB_Board mineBoard = null;
            IPCB_Board baseBoard = null;
            IPCB_Board theirsBoard = null;
            try
            {
                if (WorkspaceHelper.GetProjectProviderType(projectInfo) != TProviderType.ptCloudVCS)
                {
                    return null;
                }

                if (IsComparisonCanceled("Local Board", 0))
                {
                    return null;
                }

                mineBoard = GetMineBoard();

                if (IsComparisonCanceled("Remote Board", 2))
                {
                    return null;
                }

                // The helper never returns null; when the board offers no remote revision, the
                // returned info carries no usable board and the check below throws.
                var revInfoTheirs = GetTheirsRevisionInfo(mineBoard);
                // Recorded before the boards are validated, so IsNewRemoteRevision compares
                // against this revision even if the run then fails.
                lastUsedRemoteRevision = revInfoTheirs.Revision;

                if (IsComparisonCanceled("Base Board", 4))
                {
                    return null;
                }

                baseBoard = GetBaseBoard(mineBoard);
                theirsBoard = revInfoTheirs.Board;

                SystemLogger.Debug("CollaborativeEditingRepository.CompareRemote");
                SystemLogger.Debug("BaseBoard \"" + baseBoard?.GetState_FileName() + "\"");
                SystemLogger.Debug("MineBoard \"" + mineBoard?.GetState_FileName() + "\"");
                SystemLogger.Debug("TheirsBoard \"" + theirsBoard?.GetState_FileName() + "\"");

                if (mineBoard == null)
                {
                    throw new FileNotFoundException("PCB document \"" + projectInfo.BoardPath + "\" not found");
                }

                if (theirsBoard == null)
                {
                    throw new FileNotFoundException("Cannot get the latest revision of \"" + mineBoard.GetState_FileName() + "\" from the remote repository");
                }

                if (baseBoard == null)
                {
                    throw new FileNotFoundException("Cannot find the common ancestor for \"" + mineBoard.GetState_FileName() + "\"");
                }

                // When history saving is enabled, the three boards are saved under the names Base,
                // Local and Remote before comparing, so the inputs are kept even if the comparison
                // fails or is cancelled.
                if (WorkspaceHelper.DoSaveCompareHistory())
                {
                    HistorySaveFolder = WorkspaceHelper.GetCompareHistoryFolderPath();
                    WorkspaceHelper.SavePcbBoardInFolder(baseBoard, HistorySaveFolder, "Base");
                    WorkspaceHelper.SavePcbBoardInFolder(mineBoard, HistorySaveFolder, "Local");
                    WorkspaceHelper.SavePcbBoardInFolder(theirsBoard, HistorySaveFolder, "Remote");
                }

                isInCompareProcess = true;
                isInMergeProcess = false;
                wasCompared = false;

                compareResult = PcbHelper.CompareBoards(baseBoard, mineBoard, theirsBoard, cancelCompareExecution);

                if (!cancelCompareExecution.CancelExecution)
                {
                    graphicalOverlay.SetConflictStateList(null);
                    graphicalOverlay.GenerateGraphics(mineBoard, theirsBoard, mineBoard, compareResult.Changes.GetDifferences(), compareResult.Conflicts);
                    graphicalOverlay.SetShown(ShowOnPcb && !viewConfigIs3D, IsZoomEnabled);
                    SetShowAllOrOnlyWithCurrentLayer();
                    // Only a result that was not cancelled gets the remote revision's user,
                    // comment, date and lifecycle phase.
                    compareResult.RevisionInfo = new RevisionInfo(revInfoTheirs.Revision, revInfoTheirs.UserName, revInfoTheirs.Comment, DateTime.FromOADate(revInfoTheirs.DateTime), revInfoTheirs.LifeCyclePhase);
                }
                else
                {
                    compareResult = null;
                    graphicalOverlay.Reset();
                }

                return compareResult;
            }
            catch (Exception e)
            {
                HaltAndShowError(string.Format(Resources.Resources.Message_CompareError, e.Message));
                return null;
            }
            finally
            {
                isInCompareProcess = false;
                // Unlike the other compare methods, this also requires a result. A run that
                // returns early, such as for a non-cloud project, is therefore not marked as
                // compared.
                wasCompared = compareResult != null && !cancelCompareExecution.CancelExecution;
                // Both temporary boards are closed and their files deleted whatever the outcome.
                // The local board is left open.
                string theirsFile = theirsBoard?.GetState_FileName();
                WorkspaceHelper.CloseDocument(theirsFile);
                FileHelper.SafeFileDelete(theirsFile);
                string baseFile = baseBoard?.GetState_FileName();
                WorkspaceHelper.CloseDocument(baseFile);
                FileHelper.SafeFileDelete(baseFile);
            }
        }

        public CancelCompareExecutionCallback GetComparisonCallback()
        {
            return cancelCompareExecution;
        }

        /// <summary>
        /// Discards a result that is already displayed. CancelCompareExecution is the call that
        /// stops a run in progress.
        /// </summary>
        public void CancelCompare()
        {
            ResetGraphics();
            wasCompared = false;
            // An empty string rather than null, so afterwards any cached remote revision counts as
            // new in IsNewRemoteRevision.
            lastUsedRemoteRevision = string.Empty;
        }

        public void ResetGraphics()
        {
            graphicalOverlay.Reset();
        }

        /// <summary>
        /// Uses the stored zoom preference; the overload below lets the caller choose.
        /// </summary>
        public void SetObjectDifferencesVisible(ICMP_ObjectDifference[] differences)
        {
            SetObjectDifferencesVisible(differences, IsZoomEnabled);
        }

        public void SetObjectDifferencesVisible(ICMP_ObjectDifference[] differences, bool zoom)
        {
            graphicalOverlay.SetObjectDifferencesVisible(differences, zoom);
        }

        public void SetObjectDifferencesHovered(ICMP_ObjectDifference[] differences)
        {
            graphicalOverlay.SetObjectDifferencesHovered(differences);
        }

        /// <summary>
        /// Applies one difference to the active PCB document's board through a changes applier from
        /// the comparison server. It returns false only when an exception occurs. Items that fail
        /// to apply are only logged, and the method still returns true.
        /// </summary>
        public bool ApplyChangesToBoardLocally(ICMP_ObjectDifference difference)
        {
            SystemLogger.Debug("CollaborativeEditingRepository.ApplyChangesToBoardLocal");
            var activePcbDoc = PcbHelper.GetActivePCBDocument();
            try
            {
                isInMergeProcess = true;
                var changesApplier = PcbHelper.GetComparisonServer().CreatePCBChangesApplier();
                var callback = new MergeApplyCallback();
                changesApplier.ApplyChangesToBoardWithCallback(activePcbDoc.GetIBoard(), difference, callback);
                // The callback's per-item history is kept for GetLastApplyHistory. The messages of
                // items that were not applied are joined with "; " for the log.
                lastApplyHistory = callback.ApplyHistory;
                string errorMessages = callback.GetMessagesAsString(m => !m.WasApplied, "; ");
                SystemLogger.Debug(string.IsNullOrEmpty(errorMessages) ? "No merge errors found" : "Merge errors: " + errorMessages);
                return true;
            }
            catch (Exception e)
            {
                HaltAndShowError(string.Format(Resources.Resources.Message_MergeError, activePcbDoc.GetDocumentName(), e.Message));
                return false;
            }
            finally
            {
                // The board has changed, so the displayed comparison no longer matches it; the
                // overlay and wasCompared are cleared whatever the outcome.
                graphicalOverlay.Reset();
                wasCompared = false;
                isInMergeProcess = false;
            }
        }

        /// <summary>
        /// Applies a remote difference and then marks the file as merged with the given remote
        /// revision. Undo is cleared first, so everything left on the undo stack afterwards belongs
        /// to this merge. This is the stack CanUndoMerge checks and UndoMerge empties.
        /// </summary>
        public bool ApplyChangesToBoardRemote(ICMP_ObjectDifference difference, IRevisionInfo remoteRevision)
        {
            SystemLogger.Debug("CollaborativeEditingRepository.ApplyChangesToBoardRemote");
            WorkspaceHelper.ClearUndo();
            (DXP.GlobalVars.Client.GetClientAPI() as IClientAPI_OutsideChangesDetection)?.BeginIgnoreOutsideChanges();

            IPCBDocumentInterface activePcbDoc = PcbHelper.GetActivePCBDocument();
            try
            {
                // Cleared first so that a base revision from an earlier merge cannot carry over.
                lastMergedBaseRevision = null;
                lastMergedFilePath = activePcbDoc.GetIBoard()?.GetState_FileName();
                // Only a file in local conflict has its cached base revision stored. UndoMerge
                // later uses it to pick the revision to reset to.
                if (WorkspaceHelper.IsLocalConflict(lastMergedFilePath))
                {
                    lastMergedBaseRevision = projectInfo.LastRevisionsCache?.Find(lastMergedFilePath)?.GetBaseRevision();
                }

                isInMergeProcess = true;
                var changesApplier = PcbHelper.GetComparisonServer().CreatePCBChangesApplier();
                var callback = new MergeApplyCallback();
                changesApplier.ApplyChangesToBoardWithCallback(activePcbDoc.GetIBoard(), difference, callback);
                lastApplyHistory = callback.ApplyHistory;
                string errorMessages = callback.GetMessagesAsString(m => !m.WasApplied, "; ");
                SystemLogger.Debug(string.IsNullOrEmpty(errorMessages) ? "No merge errors found" : "Merge errors: " + errorMessages);
                // Runs only after the apply succeeded; an exception skips the save and the merged
                // mark.
                SetMergedStatusInternal(activePcbDoc, remoteRevision);
                return true;
            }
            catch (Exception e)
            {
                HaltAndShowError(string.Format(Resources.Resources.Message_MergeError, activePcbDoc.GetDocumentName(), e.Message));
                return false;
            }
            finally
            {
                graphicalOverlay.Reset();
                (DXP.GlobalVars.Client.GetClientAPI() as IClientAPI_OutsideChangesDetection)?.EndIgnoreOutsideChanges();
                wasCompared = false;
                isInMergeProcess = false;
            }
        }

        public List<ApplyItemInfo> GetLastApplyHistory()
        {
            return lastApplyHistory;
        }

        /// <summary>
        /// Does the same bookkeeping as the end of a remote apply, but applies no difference and
        /// does not touch undo or outside-change detection.
        /// </summary>
        public void SetActiveDocumentMergedStatus(IRevisionInfo remoteRevision)
        {
            SetMergedStatusInternal(PcbHelper.GetActivePCBDocument(), remoteRevision);
            graphicalOverlay.Reset();
            wasCompared = false;
            isInMergeProcess = false;
        }

        /// <summary>
        /// Saves the board file, marks it merged with the remote revision id (null when no revision
        /// is given), updates the document's modified date and refreshes the file, in that order.
        /// </summary>
        private void SetMergedStatusInternal(IPCBDocumentInterface activePcbDoc, IRevisionInfo remoteRevision)
        {
            var path = activePcbDoc.GetIBoard()?.GetState_FileName();
            WorkspaceHelper.SaveFile(path);
            WorkspaceHelper.SetIsMerged(path, remoteRevision?.Revision);
            (activePcbDoc as IServerDocument).UpdateModifiedDate();
            WorkspaceHelper.RefreshFile(path);
        }

        /// <summary>
        /// Checks run in this order. A shared project depends only on login. Otherwise, being
        /// neither logged in nor connected means NoLoggedIn. A missing project or the
        /// free-documents project gives NoProjectSelected when connected. A project with a server
        /// GUID is Connected only when the connected workspace has that GUID. A project without one
        /// is LocalProject when connected. The parameter hides the field of the same name.
        /// </summary>
        public ConnectionState GetConnectionState(IProjectInfo projectInfo)
        {
            if (projectInfo is { IsSharedWithMe: true })
            {
                if (!WorkspaceHelper.IsLoggedIn)
                {
                    return ConnectionState.NoLoggedIn;
                }

                return ConnectionState.Connected;
            }

            if (!WorkspaceHelper.IsLoggedIn && !WorkspaceHelper.IsConnectedToServer)
            {
                return ConnectionState.NoLoggedIn;
            }

            IList<IWorkspaceConnectionInfo> connections = GetAvailableWorkspaceConnections();
            bool hasWorkspaces = connections.Any();
            // The GUID comparison yields a nullable bool, so a project with no managed GUID is not
            // treated as the free-documents project.
            if (projectInfo == null || projectInfo.ManagedProjectGUID?.Equals(WorkspaceHelper.GetFreeDocumentsProjectId(), StringComparison.OrdinalIgnoreCase) == true)
            {
                if (!WorkspaceHelper.IsConnectedToServer)
                {
                    // Not connected: the result depends on whether any workspace connection is
                    // known at all.
                    return hasWorkspaces ? ConnectionState.NotConnectionToWorkspace : ConnectionState.NoWorkspace;
                }

                return ConnectionState.NoProjectSelected;
            }

            if (!string.IsNullOrEmpty(projectInfo.ServerGUID))
            {
                if (WorkspaceHelper.IsConnectedToServer && WorkspaceHelper.GetConnectedWorkspaceGuid().Equals(projectInfo.ServerGUID, StringComparison.OrdinalIgnoreCase))
                {
                    return ConnectionState.Connected;
                }

                IWorkspaceConnectionInfo projectServer = GetWorkspaceConnectionInfo(connections, projectInfo.ServerGUID);

                // A server that is unknown or of type Cloud is LocalProject only when no
                // human-readable id can be found for it or for the focused project's vault. For
                // example, an unknown GUID with no id found gives LocalProject. Any other case
                // gives NotConnectionToWorkspace.
                if (projectServer == null || projectServer is { Type: WorkspaceConnectionType.Cloud })
                {
                    var workspaceHRID = WorkspaceHelper.GetWorkspaceHRID(projectInfo.ServerGUID) ?? WorkspaceHelper.GetFocusedProjectVaultHRID();
                    if (workspaceHRID == null)
                    {
                        return ConnectionState.LocalProject;
                    }

                    return ConnectionState.NotConnectionToWorkspace;
                }
                return ConnectionState.NotConnectionToWorkspace;
            }

            if (WorkspaceHelper.IsConnectedToServer)
            {
                return ConnectionState.LocalProject;
            }

            return hasWorkspaces ? ConnectionState.NotConnectionToWorkspace : ConnectionState.NoWorkspace;
        }

        public bool IsCompared()
        {
            return wasCompared;
        }

        /// <summary>
        /// False both when the board has no cached status and when the status lacks the
        /// merged-locally value.
        /// </summary>
        public bool IsMergedLocally()
        {
            if (!GetBoardVCSStatus(out TVCSStatusSet status))
            {
                return false;
            }

            return status.ContainsValue(TVCSStatus.vcsMergedLocally);
        }

        public bool IsInMergeProcess()
        {
            return isInMergeProcess;
        }

        public bool IsInCompareProcess()
        {
            return isInCompareProcess;
        }

        public bool IsCurrentDocumentModified()
        {
            // False when no open document matches the board path.
            return WorkspaceHelper.GetDocumentByPath(GetBoardPath())?.GetModified() ?? false;
        }

        /// <summary>
        /// Does the same as the ShowStateBefore setter, but the caller chooses the zoom, and the
        /// call is skipped when the overlay does not exist yet.
        /// </summary>
        public void SwitchStateBefore(bool isStateBefore, bool useZoom)
        {
            showStateBefore = isStateBefore;
            graphicalOverlay?.ShowStateAfter(!isStateBefore, useZoom);
        }

        /// <summary>
        /// Returns true and the board's cached status only when a board path is set and the
        /// project's cache has an entry for it. Otherwise it returns false with an empty set, which
        /// each status query below turns into its own default.
        /// </summary>
        private bool GetBoardVCSStatus(out TVCSStatusSet status)
        {
            string boardPath = GetBoardPath();
            if (boardPath == null)
            {
                status = new TVCSStatusSet();
                return false;
            }

            ILastRevisionsInfo lastRevisionsInfo = projectInfo?.LastRevisionsCache?.Find(boardPath);
            if (lastRevisionsInfo == null)
            {
                status = new TVCSStatusSet();
                return false;
            }

            status = lastRevisionsInfo.GetVCSStatus();
            return true;
        }

        public IRevisionInfo GetLastRevisionInfoFromCache()
        {
            string boardPath = GetBoardPath();
            if (boardPath == null)
            {
                return null;
            }

            ILastRevisionsInfo lastRevisionsInfo = projectInfo?.LastRevisionsCache?.Find(boardPath);
            if (lastRevisionsInfo == null)
            {
                return null;
            }

            // Wraps the cached remote revision for the board; null is returned only when there is
            // no path or no cache entry.
            return new RevisionInfo(lastRevisionsInfo.GetRemoteRevision());
        }

        /// <summary>
        /// A board with no cached status counts as up to date. Otherwise, conflict prevention or a
        /// local conflict gives false. Then the board must be neither out of date, new nor
        /// modified. Example: the set {vcsModified} gives false, and an empty set gives true.
        /// </summary>
        public bool IsUpToDate()
        {
            if (!GetBoardVCSStatus(out TVCSStatusSet status))
            {
                return true;
            }

            if (IsConflictPrevention())
            {
                return false;
            }

            if (IsLocalConflict())
            {
                return false;
            }

            return !IsOutOfDate() && !status.ContainsValue(TVCSStatus.vcsModified);
        }

        public bool IsOutOfDate()
        {
            if (!GetBoardVCSStatus(out TVCSStatusSet status))
            {
                return false;
            }

            // A board whose status is new counts as out of date too.
            return status.ContainsValue(TVCSStatus.vcsOutOfDate) || status.ContainsValue(TVCSStatus.vcsNew);
        }

        public bool IsModified()
        {
            if (!GetBoardVCSStatus(out TVCSStatusSet status))
            {
                return false;
            }
            return status.ContainsValue(TVCSStatus.vcsModified);
        }

        public bool IsLocalConflict()
        {
            if (!GetBoardVCSStatus(out TVCSStatusSet status))
            {
                return false;
            }

            return status.ContainsValue(TVCSStatus.vcsInLocalConflict);
        }

        /// <summary>
        /// True when the board is both out of date and modified but not yet merged locally.
        /// Example: {OutOfDate, Modified} gives true; adding MergedLocally gives false.
        /// </summary>
        public bool IsConflictPrevention()
        {
            if (!GetBoardVCSStatus(out TVCSStatusSet status))
            {
                return false;
            }

            return status.ContainsValue(TVCSStatus.vcsOutOfDate)
                   && status.ContainsValue(TVCSStatus.vcsModified)
                   && !status.ContainsValue(TVCSStatus.vcsMergedLocally);
        }

        /// <summary>
        /// True when the cache holds a remote revision whose id differs from the one used by the
        /// last CompareRemote. After CancelCompare, any cached revision qualifies.
        /// </summary>
        public bool IsNewRemoteRevision()
        {
            IVcsRevisionInfo newRemoteRevision = projectInfo?.LastRevisionsCache?.Find(GetBoardPath())?.GetRemoteRevision();
            return newRemoteRevision != null && newRemoteRevision.GetRevision() != lastUsedRemoteRevision;
        }

        private IWorkspaceConnectionInfo GetWorkspaceConnectionInfo(IList<IWorkspaceConnectionInfo> connections, string serverGuid)
        {
            return connections.FirstOrDefault(w => w.Id.Equals(serverGuid, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Matches open PCB documents against any of the name fragments. It throws instead of
        /// returning null, with a message listing the fragments, and throws for an empty or null
        /// list.
        /// </summary>
        private IPCB_Board GetOpenBoardWhichContainsName(params string[] nameParts)
        {
            if (nameParts == null || nameParts.Length == 0)
            {
                throw new ArgumentException("Empty string array is not allowed");
            }

            var board = DxpHelper.GetOpenDocumentWhichContainsName(DXP.GlobalVars.Client, "PCB", nameParts) as IPCBDocumentInterface;

            if (board != null)
            {
                return board.GetIBoard();
            }

            if (nameParts.Length == 1)
            {
                throw new Exception("PCB document wich contains \"" + nameParts[0] + "\" in its name was not found among open");
            }

            throw new Exception("PCB document wich contains any of \"" + String.Join(", ", nameParts) + "\" in its name was not found among open");
        }

        /// <summary>
        /// A set BoardPath wins and is loaded through the PCB server. Without one, the active PCB
        /// document's board is used, or null if none is active.
        /// </summary>
        private IPCB_Board GetMineBoard()
        {
            if (!string.IsNullOrEmpty(projectInfo.BoardPath))
            {
                return PCB.GlobalVars.PCBServer.LoadPCBBoardByPath(projectInfo.BoardPath);
            }

            IPCBDocumentInterface mineDoc = PcbHelper.GetActivePCBDocument();
            IPCB_Board mineBoard = mineDoc?.GetIBoard();
            return mineBoard;
        }

        private TVcsBoardRevisionInfo GetTheirsRevisionInfo(IPCB_Board mineBoard)
        {
            // Returns an empty info object instead of null when the board lacks the extended
            // interface or has no remote info, so callers must check its Board.
            return (mineBoard as IPCB_BoardEx3)?.GetLastRemoteBoardRevisionInfo() ?? new TVcsBoardRevisionInfo();
        }

        private TVcsBoardRevisionInfo GetRemoteBoardRevisionInfo(IPCB_Board board, string revision)
        {
            return (board as IPCB_BoardEx3)?.GetRemoteBoardRevisionInfo(revision) ?? new TVcsBoardRevisionInfo();
        }

        private IPCB_Board GetBaseBoard(IPCB_Board mineBoard)
        {
            // Null when the board is null or lacks the extended interface.
            return (mineBoard as IPCB_BoardEx3)?.GetBaseVCSBoard();
        }

        public void ShowSignInDialog()
        {
            WorkspaceHelper.ShowSignInDialog();
        }

        public void ShowSignUpDialog()
        {
            WorkspaceHelper.ShowSignUpDialog();
        }

        public void OpenA365LearnMorePage()
        {
            WorkspaceHelper.OpenA365LearnMorePage();
        }

        public void OpenA365MigrateToGitPage()
        {
            WorkspaceHelper.OpenA365MigrateToGitPage();
        }

        public void ShowCreateWorkspaceDialog()
        {
            WorkspaceHelper.ShowCreateWorkspaceDialog();
        }

        /// <summary>
        /// A null connection is ignored silently; the same holds in LoginOnPremServer.
        /// </summary>
        public void LoginToWorkspace(IWorkspaceConnectionInfo connection)
        {
            if (connection == null)
            {
                return;
            }

            DXP.Edms.LoginToWorkspace(connection.Id);
        }

        public void LoginWithUI()
        {
            WorkspaceHelper.LoginWithUI();
        }

        public void LoginOnPremServer(IWorkspaceConnectionInfo connection)
        {
            if (connection == null)
            {
                return;
            }

            WorkspaceHelper.LoginOnPremServer(connection);
        }

        public bool IsCurrentConnectionWorkspace()
        {
            return WorkspaceHelper.IsCurrentConnectionWorkspace();
        }

        /// <summary>
        /// The type is Cloud only when the GUID is a workspace and the project is not shared with
        /// the user. A shared project is always typed Afs. The display name falls back to the
        /// focused project's vault id when the GUID has none.
        /// </summary>
        public IWorkspaceConnectionInfo CreateWorkspaceConnection(IProjectInfo projectInfo)
        {
            var guid = projectInfo.ServerGUID;
            var type = WorkspaceHelper.GetIsWorkspace(guid) && projectInfo is { IsSharedWithMe: false } ? WorkspaceConnectionType.Cloud : WorkspaceConnectionType.Afs;
            return new WorkspaceConnectionInfo(WorkspaceHelper.GetWorkspaceHRID(guid) ?? WorkspaceHelper.GetFocusedProjectVaultHRID(), guid, type, string.Empty);
        }

        public string GetConnectedWorkspaceGuid()
        {
            return WorkspaceHelper.GetConnectedWorkspaceGuid();
        }

        /// <summary>
        /// Returns an empty list until workspaces are loaded. Otherwise Afs servers, keyed by vault
        /// GUID, come first, then cloud workspaces, keyed by subscription GUID. Other members match
        /// these ids against server GUIDs case-insensitively.
        /// </summary>
        public IList<IWorkspaceConnectionInfo> GetAvailableWorkspaceConnections()
        {
            List<IWorkspaceConnectionInfo> allConnections = new List<IWorkspaceConnectionInfo>();
            if (WorkspaceHelper.IsWorkspacesLoaded())
            {
                var afsConnections = WorkspaceHelper.GetAfsServers().Select(server => new WorkspaceConnectionInfo(server.GetHRID(), server.GetVaultGUID(), WorkspaceConnectionType.Afs, null));
                var cloudConnections = WorkspaceHelper.GetCloudWorkspaces().Select(workspace => new WorkspaceConnectionInfo(workspace.GetName(), workspace.GetSpaceSubscriptionGuid(), WorkspaceConnectionType.Cloud, workspace.GetHostingUrl()));
                allConnections.AddRange(afsConnections);
                allConnections.AddRange(cloudConnections);
            }

            return allConnections;
        }

        public IProjectInfo GetProjectInfo()
        {
            return projectInfo;
        }

        /// <summary>
        /// Like IsConflictPrevention, but a board that is out of date and modified counts as
        /// conflicting even after a local merge. It reads the project's BoardPath directly, not
        /// through GetBoardPath.
        /// </summary>
        public bool IsInConflictingState()
        {
            if (string.IsNullOrEmpty(projectInfo.BoardPath) || projectInfo.LastRevisionsCache == null)
            {
                return false;
            }

            // A board path missing from the cache is not in a conflicting state.
            ILastRevisionsInfo lastRevisionsInfo = projectInfo.LastRevisionsCache.Find(projectInfo.BoardPath);
            if (lastRevisionsInfo == null)
            {
                return false;
            }

            TVCSStatusSet status = lastRevisionsInfo.GetVCSStatus();

            if (status.ContainsValue(TVCSStatus.vcsInLocalConflict))
            {
                return true;
            }

            return status.ContainsValue(TVCSStatus.vcsOutOfDate) && status.ContainsValue(TVCSStatus.vcsModified);
        }

        /// <summary>
        /// Builds a fresh snapshot from the project's document-manager values and carries over only
        /// the previously selected board path. CallbackSet is not assigned here, so SetVCSCallback
        /// has to run again for the new cache. A null project leaves the current info unchanged.
        /// </summary>
        public void UpdateProjectInfo(IProject project)
        {
            if (project == null)
            {
                return;
            }

            var dxpProject = project as RT_ClientServerInterface.IDXPProject;
            var boardPath = projectInfo?.BoardPath;
            projectInfo = new ProjectInfo
            {
                Name = Path.GetFileNameWithoutExtension(Path.GetFileName(project.DM_ProjectFileName())),
                Description = project.DM_ShortDescriptorString(),
                IsManaged = !String.IsNullOrEmpty(project.DM_ManagedProjectGUID()),
                ManagedProjectGUID = project.DM_ManagedProjectGUID(),
                ServerGUID = dxpProject?.DM_VaultGUID() ?? project.DM_GetReleaseVaultGUID(),
                ProjectPath = project.DM_ProjectFullPath(),
                IsSharedWithMe = dxpProject?.DM_IsSharedWithMe() ?? false,
                IsFreeDocumentsProject = EdpHelper.IsFreeDocumentsProject(project),
                IsOffline = String.IsNullOrEmpty(project.DM_ManagedProjectGUID()),
                IsFileless = project.DM_IsVaultFileLessEditing(),
                LastRevisionsCache = project.DM_GetVCSProject() as ILastRevisionsCache,
                BoardPath = boardPath
            };
        }

        /// <summary>
        /// Registers this instance on the current project info's cache and marks it as registered
        /// so DeInitialize can clear it. It does nothing before UpdateProjectInfo has run.
        /// </summary>
        public void SetVCSCallback(IProject project)
        {
            if (projectInfo == null)
            {
                return;
            }
            projectInfo.LastRevisionsCache?.SetCallback(CallbackId, this);
            projectInfo.CallbackSet = true;
        }

        public void ShowMakeAvailableOnlineDialog(WorkspaceConnectionType workspaceConnectionType)
        {
            WorkspaceHelper.ShowMakeAvailableOnlineDialog(workspaceConnectionType);
        }
        
        public void CompareToServer()
        {
            // Runs the remote comparison and discards the result; overlay and flags are updated as
            // in CompareRemote.
            CompareRemote();
        }

        public void SaveToServer()
        {
            try
            {
                WorkspaceHelper.SaveToServer(projectInfo.BoardPath);
            }
            finally
            {
                // Cleared even when the save throws, since the stored comparison can no longer be
                // trusted.
                wasCompared = false;
                graphicalOverlay.Reset();
            }
        }

        /// <summary>
        /// Undo is offered only when a board is selected, a remote merge was recorded, the editor
        /// can undo, and the active document is the merged file, compared case-insensitively.
        /// </summary>
        public bool CanUndoMerge()
        {
            if (string.IsNullOrEmpty(projectInfo.BoardPath) || string.IsNullOrEmpty(lastMergedFilePath) || !WorkspaceHelper.CanUndo())
            {
                return false;
            }

            string activeFilePath = PcbHelper.GetActivePCBDocument()?.GetIBoard()?.GetState_FileName();
            if (!string.Equals(lastMergedFilePath, activeFilePath, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Undoes every step on the undo stack and clears the merged mark. If the merge was done in
        /// local conflict, it resets the project and updates from the server; otherwise it only
        /// refreshes the file. It returns early without touching stored state when there is no
        /// active file or no owning project.
        /// </summary>
        public void UndoMerge()
        {
            SystemLogger.Debug("CollaborativeEditingRepository.UndoMerge");
            string filePath = PcbHelper.GetActivePCBDocument()?.GetIBoard()?.GetState_FileName();
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            string projectPath = WorkspaceHelper.GetProjectByFilePath(filePath)?.DM_ProjectFullPath();
            if (string.IsNullOrEmpty(projectPath))
            {
                return;
            }

            try
            {
                WorkspaceHelper.UndoAll();
                WorkspaceHelper.SetIsMerged(filePath, null);
                if (lastMergedBaseRevision != null)
                {
                    IVcsRevisionInfo resetToRevision = GetOldestBaseRevisionForLocalConflicts();
                    // Resets to the older of the two revisions. Example: merge base dated 5,
                    // oldest conflict base dated 3 gives 3; oldest conflict base dated 7 gives 5.
                    if (resetToRevision == null || resetToRevision.GetDateTime() > lastMergedBaseRevision.GetDateTime())
                    {
                        resetToRevision = lastMergedBaseRevision;
                    }
                    WorkspaceHelper.ResetToRevision(projectPath, resetToRevision.GetRevision(), false);
                    WorkspaceHelper.UpdateFromServer(projectPath);
                }
                else
                {
                    WorkspaceHelper.RefreshFile(filePath);
                }
            }
            finally
            {
                // Cleared even on failure, so a second UndoMerge cannot replay the same reset and
                // CanUndoMerge returns false.
                lastMergedBaseRevision = null;
                lastMergedFilePath = null;
            }
        }

        /// <summary>
        /// Walks the project's local-conflict files and keeps the base revision with the smallest
        /// date. Files without a cached base are skipped, and null is returned when none has one.
        /// </summary>
        private IVcsRevisionInfo GetOldestBaseRevisionForLocalConflicts()
        {
            IVcsRevisionInfo oldestBaseRevision = null;
            foreach (var file in WorkspaceHelper.GetLocalConflictFiles(projectInfo.ProjectPath))
            {
                IVcsRevisionInfo baseRevision = projectInfo.LastRevisionsCache?.Find(file)?.GetBaseRevision();
                if (baseRevision == null)
                {
                    continue;
                }

                if (oldestBaseRevision == null || baseRevision.GetDateTime() < oldestBaseRevision.GetDateTime())
                {
                    oldestBaseRevision = baseRevision;
                }
            }

            return oldestBaseRevision;
        }

        private IPCB_Board GetSecondBoard(IPCB_Board mineBoard)
        {
            // Takes the first open PCB document whose name differs from the project board's file
            // name. When it is the only PCB open, this throws with a message asking for two
            // documents.
            IPCBDocumentInterface secondDocument = PcbHelper.GetOpenPCBDocuments().ToList().FirstOrDefault(d => d.GetDocumentName() != mineBoard.GetState_FileName());

            if (secondDocument == null)
            {
                throw new Exception("You need to open 2 PCB documents to compare");
            }

            return secondDocument.GetIBoard();
        }

        public void SetSourceBoard(string sourcePath)
        {
            // Changes only the path on the existing project info; UpdateProjectInfo later keeps
            // it.
            projectInfo.BoardPath = sourcePath;
        }

        public string GetBoardPath()
        {
            return projectInfo.BoardPath;
        }

        public bool ViewConfigIs3D
        {
            get
            {
                return viewConfigIs3D;
            }
            set
            {
                // The overlay is touched only on an actual change, and is hidden whenever 3D is
                // active.
                if (ViewConfigIs3D != value)
                {
                    viewConfigIs3D = value;
                    graphicalOverlay.SetShown(showOnPcb && !viewConfigIs3D, IsZoomEnabled);
                }
            }
        }

        /// <summary>
        /// Reloads the project board and reads its view's single-layer mode. Any mode other than
        /// greyscaling the other layers counts as showing only the current layer. Nothing changes
        /// when the board has no view configuration.
        /// </summary>
        public void SetShowAllOrOnlyWithCurrentLayer()
        {
            var mineBoard = GetMineBoard();
            var viewConfiguration = ((mineBoard as IPCB_Board4)?.GetState_GraphicalView() as IPCBGraphicalViewInterface)?.GetState_ViewConfiguration();
            var currentSingleLayerMode = viewConfiguration?.GetState_SingleLayerMode();
            var showOnlyCurrentLayer = currentSingleLayerMode != TSingleLayerMode.eGrayScaleOtherLayers;
            if (viewConfiguration != null && showOnlyCurrentLayer != isSingleLayerMode)
            {
                isSingleLayerMode = showOnlyCurrentLayer;
                graphicalOverlay.ShowOnlyWithCurrentLayer(isSingleLayerMode);
            }
        }

        /// <summary>
        /// Sets the flag the compare methods read after CompareBoards and in their finally blocks.
        /// The compare flags are also cleared here directly.
        /// </summary>
        public void CancelCompareExecution()
        {
            cancelCompareExecution.CancelExecution = true;
            wasCompared = false;
            isInCompareProcess = false;
        }

        /// <summary>
        /// Reports the stage name and percent to the shared callback, which returns whether the
        /// user cancelled. On cancel the overlay is cleared before the caller returns null.
        /// </summary>
        private bool IsComparisonCanceled(string currentState, int percentDone)
        {
            cancelCompareExecution.UpdateCallback(currentState, percentDone, out bool isComparisonCanceled);
            if (isComparisonCanceled)
            {
                graphicalOverlay.Reset();
            }

            return isComparisonCanceled;
        }

        public void SetConflictStateList(List<ConflictViewModel> conflictList)
        {
            graphicalOverlay.SetConflictStateList(conflictList);
        }

        public void UpdateFromServer()
        {
            try
            {
                WorkspaceHelper.UpdateFromServer(projectInfo.ProjectPath);
            }
            finally
            {
                // Cleared even when the update throws.
                wasCompared = false;
            }
        }

        public Task<UserProfileInfo> GetUserProfileInfoByEmailAsync(string email)
        {
            // The current project info goes along with the email to the user manager service.
            return userManagerService.GetUserProfileInfoByEmailAsync(email, projectInfo);
        }

        /// <summary>
        /// Returns the cached image when the profile has one. Otherwise it serializes per email
        /// address, checks again, downloads the picture through the client proxy and caches it on
        /// the profile. Any failure, such as a bad URL, a network error or image data that cannot
        /// be decoded, yields null.
        /// </summary>
        public async Task<ImageSource> TryGetUserAvatarAsync(UserProfileInfo profile)
        {
            if (string.IsNullOrEmpty(profile?.ProfilePictureName))
            {
                return null;
            }

            if (profile.AvatarImage != null)
            {
                return profile.AvatarImage;
            }

            // Requests for the same address share this semaphore while the entry exists.
            SemaphoreSlim semaphore = pendingQueries.GetOrAdd(profile.EmailAddress, key => new SemaphoreSlim(1, 1));
            try
            {
                await semaphore.WaitAsync();

                // A request that waited behind another for the same profile finds the image
                // already loaded and skips the download.
                if (profile.AvatarImage != null)
                {
                    return profile.AvatarImage;
                }

                var picUrl = GetProfilePictureUrl(profile);
                if (string.IsNullOrEmpty(picUrl))
                {
                    return null;
                }

                using (var clientHandler = new HttpClientHandler())
                using (var httpClient = new HttpClient(clientHandler))
                {
                    // The proxy is set on the handler before the first request is sent.
                    clientHandler.Proxy = ClientUtils.GetClientWebProxy(picUrl, null);
                    var data = await httpClient.GetByteArrayAsync(picUrl);
                    // WPF's ImageSourceConverter accepts raw image bytes and decodes them here.
                    var imageSource = (ImageSource)new ImageSourceConverter().ConvertFrom(data);
                    profile.AvatarImage = imageSource;
                    return imageSource;
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                semaphore.Release();
                // The entry is removed after every request, so a later call starts with a fresh
                // semaphore.
                pendingQueries.TryRemove(profile.EmailAddress, out _);
            }
        }

        private string GetProfilePictureUrl(UserProfileInfo profile)
        {
            // Only scheme, host and port of the service URL are kept. The path becomes "UserPic"
            // for global ids or "ids/UserPic" otherwise, and the query asks for the named picture
            // at size px48x48.
            Uri baseUri = new Uri(profile.UseGlobalIDs ? WorkspaceHelper.GetGlobalIDsServiceUrl() : profile.IdsServiceUrl);
            return new UriBuilder(baseUri.Scheme, baseUri.Host, baseUri.Port)
            {
                Query = "picName=" + profile.ProfilePictureName + "&size=px48x48",
                Path = profile.UseGlobalIDs ? "UserPic" : "ids/UserPic"
            }.ToString();
        }

        #region Implementation of ILastRevisionsCacheCallback

        /// <summary>
        /// Nothing is done when a cache update starts.
        /// </summary>
        public void UpdateStartedCallback() { }

        public void UpdateFinishedCallback()
        {
            // Passes the current project info, which may have been replaced since registration, to
            // any subscribers.
            LastRevisionUpdatedEvent?.Invoke(projectInfo);
        }

        #endregion
    }
}
