/*
 * Supplies the view-model creators that fill each layout group of a stackup document's UI,
 * choosing them by the parent view model's type and the layout group name. The constructor
 * subscribes seven handlers on the shared messenger. Each handler drops messages that belong to
 * another document or feature set manager, then raises ViewModelCollectionChanged with a null path
 * and group, which fires the event and also broadcasts a ViewModelCollectionChangedMessage.
 * GetViewModels reads the selection, single-layer mode, dialog mode and active feature set afresh
 * on every call, so its result can differ after such a notification. Dispose unregisters the same
 * seven handlers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.StandardStackup.Component.Configuration;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.LayerStackManager.UI.ViewModels;

namespace Melnotro.LayerStackManager.StandardStackup.UI.Services;

/// <summary>
/// Keeps no cached layout. Every decision in GetViewModels and the handlers is read live through
/// DocumentViewModel.
/// </summary>
public class StandardViewLayoutProvider : IViewLayoutService, IDisposable
{
    #region Services

    /// <summary>
    /// Used both to receive the selection and feature messages and to broadcast
    /// ViewModelCollectionChangedMessage.
    /// </summary>
    private IMessenger Messenger { get; }

    /// <summary>
    /// Source of the document used for filtering, and of the selection ids that key the property
    /// group nodes.
    /// </summary>
    private IDocumentViewModel DocumentViewModel { get; }

    #endregion

    #region Fields

    /// <summary>
    /// Evaluated on each access, so the handlers and GetViewModels use whatever document
    /// DocumentViewModel holds at that moment.
    /// </summary>
    private IStackupDocumentInternal Document => DocumentViewModel.Document;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="StandardViewLayoutProvider"/> class.
    /// </summary>
    /// <param name="messenger">The messenger.</param>
    /// <param name="documentViewModel">The document view model.</param>
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules",
        "SA1409:RemoveUnnecessaryCode",
        Justification = "Just here to be used dynamically as an MEF export implementation. The ctor ensures " +
                        "that the services exist.")]
    public StandardViewLayoutProvider(
        IMessenger messenger,
        IDocumentViewModel documentViewModel)
    {
        // Setup services
        Messenger = messenger;
        // Both services are assigned before any Register call, so a handler that runs right away
        // finds Messenger and DocumentViewModel already set.
        DocumentViewModel = documentViewModel;

        // Register to messages
        Messenger.Register<FeatureSetChangedMessage>(this, OnFeatureSetChangedMessage);
        // Each registration here has a matching Unregister in Dispose. A message added here
        // without the matching call there stays subscribed after disposal.
        Messenger.Register<SelectedStackChangedMessage>(this, OnSelectedStackChangedMessage);
        Messenger.Register<SelectedLayerChangedMessage>(this, OnSelectedLayerChangedMessage);
        Messenger.Register<SelectedImpedanceProfileChangedMessage>(this, OnSelectedImpedanceProfileChangedMessage);
        Messenger.Register<SelectedTransmissionLineChangedMessage>(this, OnSelectedTransmissionLineChangedMessage);
        Messenger.Register<SelectedViaSpanChangedMessage>(this, OnSelectedViaSpanChangedMessage);
        Messenger.Register<SelectedDrillSpanChangedMessage>(this, OnSelectedDrillSpanChangedMessage);
    }

    #endregion

    #region Implement IDisposable

    /// <inheritdoc />
    public void Dispose()
    {
        // Unregister from messages
        Messenger.Unregister<FeatureSetChangedMessage>(this, OnFeatureSetChangedMessage);
        // Mirrors the constructor's registrations one for one, with the same message types and
        // handlers.
        Messenger.Unregister<SelectedStackChangedMessage>(this, OnSelectedStackChangedMessage);
        Messenger.Unregister<SelectedLayerChangedMessage>(this, OnSelectedLayerChangedMessage);
        Messenger.Unregister<SelectedImpedanceProfileChangedMessage>(this, OnSelectedImpedanceProfileChangedMessage);
        Messenger.Unregister<SelectedTransmissionLineChangedMessage>(this, OnSelectedTransmissionLineChangedMessage);
        Messenger.Unregister<SelectedViaSpanChangedMessage>(this, OnSelectedViaSpanChangedMessage);
        Messenger.Unregister<SelectedDrillSpanChangedMessage>(this, OnSelectedDrillSpanChangedMessage);
    }

    #endregion

    #region Implement IViewLayoutService

    /// <inheritdoc />
    public IEnumerable<IViewModelCreator> GetViewModels(IViewModel parentViewModel, string layoutGroup)
    {
        // A new list is built on every call. It stays empty when the parent's type or the layout
        // group matches none of the branches below.
        var viewModelCreators = new List<IViewModelCreator>();

        // Main node
        if (parentViewModel is DocumentViewModelBase documentViewModel)
        {
        // A layout group not named in this switch adds nothing for a document parent.
        switch (layoutGroup)
        {
            // Each creator pairs a predicate with a factory. The predicate recognises an existing
            // view model by its FullViewPath, and the factory builds a new one. For a document
            // whose path is P, the stackup node matches ViewModelPath.Combine(P, "Stackup").
            case nameof(LayoutGroups.Main):

                // Document node
                viewModelCreators.Add(new ViewModelCreator<StackupMainViewModel>(
                    vm => vm.FullViewPath == ViewModelPath.Combine(documentViewModel.FullViewPath, "Stackup"),
                    () => new StackupMainViewModel(documentViewModel)));
                // The order of Add calls here is the order of the returned creators.
                viewModelCreators.Add(new ViewModelCreator<ImpedanceMainViewModel>(
                    vm => vm.FullViewPath == ViewModelPath.Combine(documentViewModel.FullViewPath, "Impedance"),
                    () => new ImpedanceMainViewModel(documentViewModel)));

                // In single-layer mode the via spans node is left out of the main group.
                if (!Document.IsSingleLayerMode)
                {
                    viewModelCreators.Add(new ViewModelCreator<ViaSpansMainViewModel>(
                        vm => vm.FullViewPath == ViewModelPath.Combine(documentViewModel.FullViewPath, "ViaSpans"),
                        () => new ViaSpansMainViewModel(documentViewModel)));
                }

                // The board node is added whether or not single-layer mode is on.
                viewModelCreators.Add(new ViewModelCreator<BoardMainViewModel>(
                    vm => vm.FullViewPath == ViewModelPath.Combine(documentViewModel.FullViewPath, "Board"),
                    () => new BoardMainViewModel(documentViewModel)));

                // ReSharper disable once InvertIf
                if (Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.BackDrillsFeature.Id) &&
                    !Document.IsSingleLayerMode)
                {
                    // Needs both conditions: the back-drills feature is in the active feature set
                    // and single-layer mode is off. A FeatureSetChangedMessage from this
                    // document's manager triggers a fresh notification, so the node can appear or
                    // vanish after the set changes.
                    viewModelCreators.Add(new ViewModelCreator<DrillSpansMainViewModel>(
                        vm => vm.FullViewPath == ViewModelPath.Combine(documentViewModel.FullViewPath, "DrillSpans"),
                        () => new DrillSpansMainViewModel(documentViewModel)));
                }

                break;

            // The library layout gets only the stackup node, with no impedance, via span, board or
            // drill span nodes.
            case nameof(LayoutGroups.LibraryMain):

                // Document node
                viewModelCreators.Add(new ViewModelCreator<StackupMainViewModel>(
                    vm => vm.FullViewPath == ViewModelPath.Combine(documentViewModel.FullViewPath, "Stackup"),
                    () => new StackupMainViewModel(documentViewModel)));

                break;

            // Settings nodes are keyed by their own path segments, so they never match the main
            // nodes' paths.
            case nameof(LayoutGroups.MainSettings):

                // Settings nodes
                viewModelCreators.Add(new ViewModelCreator<StackupSettingsViewModel>(
                    vm => vm.FullViewPath == ViewModelPath.Combine(documentViewModel.FullViewPath, "StackupSettings"),
                    () => new StackupSettingsViewModel(documentViewModel)));
                viewModelCreators.Add(new ViewModelCreator<ImpedanceSettingsViewModel>(
                    vm => vm.FullViewPath == ViewModelPath.Combine(documentViewModel.FullViewPath, "ImpedanceSettings"),
                    () => new ImpedanceSettingsViewModel(documentViewModel)));
                // Unlike in the main group, the via spans settings node is added without checking
                // single-layer mode.
                viewModelCreators.Add(new ViewModelCreator<ViaSpansSettingsViewModel>(
                    vm => vm.FullViewPath == ViewModelPath.Combine(documentViewModel.FullViewPath, "ViaSpansSettings"),
                    () => new ViaSpansSettingsViewModel(documentViewModel)));

                // ReSharper disable once InvertIf
                if (Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.BackDrillsFeature.Id))
                {
                    // This settings node depends only on the back-drills feature, not on
                    // single-layer mode.
                    viewModelCreators.Add(new ViewModelCreator<DrillSpansSettingsViewModel>(
                        vm => vm.FullViewPath == ViewModelPath.Combine(documentViewModel.FullViewPath, "DrillSpansSettings"),
                        () => new DrillSpansSettingsViewModel(documentViewModel)));
                }

                break;

            case nameof(LayoutGroups.LayerGridFooter):

                // Both a selected stack and dialog mode are required. The predicate and factory
                // below read SelectedStack when they run, not when the list is built.
                if (documentViewModel.SelectedStack != null && documentViewModel.IsDialogMode)
                {
                    // Document node
                    viewModelCreators.Add(new ViewModelCreator<LayerStackSummaryViewModel>(
                        vm => vm.FullViewPath == ViewModelPath.Combine(
                            documentViewModel.FullViewPath,
                            LayerStackViewModel.GetViewId(documentViewModel.SelectedStack.Id)),
                        () => new LayerStackSummaryViewModel(documentViewModel, documentViewModel.SelectedStack, false)));
                }

                break;

            // A single node whose path ends in "LayerStacks".
            case nameof(LayoutGroups.LayerStacks):

                // Document node
                viewModelCreators.Add(new ViewModelCreator<LayerStacksViewModel>(
                    vm => vm.FullViewPath == ViewModelPath.Combine(documentViewModel.FullViewPath, "LayerStacks"),
                    () => new LayerStacksViewModel(documentViewModel)));

                break;
        }
        }

        // Properties / group node
        else if (parentViewModel is StackupMainViewModel stackupMainViewModel)
        {
            // For a stackup parent, only the properties panel in dialog mode yields creators. Any
            // other group, or non-dialog mode, returns an empty list.
            if (layoutGroup == nameof(LayoutGroups.PropertiesPanel) &&
                stackupMainViewModel.DocumentViewModel.IsDialogMode)
            {
                // The path is keyed by the selected layer id. Once the selection changes, an
                // existing group view model no longer matches and the factory makes a new one. The
                // selected-layer message handler reports the change.
                viewModelCreators.Add(new ViewModelCreator<LayerPropertiesGroupViewModel>(
                    vm => vm.FullViewPath == LayerPropertiesGroupViewModel.GetFullViewPath(
                        stackupMainViewModel,
                        stackupMainViewModel.DocumentViewModel.SelectedLayerId),
                    () => new LayerPropertiesGroupViewModel(
                        stackupMainViewModel,
                        stackupMainViewModel.DocumentViewModel.SelectedLayerId)));

                // Same pattern as the layer group, keyed by the selected stack id.
                viewModelCreators.Add(new ViewModelCreator<LayerStackPropertiesGroupViewModel>(
                    vm => vm.FullViewPath == LayerStackPropertiesGroupViewModel.GetFullViewPath(
                        stackupMainViewModel,
                        stackupMainViewModel.DocumentViewModel.SelectedStackId),
                    () => new LayerStackPropertiesGroupViewModel(
                        stackupMainViewModel,
                        stackupMainViewModel.DocumentViewModel.SelectedStackId)));
            }
        }
        else if (parentViewModel is ImpedanceMainViewModel impedanceMainViewModel)
        {
            if (layoutGroup == nameof(LayoutGroups.PropertiesPanel) &&
                impedanceMainViewModel.DocumentViewModel.IsDialogMode)
            {
                // With no transmission line selected, the ?. operator yields a null id, and that
                // null is passed to both GetFullViewPath and the constructor.
                viewModelCreators.Add(new ViewModelCreator<TransmissionLinePropertiesGroupViewModel>(
                    vm => vm.FullViewPath == TransmissionLinePropertiesGroupViewModel.GetFullViewPath(
                        impedanceMainViewModel,
                        impedanceMainViewModel.DocumentViewModel.SelectedActualTransmissionLine?.Id),
                    () => new TransmissionLinePropertiesGroupViewModel(
                        impedanceMainViewModel,
                        impedanceMainViewModel.DocumentViewModel.SelectedActualTransmissionLine?.Id)));

                // Keyed by the selected impedance profile id, so its path changes with that
                // selection.
                viewModelCreators.Add(new ViewModelCreator<ImpedanceProfilePropertiesGroupViewModel>(
                    vm => vm.FullViewPath == ImpedanceProfilePropertiesGroupViewModel.GetFullViewPath(
                        impedanceMainViewModel,
                        impedanceMainViewModel.DocumentViewModel.SelectedImpedanceProfileId),
                    () => new ImpedanceProfilePropertiesGroupViewModel(
                        impedanceMainViewModel,
                        impedanceMainViewModel.DocumentViewModel.SelectedImpedanceProfileId)));
            }
        }
        else if (parentViewModel is ViaSpansMainViewModel viaSpansMainViewModel)
        {
            if (layoutGroup == nameof(LayoutGroups.PropertiesPanel) &&
                viaSpansMainViewModel.DocumentViewModel.IsDialogMode)
            {
                // The via span properties group is keyed by SelectedViaSpanId and refreshed by the
                // via span selection handler.
                viewModelCreators.Add(new ViewModelCreator<ViaSpanPropertiesGroupViewModel>(
                    vm => vm.FullViewPath == ViaSpanPropertiesGroupViewModel.GetFullViewPath(
                        viaSpansMainViewModel,
                        viaSpansMainViewModel.DocumentViewModel.SelectedViaSpanId),
                    () => new ViaSpanPropertiesGroupViewModel(
                        viaSpansMainViewModel,
                        viaSpansMainViewModel.DocumentViewModel.SelectedViaSpanId)));
            }
        }
        else if (parentViewModel is DrillSpansMainViewModel drillSpansMainViewModel)
        {
            if (layoutGroup == nameof(LayoutGroups.PropertiesPanel) &&
                drillSpansMainViewModel.DocumentViewModel.IsDialogMode)
            {
                // The drill span properties group is keyed by SelectedDrillSpanId. It is offered
                // only when the parent is a DrillSpansMainViewModel, which the main group creates
                // only under the back-drills and single-layer conditions.
                viewModelCreators.Add(new ViewModelCreator<DrillSpanPropertiesGroupViewModel>(
                    vm => vm.FullViewPath == DrillSpanPropertiesGroupViewModel.GetFullViewPath(
                        drillSpansMainViewModel,
                        drillSpansMainViewModel.DocumentViewModel.SelectedDrillSpanId),
                    () => new DrillSpanPropertiesGroupViewModel(
                        drillSpansMainViewModel,
                        drillSpansMainViewModel.DocumentViewModel.SelectedDrillSpanId)));
            }
        }

        // Returned as the concrete list. Callers see it through IEnumerable.
        return viewModelCreators;
    }

    private void OnFeatureSetChangedMessage(FeatureSetChangedMessage message)
    {
        // Feature set messages carry no document id, so they are matched by the sender's identity.
        // A change from another document's feature set manager is ignored.
        if (!ReferenceEquals(message.Sender, Document.FeatureSetManager))
        {
            return;
        }

        // Null path and null group name no single parent or group, so the notification covers the
        // whole layout.
        OnViewModelCollectionChanged(null, null);
    }

    private void OnSelectedStackChangedMessage(SelectedStackChangedMessage message)
    {
        // Selection messages from other open documents share the same messenger, and comparing
        // DocumentId keeps them from triggering a notification here.
        if (message.DocumentId != Document.DocumentId)
        {
            return;
        }

        // Any change of selected stack alters the key of the stack properties group and the
        // condition on the layer grid footer.
        OnViewModelCollectionChanged(null, null);
    }

    private void OnSelectedLayerChangedMessage(SelectedLayerChangedMessage message)
    {
        if (message.DocumentId != Document.DocumentId)
        {
            return;
        }

        // The selected layer id keys the layer properties group, so a change makes the old group's
        // path stale.
        OnViewModelCollectionChanged(null, null);
    }

    private void OnSelectedImpedanceProfileChangedMessage(SelectedImpedanceProfileChangedMessage message)
    {
        if (message.DocumentId != Document.DocumentId)
        {
            return;
        }

        // Refreshes the impedance profile properties group, whose path is built from the selected
        // profile id.
        OnViewModelCollectionChanged(null, null);
    }

    private void OnSelectedTransmissionLineChangedMessage(SelectedTransmissionLineChangedMessage message)
    {
        if (message.DocumentId != Document.DocumentId)
        {
            return;
        }

        // Refreshes the transmission line group, whose id may now be null if the selection was
        // cleared.
        OnViewModelCollectionChanged(null, null);
    }

    private void OnSelectedViaSpanChangedMessage(SelectedViaSpanChangedMessage message)
    {
        if (message.DocumentId != Document.DocumentId)
        {
            return;
        }

        // Same document filter and broad notification as the other selection handlers, here for
        // via spans.
        OnViewModelCollectionChanged(null, null);
    }

    private void OnSelectedDrillSpanChangedMessage(SelectedDrillSpanChangedMessage message)
    {
        if (message.DocumentId != Document.DocumentId)
        {
            return;
        }

        // Same as above for drill spans.
        OnViewModelCollectionChanged(null, null);
    }

    #region Implement IViewLayoutService (events)

    /// <inheritdoc />
    public event EventHandler<ViewModelCollectionChangedEventArgs> ViewModelCollectionChanged;

    /// <summary>
    /// Raises the <see cref="ViewModelCollectionChanged"/> event.
    /// </summary>
    /// <param name="parentViewFullPath">The full view path of the parent view model.</param>
    /// <param name="layoutGroup">The layout group.</param>
    protected virtual void OnViewModelCollectionChanged(string parentViewFullPath, string layoutGroup)
    {
        // ReSharper disable once HeapView.DelegateAllocation
        ViewModelCollectionChanged?.Invoke(
            this,
            new ViewModelCollectionChangedEventArgs(parentViewFullPath, layoutGroup));

        // Sent after the event has been raised. Event subscribers run first, then messenger
        // receivers get the same path and group, with this provider as sender.
        Messenger.Send(new ViewModelCollectionChangedMessage(
            this,
            parentViewFullPath,
            layoutGroup));
    }

    #endregion

    #endregion
}
