/*
 * Wraps a PCB compare-and-merge panel manager obtained in Initialize, so Initialize must run
 * first. Until a manager exists, most members do nothing or return empty lists, false or UpToDate.
 * The class tracks the current board, which the document lifecycle methods set and clear, and the
 * last compare result. CompareChangesWithCurrent and MergeToHead set that result, and the layer,
 * difference type and change listings read it. Document events reach the manager through
 * PerformNotification. As the registered listener, the class turns the manager's callbacks into
 * messenger messages, and it converts the manager's packed uint colors into WPF colors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Melnotro.PCB.CollaborateMerge.Module.Helpers;
using Melnotro.PCB.CollaborateMerge.Module.Messages;
using Melnotro.PCB.CollaborateMerge.Module.Models;
using Infrastructure.Messaging.Interfaces;
using RT_VcsInterfaces;
using PCBInterfaces;
using MergeInterfaces;
using RT_ClientServerInterface;

namespace Melnotro.PCB.CollaborateMerge.Module.Repository
{
    /// <summary>
    /// Implements both the repository interface used by callers and the listener interface that the
    /// manager calls back into.
    /// </summary>
    sealed class CollaborateMergeRepository(IMessenger messenger) : ICollaborateMergeRepository, IPCBCCMListener
    {
        // Constants
        private const int AllLayersIndex = int.MaxValue;

        // Fields

        private IPCBCCMPanelManager compareNMergeManager;
        /// <summary>
        /// Created once in Initialize from the manager, and returned unchanged by
        /// GetCCMPanelManagerPainter.
        /// </summary>
        private IPCBDifferenceMapPainter differenceMapPainter;
        /// <summary>
        /// The board last taken from a document event; null when there is none. It is cleared when
        /// its object address is zero or when the same file is unloaded.
        /// </summary>
        private IPCB_Board2 board;
        /// <summary>
        /// Set by CompareChangesWithCurrent and MergeToHead and never cleared here; the layer,
        /// difference type and change lists stay empty while it is null.
        /// </summary>
        private IPCBCCMCompareResult lastCompareResult;
        /// <summary>
        /// Mirrors the last value given to NotifyPanelShowHide, and is false until that is first
        /// called.
        /// </summary>
        private bool isPanelVisible;

        // Initialization

        public void Initialize(IServerModule serverModule)
        {
            // A server module that is not a PCB server module leaves the manager null, which turns
            // most members into no-ops.
            compareNMergeManager = (serverModule as IPCBServerModule)?.GetCCMPanelManager();
            // Registering this object is what routes the manager's callbacks
            // (CollaboratorInfoChanged and the others below) to the messenger.
            compareNMergeManager?.RegisterExternalListener(this);
            differenceMapPainter = compareNMergeManager?.CreateDifferenceMapPainter();
        }

        // Changes history  

        public void StartMarkRegion()
        {
            compareNMergeManager?.StartMarkNewRegion();
        }

        public void ClearAllRegions()
        {
            compareNMergeManager?.ClearAllRegions();
        }

        /// <summary>
        /// Builds one entry per revision in the manager's order. Each entry's Index is its position
        /// i, which CompareChangesWithCurrent later passes back to CompareWithRevision.
        /// </summary>
        public IReadOnlyList<ChangesInfo> GetChangesHistory()
        {
            var result = new List<ChangesInfo>();
            if (compareNMergeManager is null)
                return result;

            var historyRecordsCount = compareNMergeManager.GetState_RevisionsCount();
            for (var i = 0; i < historyRecordsCount; i++)
            {
                var historyRecord = compareNMergeManager.GetState_HistoryRecord(i);
                // The record time is an OLE Automation date: whole days plus a fraction of a day.
                // For example, a value ending in .5 is noon of that day.
                var userDateTime = DateTime.FromOADate(historyRecord.GetState_DateTime());

                var changesInfo = new ChangesInfo(
                    index: i,
                    date: (DateTimeOffset)userDateTime,
                    author: historyRecord.GetState_Collaborator(),
                    description: historyRecord.GetState_Comment());

                result.Add(changesInfo);
            }

            return result;
        }

        public ChangesInfo GetLatestChanges()
        {
            // Returns the first history entry, or null when the history is empty.
            return GetChangesHistory().FirstOrDefault();
        }

        // VCS status

        public VcsStatus GetVcsStatus()
        {
            // Without a manager, the status is reported as up to date.
            if (compareNMergeManager is null)
                return VcsStatus.UpToDate;

            var vcsStatus = compareNMergeManager.GetState_VcsStatus();
            // The manager can report several status values at once. Precedence runs vcsOutOfDate,
            // then vcsModified, then IsChangedLocally, then up to date, so a set holding both
            // vcsOutOfDate and vcsModified yields OutOfDate.
            var vcsStatusesSet = new HashSet<TVCSStatus>(vcsStatus.GetValues());
            return
                vcsStatusesSet.Contains(TVCSStatus.vcsOutOfDate)
                    ? VcsStatus.OutOfDate
                    : vcsStatusesSet.Contains(TVCSStatus.vcsModified)
                        ? VcsStatus.UpToDateWithLocalSavedChanges
                        : compareNMergeManager.IsChangedLocally()
                            ? VcsStatus.UpToDateWithLocalChanges
                            : VcsStatus.UpToDate;
        }

        public void RefreshVcsStatus()
        {
            compareNMergeManager?.RefreshVCSStatus();
        }

        // View

        public bool GetShowRegions()
        {
            // Reads the editor's show-WIP option, and yields false when the options object is
            // unavailable.
            return GetSystemOptions()?.GetState_ShowWIPOnEditor() ?? false;
        }

        public void SetShowRegions(bool value)
        {
            GetSystemOptions()?.SetState_ShowWIPOnEditor(value);
        }

        /// <summary>
        /// Looked up again on every call from the server module registered as "PCB". The final
        /// as-cast yields null when the options are not IPCB_SystemOptions2, which the callers
        /// treat as having no option.
        /// </summary>
        private IPCB_SystemOptions2 GetSystemOptions()
        {
            RT_PCB.IPCB_ServerInterface sv = DXP.GlobalVars.Client.GetServerModuleByName("PCB") as RT_PCB.IPCB_ServerInterface;
            return sv.GetState_SystemOptions() as IPCB_SystemOptions2;
        }

        // Collaborators

        public IReadOnlyList<CollaborationInfo> GetCollaborationInfos()
        {
            var result = new List<CollaborationInfo>();
            if (compareNMergeManager is null)
                return result;

            // One entry per collaborator index, with each color converted from the manager's
            // packed uint.
            var collaborationCount = compareNMergeManager.GetState_CollaboratorCount();
            for (var i = 0; i < collaborationCount; i++)
            {
                var collaboratorInfo = compareNMergeManager.GetState_CollaboratorInfo(i);
                result.Add(new CollaborationInfo(
                    name: collaboratorInfo.GetState_Collaborator(),
                    color: UIntToMediaColor(collaboratorInfo.GetState_Color())));
            }

            return result;
        }

        // Functions

        private Color UIntToMediaColor(uint color)
        {
            var uintColor = (uint)color;

            // The manager's uint holds red in the low byte and blue in bits 16–23, so the variable
            // named r here actually holds blue and the arguments below swap them back. For
            // example, 0x00FF8000 gives R=0x00, G=0x80, B=0xFF.
            var r = unchecked((byte)(uintColor >> 16));
            var g = unchecked((byte)(uintColor >> 8));
            var b = unchecked((byte)(uintColor >> 0));

            // Alpha is always opaque, so the top byte of the input is ignored.
            return Color.FromArgb(
                a: byte.MaxValue,
                r: b,
                g: g,
                b: r);
        }
        
        public void AutomaticallyMergeAllNonConflicted()
        {
            // Applies every non-conflicting difference in a single manager call.
            compareNMergeManager?.ApplyAllNonConflictingDifferences();
        }

        // Layers

        public IReadOnlyList<LayerInfo> GetLayerWithDifferences()
        {
            var result = new List<LayerInfo>();
            // Needs both a compare result and a tracked board; otherwise the list is empty.
            if (lastCompareResult is null || board is null)
                return result;

            var layerCount = lastCompareResult.GetState_LayerCount();
            for (var i = 0; i < layerCount; i++)
            {
                var layerInfo = lastCompareResult.GetState_LayerInfo(i);
                // Index comes from the layer info itself rather than from the loop position, so
                // SetCurrentLayer can pass it straight to SetLayerIndex.
                var resultLayer = new LayerInfo(layerInfo.GetState_Index(), layerInfo.GetState_Caption(), UIntToMediaColor(layerInfo.GetState_Color()));
                result.Add(resultLayer);
            }

            return result;
        }

        public void SetCurrentLayer(LayerInfo layerInfo)
        {
            if (compareNMergeManager is null)
                return;

            // A null layer selects AllLayersIndex.
            compareNMergeManager.SetLayerIndex(layerInfo?.Index ?? AllLayersIndex);
        }

        // Differences

        public IReadOnlyList<DifferenceTypeInfo> GetDifferenceTypes()
        {
            var result = new List<DifferenceTypeInfo>();
            if (lastCompareResult is null || board is null)
                return result;

            // One entry per difference category in the last compare result, listed in its order.
            var differenceCount = lastCompareResult.GetState_DifferenceTypeCount();
            for (var i = 0; i < differenceCount; i++)
            {
                var differenceInfo = lastCompareResult.GetState_DifferenceType(i);
                var resultLayer = new DifferenceTypeInfo(differenceInfo.GetState_Name(), UIntToMediaColor(differenceInfo.GetState_Color()));
                result.Add(resultLayer);
            }

            return result;
        }

        public IReadOnlyList<ChangeInfo> GetChanges()
        {
            var result = new List<ChangeInfo>();
            if (lastCompareResult is null || board is null)
                return result;

            // Each ChangeInfo takes the loop position as its Index, which MergeChangeToBoard
            // passes to ApplyDifference, and takes the difference's value text as its Type.
            var layerCount = lastCompareResult.GetState_DifferenceCount();
            for (var i = 0; i < layerCount; i++)
            {
                var differenceInfo = lastCompareResult.GetState_Difference(i);
                var changeInfo = new ChangeInfo(i, differenceInfo.GetState_Name(), differenceInfo.GetState_Value());
                result.Add(changeInfo);
            }

            return result;
        }

        public IPCBDifferenceMapPainter GetCCMPanelManagerPainter()
        {
            // May be null when Initialize found no manager.
            return differenceMapPainter;
        }

        public void MergeChangeToBoard(ChangeInfo change)
        {
            // Has no manager check, so it requires Initialize to have found a manager and requires
            // a change taken from GetChanges.
            compareNMergeManager.ApplyDifference(change.Index);
        }

        public void CompareChangesWithCurrent(ChangesInfo changes)
        {
            if (compareNMergeManager is null)
                return;

            // changes.Index is the position from GetChangesHistory. The new result replaces the
            // previous one and feeds the layer, difference type and change lists.
            lastCompareResult = compareNMergeManager.CompareWithRevision(changes.Index);
        }

        public void NotifyVcsStatusChanged()
        {
            compareNMergeManager?.Notify_VCSStatusChanged();
        }

        public void NotifyViewCameraChanged()
        {
            // Camera, single-layer and current-layer notices are sent only for a tracked board
            // whose native object address is nonzero.
            if (board is not null && board.I_ObjectAddress() != IntPtr.Zero)
            {
                compareNMergeManager?.Notify_CameraChange(board);
            }
        }

        public void NotifyViewSingleLayerModeChanged()
        {
            if (board is not null && board.I_ObjectAddress() != IntPtr.Zero)
            {
                compareNMergeManager?.Notify_SingleLayerModeChange(board);
            }
        }

        public void NotifyShowDifferenceOverlayChanged()
        {
            compareNMergeManager?.Notify_ShowDifferenceOverlayChange();
        }

        public void NotifyViewCurrentLayerChanged()
        {
            if (board is not null && board.I_ObjectAddress() != IntPtr.Zero)
            {
                compareNMergeManager?.Notify_CurrentLayerChange(board);
            }
        }

        /// <summary>
        /// Returns true and clears the tracked board when there is nothing to keep. That happens
        /// with no board, with a zero-address board, or when the closing document has the tracked
        /// board's file name, compared case-insensitively. Otherwise it returns false and keeps the
        /// board.
        /// </summary>
        public bool UnloadDocumentData(IServerDocument document)
        {
            if (board is null)
            {
                return true;
            }

            if (board.I_ObjectAddress() == IntPtr.Zero)
            {
                board = null;
                return true;
            }

            // The closing notice goes to the manager for any PCB document that has a
            // nonzero-address board, even a different one. For example, closing B while A is
            // tracked notifies the manager about B, keeps A and returns false.
            var newBoard = PerformNotification(
                document: document,
                manager: compareNMergeManager,
                action: (manager, newBoard) => manager.Notify_BoardClosing(newBoard));

            var isSameDocument = string.Equals(newBoard?.GetState_FileName(), board?.GetState_FileName(), StringComparison.OrdinalIgnoreCase);
            if (newBoard is not null && isSameDocument)
            {
                board = null;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when the tracked board's file name is the same after the call as before.
        /// For example, activating A while A is tracked gives true. Activating B while A is tracked
        /// switches to B and gives false.
        /// </summary>
        public bool IsInitializeDocumentData(IServerDocument document)
        {
            // Starts empty so that a missing or zero-address previous board matches only a board
            // with an empty file name.
            var oldBoardFileName = string.Empty;
            if (board is not null && board.I_ObjectAddress() != IntPtr.Zero)
            {
                oldBoardFileName = board.GetState_FileName();
            }

            var newBoard = PerformNotification(
                document: document,
                manager: compareNMergeManager,
                action: (manager, newBoard) => manager.Notify_BoardActivating(newBoard));

            // A non-PCB document gives no board, so the tracked board stays and the result
            // compares it with itself.
            if (newBoard is not null)
            {
                board = newBoard;
            }

            return board is not null && string.Equals(oldBoardFileName, board.GetState_FileName(), StringComparison.OrdinalIgnoreCase);
        }

        public void UpdateDocumentSavedState(IServerDocument document)
        {
            PerformNotification(
                document: document,
                manager: compareNMergeManager,
                action: (manager, newBoard) => manager.Notify_BoardSaved(newBoard));

            // Listeners are messaged after the manager, whether or not the document was a PCB
            // board.
            messenger.Send<UpdateDocumentStateMessage>(new(this));
        }

        public void UpdateDocumentModificationState(IServerDocument document)
        {
            PerformNotification(
                document: document,
                manager: compareNMergeManager,
                action: (manager, newBoard) => manager.Notify_VCSBoardModified(newBoard));

            // As with the saved state, the message is sent even when no manager notice was made.
            messenger.Send<UpdateDocumentStateMessage>(new(this));
        }

        // Helper methods

        private IPCB_Board2 PerformNotification(IServerDocument document, IPCBCCMPanelManager manager, Action<IPCBCCMPanelManager, IPCB_Board2> action)
        {
            // Checks the field rather than the manager parameter; every caller passes the field,
            // so the two are the same object.
            if (!DxpHelper.IsPcbDocument(document) || compareNMergeManager is null)
                return null;

            var documentInterface = document as IPCBDocumentInterface;
            var newBoard = documentInterface?.GetIBoard();

            if (newBoard is not null && newBoard.I_ObjectAddress() != IntPtr.Zero)
            {
                action(manager, newBoard);
            }

            // Returns the document's board even when its address was zero and the action was
            // skipped.
            return newBoard;
        }

        public bool IsRegionExist()
        {
            if (compareNMergeManager is null)
                return false;

            var collaborationCount = compareNMergeManager.GetState_CollaboratorCount();
            for (var i = 0; i < collaborationCount; i++)
            {
                var collaboratorInfo = compareNMergeManager.GetState_CollaboratorInfo(i);

                // Only a collaborator entry flagged as mine counts; other collaborators' regions
                // are ignored.
                if (collaboratorInfo.GetState_Mine() && collaboratorInfo.GetState_HasRegions())
                {
                    return true;
                }
            }

            return false;
        }

        public void ResetCurrentLayer()
        {
            compareNMergeManager?.SetLayerIndex(AllLayersIndex);
        }

        public void ResetCompareState()
        {
            compareNMergeManager?.ResetCompareState();
        }

        public void UpdateToHeadRevision()
        {
            compareNMergeManager?.UpdateToLatestRevision();
        }

        public bool CanMergeToHead()
        {
            // False without a manager.
            return compareNMergeManager?.CanMergeToHead() ?? false;
        }

        public void MergeToHead()
        {
            if (compareNMergeManager is null)
                return;

            // The merge result replaces lastCompareResult, so the layer, difference type and
            // change lists then read what MergeToHead returned.
            lastCompareResult = compareNMergeManager.MergeToHead();
        }

        public bool CanMergeRevision()
        {
            // True if either compare-and-merge or merge-to-head is possible.
            return (compareNMergeManager?.CanCompareAndMerge() ?? false) || (compareNMergeManager?.CanMergeToHead() ?? false);
        }

        public bool GetCanUpdateToHeadRevision()
        {
            return compareNMergeManager?.CanUpdateToHead() ?? false;
        }

        // CCMListener impl

        public void CollaboratorInfoChanged()
        {
            // Each listener callback only publishes a message carrying this repository as sender;
            // the handlers do the work.
            messenger.Send<CollaborationInfoChangedMessage>(new(this));
        }

        public void SelectedDifferenceChanged(string value)
        {
            messenger.Send<SelectedDifferenceChangedMessage>(new(this, value));
        }

        public void TileDifferencesChanged()
        {
            // Tile difference changes are published as a SelectedChangesAppliedMessage.
            messenger.Send<SelectedChangesAppliedMessage>(new(this));
        }

        public void LayerInfoChanged()
        {
            messenger.Send<LayerInfoChangedMessage>(new(this));
        }

        // Merge view

        private IPCBMergeView GetMergeView()
        {
            // When the manager does not also implement IPCBMergeView, every merge view member
            // below does nothing or returns null or false.
            return compareNMergeManager as IPCBMergeView;
        }

        public void NotifyBeginUpdatePrimitive()
        {
            GetMergeView()?.Notify_BeginUpdatePrimitive();
        }

        public void NotifyUpdatePrimitive(IPCB_Primitive3 primitives)
        {
            GetMergeView()?.Notify_UpdatePrimitive(primitives);
        }

        public void NotifyEndUpdatePrimitive()
        {
            GetMergeView()?.Notify_EndUpdatePrimitive();
        }

        public void NotifyShowDifferenceOverlayChange()
        {
            GetMergeView()?.Notify_ShowDifferenceOverlayChange();
        }

        public void NotifyWorkInProgressChanged()
        {
            GetMergeView()?.Notify_WorkInProgressChanged();
        }

        public void SetBoardDifferences(nint difference)
        {
            GetMergeView()?.SetBoardDifferences(difference);
        }

        public IDifferences GetBoardDifferences()
        {
            return GetMergeView()?.GetBoardDifferences();
        }

        public void DifferenceNavigateNext()
        {
            GetMergeView()?.DifferenceNavigateNext();
        }

        public void DifferenceNavigatePrevious()
        {
            GetMergeView()?.DifferenceNavigatePrevious();
        }

        public bool IsDifferenceViewActive()
        {
            return GetMergeView()?.IsDifferenceViewActive() ?? false;
        }

        public void ToggleResolvedInHighlightedTiles()
        {
            GetMergeView()?.ToggleResolvedInHighlightedTiles();
        }

        public void NotifyPanelShowHide(bool value)
        {
            compareNMergeManager?.Notify_PanelShowHide(value);
            // Stored after the manager is told. A ResetViewStateMessage goes out on every show
            // call, even if the panel was already visible.
            isPanelVisible = value;

            if (isPanelVisible)
            {
                messenger.Send(new ResetViewStateMessage(this));
            }
        }

        public bool IsPanelVisible()
        {
            return isPanelVisible;
        }
        
        public void ActivateBoard()
        {
            if (board is not null && board.I_ObjectAddress() != IntPtr.Zero)
            {
                // Re-sends the activation notice for the tracked board. Unlike the notifications
                // above, this call is not null-conditional, so it requires a manager.
                compareNMergeManager.Notify_BoardActivating(board);
            }
        }

        /// <summary>
        /// Replaces the tracked board with the document's board, or with null when the document
        /// gives no board or one with a zero address. A non-PCB document or a missing manager
        /// leaves the board untouched.
        /// </summary>
        public void StoreBoardInformation(IServerDocument serverDocument)
        {
            if (!DxpHelper.IsPcbDocument(serverDocument) || compareNMergeManager is null)
                return;

            var documentInterface = serverDocument as IPCBDocumentInterface;
            var newBoard = documentInterface?.GetIBoard();

            if (newBoard is not null && newBoard.I_ObjectAddress() != IntPtr.Zero)
            {
                board = newBoard;
            }
            else
            {
                board = null;
            }
        }
    }
}
