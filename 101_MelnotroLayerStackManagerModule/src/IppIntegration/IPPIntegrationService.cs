using System;
using System.Collections.Generic;
using Melnotro.LayerStackManager.Integrations;
using Melnotro.LayerStackManager.Module.IppIntegration.Adapters;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.ViewModels;

namespace Melnotro.LayerStackManager.Module.IppIntegration;

/// <summary>
/// The properties panel's side of a layer stack document: the view models notify it of the shown
/// view and of the entity they hand the panel; the document reads the panel's selection back
/// (GetSelectedEntities). Board view models get a board adapter whose edits go through the
/// document's undo recorder.
/// </summary>
public class IPPIntegrationService : IIntegrationService
{
    private readonly Dictionary<Guid, ILayerStackManagerEntity[]> selectedEntities = new();
    private readonly Dictionary<Guid, string> shownViews = new();
    private readonly Dictionary<Guid, BoardMainViewModel> boardSources = new();

    public void InitializeAdapter(Guid documentId, ILayerStackManagerEntity adapter)
    {
        if (adapter is BoardEntityAdapter boardAdapter && boardSources.TryGetValue(documentId, out var source))
            boardAdapter.Initialize(source.UndoRecorder, source.UIService, source.Messenger);
    }

    public void Notify(object sender, Guid documentId, string viewId) => shownViews[documentId] = viewId;

    public void Notify(object sender, Guid documentId, NotificationType notificationType, ILayerStackManagerEntity adapter)
    {
        // Validation notices describe the document, not what the panel shows.
        if (notificationType == NotificationType.ValidationChanged)
            return;

        selectedEntities[documentId] = adapter != null ? new[] { adapter } : Array.Empty<ILayerStackManagerEntity>();
    }

    public ILayerStackManagerEntity[] GetSelectedEntities(Guid documentId) =>
        selectedEntities.TryGetValue(documentId, out var entities) ? entities : Array.Empty<ILayerStackManagerEntity>();

    public ILayerStackManagerEntity ConstructBoardEntityAdapter(IStackupDocument document, object source)
    {
        var boardSource = source as BoardMainViewModel;
        if (boardSource == null)
            return null;

        boardSources[document.DocumentId] = boardSource;
        var adapter = new BoardEntityAdapter(boardSource);
        InitializeAdapter(document.DocumentId, adapter);
        return adapter;
    }

    public ILayerStackManagerEntity ConstructEntityAdapter(ObjectType objectType, IStackupDocument document, ILayerStack currentStack, object source) =>
        objectType == ObjectType.Board ? ConstructBoardEntityAdapter(document, source) : null;

    public void ClearAdapters(Guid documentId)
    {
        selectedEntities.Remove(documentId);
        shownViews.Remove(documentId);
        boardSources.Remove(documentId);
    }
}
