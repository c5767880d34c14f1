/*
 * Declares what the panel code expects from the compare-and-merge backend: marking and clearing
 * regions, reading change history and comparing it with the current board, querying and refreshing
 * version-control status, listing layers and difference types, merging single changes or all
 * non-conflicted ones, and reacting to host notifications about the camera, layers, overlay and
 * documents.
 */
using System.Collections.Generic;
using Melnotro.PCB.CollaborateMerge.Module.Helpers;
using Melnotro.PCB.CollaborateMerge.Module.Infrastructure;
using Melnotro.PCB.CollaborateMerge.Module.Models;
using Melnotro.PCB.CollaborateMerge.Module.ViewModels.Notifications;
using Melnotro.PCB.CollaborateMerge.Module.VaultCommunication.Services.Interfaces;
using DXP;
using static DXP.GlobalVars;
using Infrastructure.Messaging.Interfaces;
using MergeInterfaces;
using PCBInterfaces;
using RT_ClientServerInterface;


namespace Melnotro.PCB.CollaborateMerge.Module.Repository;

public interface ICollaborateMergeRepository
{
    void StartMarkRegion();

    void ClearAllRegions();

    bool GetShowRegions();

    void SetShowRegions(bool value);

    /// <summary>
    /// The nullable return means callers must handle the case where no latest changes exist.
    /// </summary>
    ChangesInfo? GetLatestChanges();

    IReadOnlyList<ChangesInfo> GetChangesHistory();

    VcsStatus GetVcsStatus();

    void RefreshVcsStatus();

    IReadOnlyList<CollaborationInfo> GetCollaborationInfos();

    void AutomaticallyMergeAllNonConflicted();

    IReadOnlyList<LayerInfo> GetLayerWithDifferences();

    void SetCurrentLayer(LayerInfo layerInfo);

    IReadOnlyList<DifferenceTypeInfo> GetDifferenceTypes();

    IReadOnlyList<ChangeInfo> GetChanges();

    IPCBDifferenceMapPainter GetCCMPanelManagerPainter();

    void MergeChangeToBoard(ChangeInfo change);

    void CompareChangesWithCurrent(ChangesInfo changes);

    void NotifyVcsStatusChanged();

    void NotifyViewCameraChanged();

    void NotifyViewSingleLayerModeChanged();

    void NotifyShowDifferenceOverlayChanged();

    void NotifyViewCurrentLayerChanged();

    bool UnloadDocumentData(IServerDocument document);
    /// <summary>
    /// Unlike UnloadDocumentData, this accepts a null document, so callers can pass a possibly
    /// absent document straight through.
    /// </summary>
    bool IsInitializeDocumentData(IServerDocument? document);

    void UpdateDocumentSavedState(IServerDocument document);

    void UpdateDocumentModificationState(IServerDocument document);

    bool IsRegionExist();

    void ResetCurrentLayer();
    
    void ResetCompareState();

    void UpdateToHeadRevision();
    
    bool CanMergeRevision();

    bool GetCanUpdateToHeadRevision();

    bool CanMergeToHead();
    
    void MergeToHead();

    bool IsPanelVisible();

    void ActivateBoard();

    /// <summary>
    /// Accepts null, so implementers must handle a missing document.
    /// </summary>
    void StoreBoardInformation(IServerDocument? serverDocument);
}
