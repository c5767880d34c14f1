/*
 * Drives the merge panel. When it is opened with a revision, it either merges to head or compares
 * that revision with the current board. It then fills three observable lists: difference types,
 * layers with differences, and the changes of the selected layer. Selecting a layer passes it to
 * the repository and rebuilds the change list, which keeps the two lists in step. A merge or a
 * LayerInfoChangedMessage rebuilds the layers and reselects the first one. Leaving the panel
 * resets the repository's layer and compare state before the main view is requested.
 */
using Melnotro.Controls.Wpf;
using Melnotro.PCB.CollaborateMerge.Module.Messages;
using Melnotro.PCB.CollaborateMerge.Module.Models;
using Melnotro.PCB.CollaborateMerge.Module.Repository;
using Infrastructure.Messaging.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using PCBInterfaces;
using System.Windows.Input;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

public sealed class MergeViewModel : RegionsViewModel, IViewNotificationHandler
{
    /// <summary>
    /// Revision passed in through SetData; it is kept across calls, so a later SetData without one
    /// still compares against it.
    /// </summary>
    private ChangesInfoViewModel? currentChanges;
    private ICommand? navigateToMainCommand;
    private ICommand? automaticallyMergeAllNonConflictedCommand;
    private IPCBDifferenceMapPainter? painter;
    private string? currentChangesRegion;
    private LayerInfoViewModel? selectedLayer;
    private ChangeInfoViewModel? selectedChange;
    private ICommand? mergeChangeToBoardCommand;

    /// <summary>
    /// Rebuilt wholesale by the Update*Info methods with new view models each time, so earlier
    /// selections do not carry over.
    /// </summary>
    public ObservableCollection<LayerInfoViewModel> LayersWithDifferences { get; } = new();

    public ObservableCollection<DifferenceTypeViewModel> DifferenceTypes { get; } = new();

    public ObservableCollection<ChangeInfoViewModel> Changes { get; } = new();

    public event EventHandler? ViewStateChanged;

    public MergeViewModel(
        ICollaborateMergeRepository repository,
        IMessenger messenger) : base(repository, messenger)
    {
        Messenger.Register<CollaborationInfoChangedMessage>(this, OnCollaborationInfoChanged);
        Messenger.Register<SelectedDifferenceChangedMessage>(this, OnSelectedDifferenceChanged);
        Messenger.Register<SelectedChangesAppliedMessage>(this, OnSelectedChangesApplied);
        Messenger.Register<LayerInfoChangedMessage>(this, OnLayerInfoChanged);
        UpdateRegionInfo();
    }

    public override ViewModelKind Kind => ViewModelKind.Merge;

    public ICommand NavigateToMainCommand => navigateToMainCommand ??= new SimpleCommand(NavigateToMain);
    public ICommand AutomaticallyMergeAllNonConflictedCommand => automaticallyMergeAllNonConflictedCommand ??= new SimpleCommand(AutomaticallyMergeAllNonConflicted);

    /// <summary>
    /// Makes only the repository call; this method rebuilds none of the lists.
    /// </summary>
    private void AutomaticallyMergeAllNonConflicted() 
    {
        Repository.AutomaticallyMergeAllNonConflicted();
    }

    public IPCBDifferenceMapPainter? Painter
    {
        get => painter;
        set => Set(ref painter, value);
    }

    public string? CurrentChangesRegion
    {
        get => currentChangesRegion;
        set => Set(ref currentChangesRegion, value);
    }

    public LayerInfoViewModel? SelectedLayer
    {
        get => selectedLayer;
        set
        {
            // Order matters here. The repository's current layer is set before UpdateChangesInfo,
            // which reads the changes from the repository. A null layer sets both the repository
            // layer and CurrentChangesRegion to null.
            Set(ref selectedLayer, value);
            Repository.SetCurrentLayer(selectedLayer?.GetSourceObject());
            UpdateChangesInfo();
            CurrentChangesRegion = selectedLayer?.Name;
        }
    }

    public ChangeInfoViewModel? SelectedChange
    {
        get => selectedChange;
        set => Set(ref selectedChange, value);
    }

    public ICommand MergeChangeToBoardCommand => mergeChangeToBoardCommand ??= new SimpleCommand(MergeChangeToBoard, CanMergeChangeToBoard);

    private void OnSelectedChangesApplied(SelectedChangesAppliedMessage message)
    {
        UpdateChangesInfo();
    }

    private void OnLayerInfoChanged(LayerInfoChangedMessage message)
    {
        UpdateLayerAndChangesInfo();
    }

    /// <summary>
    /// Builds the header text. With no cell it is just the layer name. Cell "A1" on layer "Top"
    /// gives "A1 &lt;differences text&gt; Top", and a cell with no layer gives "A1". The change
    /// list is then rebuilt.
    /// </summary>
    private void OnSelectedDifferenceChanged(SelectedDifferenceChangedMessage message)
    {
        if (string.IsNullOrEmpty(message.CellName))
        {
            CurrentChangesRegion = SelectedLayer?.Name;
        }
        else
        {
            CurrentChangesRegion = SelectedLayer is not null
                ? $"{message.CellName} {Properties.Resources.PcbCollaborateMerge_Differences} {SelectedLayer.Name}"
                : message.CellName;
        }

        UpdateChangesInfo();
    }

    private bool CanMergeChangeToBoard()
    {
        return SelectedChange is not null;
    }

    /// <summary>
    /// After the merge, layers are rebuilt and the first one reselected, which in turn rebuilds
    /// Changes.
    /// </summary>
    private void MergeChangeToBoard()
    {
        Debug.Assert(SelectedChange is not null);
        Repository.MergeChangeToBoard(selectedChange!.GetSourceObject());
        UpdateLayerAndChangesInfo();
    }

    /// <summary>
    /// Precondition: when the repository cannot merge to head, a ChangesInfoViewModel must have
    /// been passed in this call or an earlier one, otherwise currentChanges! is null.
    /// </summary>
    public override void SetData(object? data)
    {
        if (data is ChangesInfoViewModel changes)
        {
            currentChanges = changes;
        }

        base.SetData(data);

        if (Repository.CanMergeToHead())
        {
            Repository.MergeToHead();
        }
        else
        {
            Repository.CompareChangesWithCurrent(currentChanges!.GetSourceObject());
        }

        // Refresh order: redraw the view, then regions, difference types, and last the layers with
        // their first selection, which also fills Changes.
        UpdateViewState();
        UpdateRegionInfo();
        UpdateDifferenceTypeInfo();
        UpdateLayerAndChangesInfo();
    }

    private void UpdateChangesInfo()
    {
        Changes.Clear();
        var changesInfos = Repository.GetChanges();
        foreach (var change in changesInfos)
        {
            Changes.Add(new ChangeInfoViewModel(change));
        }
    }

    private void UpdateDifferenceTypeInfo()
    {
        DifferenceTypes.Clear();
        var differenceTypeInfos = Repository.GetDifferenceTypes();
        foreach (var differenceTypeInfo in differenceTypeInfos)
        {
            DifferenceTypes.Add(new DifferenceTypeViewModel(differenceTypeInfo));
        }
    }

    private void UpdateLayerInfo()
    {
        LayersWithDifferences.Clear();
        var layerInfos = Repository.GetLayerWithDifferences();
        foreach (var layerInfo in layerInfos)
        {
            LayersWithDifferences.Add(new LayerInfoViewModel(layerInfo));
        }
    }

    private void UpdateLayerAndChangesInfo()
    {
        UpdateLayerInfo();
        // FirstOrDefault gives null when no layer has differences; the setter then passes null to
        // the repository and clears CurrentChangesRegion.
        SelectedLayer = LayersWithDifferences.FirstOrDefault();
    }

    private void NavigateToMain()
    {
        // The repository's layer and compare state are reset before the main view is requested,
        // and a redraw follows.
        Repository.ResetCurrentLayer();
        Repository.ResetCompareState();
        Messenger.Send(new ChangeViewMessage(this, ViewModelKind.Main, null));
        UpdateViewState();
    }

    private void OnCollaborationInfoChanged(CollaborationInfoChangedMessage obj)
    {
        UpdateRegionInfo();
    }

    public void UpdateViewState()
    {
        ViewStateChanged?.Invoke(this, EventArgs.Empty);
    }

    public override void OnViewCameraChanged()
    {
        // Unlike MainViewModel, the view notifications here only raise ViewStateChanged and then
        // call the base; the repository is not notified.
        UpdateViewState();
        base.OnViewCameraChanged();
    }

    public override void OnViewSingleLayerModeChanged()
    {
        UpdateViewState();
        base.OnViewSingleLayerModeChanged();
    }

    public override void OnShowDifferenceOverlayChanged()
    {
        UpdateViewState();
        base.OnShowDifferenceOverlayChanged();
    }

    public override void OnViewCurrentLayerChanged()
    {
        UpdateViewState();
        base.OnViewCurrentLayerChanged();
    }

    public override void ResetViewState()
    {
        // Rebuilds regions and redraws; the lists filled by SetData are left unchanged.
        UpdateRegionInfo();
        UpdateViewState();
        base.ResetViewState();
    }

    public override void InitializePainter()
    {
        // Same painter order as the main panel: the base runs first on init, and the painter is
        // cleared before the base on reset.
        base.InitializePainter();
        Painter = Repository.GetCCMPanelManagerPainter();
    }

    public override void ResetPainter()
    {
        Painter = null;
        base.ResetPainter();
    }

    /// <summary>
    /// All four registrations are removed here, and base.Dispose is not called.
    /// </summary>
    public override void Dispose()
    {
        Messenger.Unregister<CollaborationInfoChangedMessage>(this);
        Messenger.Unregister<SelectedDifferenceChangedMessage>(this);
        Messenger.Unregister<SelectedChangesAppliedMessage>(this);
        Messenger.Unregister<LayerInfoChangedMessage>(this);
    }
}
