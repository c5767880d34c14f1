/*
 * A WPF grid control derived from EntityGrid that shows the layers of one stack in a stackup
 * document as rows. It also exposes routed commands that insert, move and delete layers through
 * the document's layer editor. Property changes and messenger messages, filtered by document id,
 * trigger full or partial rebuilds of rows, columns and the insert-layer menu items. Row and stack
 * rebuilds are bracketed by PreviewLayerStackChange and LayerStackChanged, and the second event is
 * raised from a finally block. Insert and move requests are coerced before they reach the editor,
 * because the displayed order can differ from the model order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.ExtensibleLibraries.Wpf.Implementation;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.UI.Controls.Implementation;
using Melnotro.LayerStackManager.Abstractions;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.UI.Services;
using Melnotro.LayerStackManager.UI.ViewModels;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Melnotro.Infrastructure.Wpf.Controls;
using Melnotro.Infrastructure.Features;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.UI.Controls;

public class LayerGrid : EntityGrid
{
    /// <summary>
    /// A change to Document, LayerStateSource, ReverseMainLayers or ShowMasterStack is forwarded to
    /// the instance's OnEnvironmentChanged.
    /// </summary>
    public static readonly DependencyProperty DocumentProperty =
        DependencyProperty.Register("Document", typeof(IStackupDocument), typeof(LayerGrid), new PropertyMetadata(null, OnEnvironmentChanged));

    public static readonly DependencyProperty LayerStateSourceProperty =
        DependencyProperty.Register("LayerStateSource", typeof(IReadOnlyDictionary<LayerId, LayerState>), typeof(LayerGrid), new PropertyMetadata(null, OnEnvironmentChanged));

    public static readonly DependencyProperty ReverseMainLayersProperty =
        DependencyProperty.Register("ReverseMainLayers", typeof(bool), typeof(LayerGrid), new PropertyMetadata(false, OnEnvironmentChanged));

    public static readonly DependencyProperty ShowMasterStackProperty =
        DependencyProperty.Register("ShowMasterStack", typeof(bool), typeof(LayerGrid), new PropertyMetadata(false, OnEnvironmentChanged));

    /// <summary>
    /// StackId uses its own callback instead of OnEnvironmentChanged, so a stack switch rebuilds
    /// the insert items and rows between the two layer-stack routed events.
    /// </summary>
    public static readonly DependencyProperty StackIdProperty =
        DependencyProperty.Register("StackId", typeof(Guid?), typeof(LayerGrid), new PropertyMetadata(null, OnStackIdChanged));

    /// <summary>
    /// Kept in step with the base SelectedEntityId in both directions; see OnSelectedLayerIdChanged
    /// and OnSelectedEntityIdChanged.
    /// </summary>
    public static readonly DependencyProperty SelectedLayerIdProperty = DependencyProperty.Register("SelectedLayerId", typeof(LayerId?), typeof(LayerGrid), 
        new PropertyMetadata(default(LayerId?), OnSelectedLayerIdChanged));

    /// <summary>
    /// Only the private setter can write this key, and UpdateIsEnabledColumnVisibility is the only
    /// caller of that setter.
    /// </summary>
    private static readonly DependencyPropertyKey isEnabledColumnVisiblePropertyKey =
        DependencyProperty.RegisterReadOnly("IsEnabledColumnVisible", typeof(bool), typeof(LayerGrid), new FrameworkPropertyMetadata(false));
    
    public static readonly DependencyProperty IsEnabledColumnVisibleProperty = isEnabledColumnVisiblePropertyKey.DependencyProperty;

    public static readonly DependencyProperty LayerBrushResourceKeyProviderProperty =
        DependencyProperty.Register("LayerBrushResourceKeyProvider", typeof(ILayerBrushResourceKeyProvider), typeof(LayerGrid));

    /// <summary>
    /// Has no change callback, so toggling it does not trigger a rebuild in this class.
    /// </summary>
    public static readonly DependencyProperty IsReadOnlyProperty =
        DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(LayerGrid), new PropertyMetadata(false));

    /// <summary>
    /// Both events bubble. The preview event is raised before a rebuild and the changed event after
    /// it, even when the rebuild throws.
    /// </summary>
    public static readonly RoutedEvent PreviewLayerStackChangeEvent = EventManager.RegisterRoutedEvent("PreviewLayerStackChange", RoutingStrategy.Bubble,
        typeof(RoutedEventHandler), typeof(LayerGrid));

    public static readonly RoutedEvent LayerStackChangedEvent = EventManager.RegisterRoutedEvent("LayerStackChanged", RoutingStrategy.Bubble,
        typeof(RoutedEventHandler), typeof(LayerGrid));

    public event RoutedEventHandler PreviewLayerStackChange
    {
        add { AddHandler(PreviewLayerStackChangeEvent, value); }
        remove { RemoveHandler(PreviewLayerStackChangeEvent, value); }
    }

    public event RoutedEventHandler LayerStackChanged
    {
        add { AddHandler(LayerStackChangedEvent, value); }
        remove { RemoveHandler(LayerStackChangedEvent, value); }
    }

    /// <summary>
    /// All five commands are bound in the instance constructor to their Executed and CanExecute
    /// handlers.
    /// </summary>
    public static readonly RoutedCommand InsertLayerAboveCommand = new("InsertLayerAbove", typeof(LayerGrid));

    public static readonly RoutedCommand InsertLayerBelowCommand = new("InsertLayerBelow", typeof(LayerGrid));

    public static readonly RoutedCommand MoveLayerUpCommand = new("MoveLayerUp", typeof(LayerGrid));

    public static readonly RoutedCommand MoveLayerDownCommand = new("MoveLayerDown", typeof(LayerGrid));

    public static readonly RoutedCommand DeleteLayerCommand = new("DeleteLayer", typeof(LayerGrid));

    /// <summary>
    /// Holds the exact instance that was subscribed in OnAttachExternals, so OnDetachExternals
    /// unsubscribes from that same object even if LayerStateSource has changed since then.
    /// </summary>
    private INotifyDictionaryChanged? layerStateSourceNdc;

    /// <summary>
    /// Null entries act as separators between layer-type groups; see
    /// UpdateInsertLayerItemsFromSource.
    /// </summary>
    public ObservableList<InsertLayerItem> InsertLayerItems { get; } = new ObservableList<InsertLayerItem>();

    static LayerGrid()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(LayerGrid), new FrameworkPropertyMetadata(typeof(LayerGrid)));
    }

    public LayerGrid()
    {
        CommandBindings.Add(new CommandBinding(InsertLayerAboveCommand, InsertLayerAboveExecuted, InsertLayerAboveCanExecute));
        CommandBindings.Add(new CommandBinding(InsertLayerBelowCommand, InsertLayerBelowExecuted, InsertLayerBelowCanExecute));
        CommandBindings.Add(new CommandBinding(MoveLayerUpCommand, MoveLayerUpExecuted, MoveLayerUpCanExecute));
        CommandBindings.Add(new CommandBinding(MoveLayerDownCommand, MoveLayerDownExecuted, MoveLayerDownCanExecute));
        CommandBindings.Add(new CommandBinding(DeleteLayerCommand, DeleteLayerExecuted, DeleteLayerCanExecute));
    }

    [DependencyInjection(true)]
    public IStackupDocument? Document
    {
        get => (IStackupDocument?)GetValue(DocumentProperty);
        set => SetValue(DocumentProperty, value);
    }

    public IReadOnlyDictionary<LayerId, LayerState>? LayerStateSource
    {
        get => (IReadOnlyDictionary<LayerId, LayerState>?)GetValue(LayerStateSourceProperty);
        set => SetValue(LayerStateSourceProperty, value);
    }

    public bool ReverseMainLayers
    {
        get => (bool)GetValue(ReverseMainLayersProperty);
        set => SetValue(ReverseMainLayersProperty, value);
    }

    public bool ShowMasterStack
    {
        get => (bool)GetValue(ShowMasterStackProperty);
        set => SetValue(ShowMasterStackProperty, value);
    }

    public bool IsEnabledColumnVisible
    {
        get => (bool)GetValue(IsEnabledColumnVisibleProperty);
        private set => SetValue(isEnabledColumnVisiblePropertyKey, value);
    }

    public bool IsReadOnly
    {
        get => (bool)GetValue(IsReadOnlyProperty);
        set => SetValue(IsReadOnlyProperty, value);
    }
    
    public Guid? StackId
    {
        get => (Guid?)GetValue(StackIdProperty);
        set => SetValue(StackIdProperty, value);
    }

    public LayerId? SelectedLayerId
    {
        get => (LayerId?)GetValue(SelectedLayerIdProperty);
        set => SetValue(SelectedLayerIdProperty, value);
    }

    public ILayerBrushResourceKeyProvider LayerBrushResourceKeyProvider
    {
        get => (ILayerBrushResourceKeyProvider)GetValue(LayerBrushResourceKeyProviderProperty);
        set => SetValue(LayerBrushResourceKeyProviderProperty, value);
    }

    /// <summary>
    /// Document must be set before dependencies count as satisfied, and many members later
    /// dereference it with the null-forgiving operator on that basis.
    /// </summary>
    protected override bool CheckDependenciesSatisfiedCore()
        => base.CheckDependenciesSatisfiedCore() &&//
           Document != null;

    private static void OnEnvironmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        => ((LayerGrid)d).OnEnvironmentChanged();

    private static void OnStackIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        => ((LayerGrid)d).OnStackIdChanged();

    /// <summary>
    /// Insert items are rebuilt before rows, and both run inside the preview/changed event pair.
    /// The finally block makes sure listeners always receive LayerStackChanged after a preview.
    /// </summary>
    private void OnStackIdChanged()
    {
        RoutedEventArgs args = new RoutedEventArgs(PreviewLayerStackChangeEvent, this);
        RaiseEvent(args);
        try
        {
            UpdateInsertLayerItemsFromSource();
            UpdateRowsFromSource();
        }
        finally
        {
            args = new RoutedEventArgs(LayerStackChangedEvent, this);
            RaiseEvent(args);
        }
    }

    private static void OnSelectedLayerIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        => ((LayerGrid)d).OnSelectedLayerIdChanged();

    private void OnSelectedLayerIdChanged()
    {
        // Only the Guid part is passed to the base selection, and the stack part of the LayerId is
        // dropped.
        var value = SelectedLayerId;
        SelectedEntityId = value?.Id;
    }

    protected override void OnSelectedEntityIdChanged(Guid? oldValue, Guid? newValue)
    {
        base.OnSelectedEntityIdChanged(oldValue, newValue);
        // Rebuilds a LayerId from the selected entity Guid and the current StackId. If either one
        // is null, the selection becomes null. For example, entity G in stack S gives LayerId(G,
        // S).
        var layerId = SelectedEntityId == null || StackId == null ? (LayerId?)null : new LayerId(SelectedEntityId.Value, StackId.Value);
        // This assignment re-enters OnSelectedLayerIdChanged, which writes the same Guid back to
        // SelectedEntityId.
        SelectedLayerId = layerId;
    }

    protected override void OnAttachExternals()
    {
        base.OnAttachExternals();
        // Only sources that implement INotifyDictionaryChanged are watched. For a plain
        // dictionary, row states refresh only when the rows themselves are rebuilt.
        layerStateSourceNdc = LayerStateSource as INotifyDictionaryChanged;
        if (layerStateSourceNdc != null)
        {
            layerStateSourceNdc.DictionaryChanged += OnLayerStateSourceChanged;
        }
    }

    protected override void OnDetachExternals()
    {
        base.OnDetachExternals();
        if (layerStateSourceNdc != null)
        {
            layerStateSourceNdc.DictionaryChanged -= OnLayerStateSourceChanged;
        }
        layerStateSourceNdc = null;
    }

    private void OnLayerStateSourceChanged(object sender, DictionaryChangedEventArgs e)
        => UpdateLayerStatesFromSource();

    protected override void UpdateFromSourceCore()
    {
        var args = new RoutedEventArgs(PreviewLayerStackChangeEvent, this);
        RaiseEvent(args);
        try
        {
            // The base rebuild runs first, then the insert menu, and both run between the two
            // layer-stack routed events.
            base.UpdateFromSourceCore();
            UpdateInsertLayerItemsFromSource();
        }
        finally
        {
            args = new RoutedEventArgs(LayerStackChangedEvent, this);
            RaiseEvent(args);
        }
    }

    protected override void UpdateColumnsFromSource()
    {
        // Column visibility is computed before the base builds columns, so the base sees the
        // current IsEnabledColumnVisible value.
        UpdateIsEnabledColumnVisibility();
        base.UpdateColumnsFromSource();
    }

    private void UpdateInsertLayerItemsFromSource()
    {
        using (NewUpdateFromSourceScope())
        {
            // The list is cleared and refilled on every call. A null separator is placed between
            // consecutive groups but never before the first group or after the last one. For
            // example, groups [A, B] and [C] give A, B, null, C.
            InsertLayerItems.Clear();
            var firstGroup = true;
            foreach (var group in Helper.GetAvailableLayerTypeGroups(Document!, StackId))
            {
                if (!firstGroup)
                {
                    InsertLayerItems.Add(null!);
                }

                firstGroup = false;
                foreach (var meta in group)
                {
                    InsertLayerItems.Add(new InsertLayerItem(this, meta));
                }
            }
        }
    }

    private void UpdateLayerStatesFromSource()
    {
        using (NewUpdateFromSourceScope())
        {
            foreach (LayerGridRow row in Rows.Cast<LayerGridRow>())
            {
                // Each row takes the state stored under its LayerId, or Normal if the key is
                // missing. When LayerStateSource is null, the row gets default(LayerState). The
                // cast assumes every row came from CreateRow.
                row.LayerState = LayerStateSource?.GetOrDefault(row.SourceLayer.LayerId, LayerState.Normal) ?? default;
            }
        }
    }

    protected override IEnumerable<IEntity> GetSourceEntities()
    {
        // Returns no layers when StackId is null, the stack is not in the document, or its
        // LayerStackInfo is null.
        var layerStackInfo = StackId.HasValue ? Document?.Stackup.Stacks.Dictionary.GetOrDefault(StackId.Value)?.LayerStackInfo : null;
        if (layerStackInfo == null) return Array.Empty<IEntity>();

        var layers = layerStackInfo.AllLayers;
        if (ReverseMainLayers)
        {
            // Main layers are those where IsLayoutMain is true. The first and last of them delimit
            // the block whose order is reversed for display.
            var topMainLayer = layers.Where(l => l.IsLayoutMain()).FirstOrDefault();
            var botMainLayer = layers.Where(l => l.IsLayoutMain()).LastOrDefault();
            var topOuterPart = layers.TakeWhile(l => l != topMainLayer).ToList();
            // Holds the layers strictly after the last main layer, or an empty list when there is
            // no main layer.
            var botOuterPart = botMainLayer != null ? layers.SkipWhile(l => l != botMainLayer).Skip(1).ToList() : new List<ILayer>();
            var firstBotOuterLayer = botOuterPart.FirstOrDefault();
            // Runs from the first main layer up to, but not including, the first bottom outer
            // layer, or to the end of the list when there is no bottom outer part.
            var innerPart = layers.SkipWhile(l => l != topMainLayer).TakeWhile(l => l != firstBotOuterLayer);

            // For example, [O1, M1, D, M2, O2] with M1 and M2 main becomes [O1, M2, D, M1, O2].
            // With no main layer, the top part takes every layer and the inner part is empty, so
            // the order is unchanged.
            layers = topOuterPart.Concat(innerPart.Reverse()).Concat(botOuterPart).ToList();
        }

        // Hidden layers are always left out. Disabled layers appear only while ShowMasterStack is
        // true.
        return ShowMasterStack ? layers.Where(l => !l.IsHidden()) : layers.Where(l => l.IsEnabled && !l.IsHidden());
    }

    protected override bool RowEqualityComparer(IEntity entity, EntityGridRow row)
    {
        var layer = (ILayer)entity;
        var layerModel = (LayerGridRow)row;
        // Existing rows are matched to layers by LayerId, so a row survives a rebuild whenever its
        // layer keeps the same id.
        return layer.LayerId == layerModel.SourceLayer.LayerId;
    }

    protected override EntityGridRow CreateRow(IEntity entity)
        => new LayerGridRow(this, (ILayer)entity);

    protected override void OnAfterRowsUpdatedFromSource()
    {
        base.OnAfterRowsUpdatedFromSource();
        // Layer states are reapplied after each row rebuild, so that newly created rows get their
        // state from the source.
        UpdateLayerStatesFromSource();        
    }

    protected override void SubscribeMessenger()
    {
        base.SubscribeMessenger();
        // Every registration here has a matching Unregister in UnsubscribeMessenger.
        Messenger.Register<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
        Messenger.Register<LayerStackChangedMessage>(this, OnLayerStackChangedMessage);
        Messenger.Register<StackupTechnologyChangedMessage>(this, OnStackupTechnologyChangedMessage);        
    }

    protected override void UnsubscribeMessenger()
    {
        base.UnsubscribeMessenger();
        Messenger.Unregister<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
        Messenger.Unregister<LayerStackChangedMessage>(this, OnLayerStackChangedMessage);
        Messenger.Unregister<StackupTechnologyChangedMessage>(this, OnStackupTechnologyChangedMessage);
    }

    private void OnLayerStackChangedMessage(LayerStackChangedMessage message)
    {
        // Messages for other documents are ignored. This handler does not check StackId, unlike
        // the matching branch of the aggregated handler.
        if (message.DocumentId != Document!.DocumentId)
            return;
        
        UpdateInsertLayerItemsFromSource();
    }

    private void OnStackupDocumentAggregatedMessage(StackupDocumentAggregatedMessage message)
    {
        if (message.DocumentId != Document!.DocumentId)
            return;

        // The three checks below are independent, so one aggregated message can trigger all three
        // updates.
        if (message.GetMessages<LayerStackCollectionChangedMessage>().Any() ||
            message.GetMessages<DocumentFeatureSetChangedMessage>().Any())
        {
            UpdateIsEnabledColumnVisibility();
        }

        // The insert menu is rebuilt only when one of the contained stack-change messages targets
        // the stack this grid shows.
        if (message.GetMessages<LayerStackChangedMessage>()
            .Any(m => m.StackId == StackId))
        {
            UpdateInsertLayerItemsFromSource();
        }

        // Layer or stackup changes rebuild only the rows, not the columns or the insert menu.
        if (message.GetMessages<LayerCollectionChangedMessage>().Any() ||
            message.GetMessages<StackupChangedMessage>().Any())
        {
            UpdateRowsFromSource();
        }
    }

    private void OnStackupTechnologyChangedMessage(StackupTechnologyChangedMessage message)
    {
        if (message.DocumentId != Document!.DocumentId)
            return;

        // A technology change triggers the full refresh, which covers columns, rows and the insert
        // menu.
        UpdateFromSource();
    }

    private void UpdateIsEnabledColumnVisibility()
    {
        // The column is shown only when there is more than one stack and the document's feature
        // set contains the rigid-flex feature. For example, two stacks without that feature keep
        // it hidden.
        IsEnabledColumnVisible = Document!.Stackup.Stacks.Count > 1 && Document!.FeatureSet.Contains(FeatureDescriptors.RigidFlexFeature);
    }

    protected override void OnTableViewValidateCell(object sender, GridCellValidationEventArgs e)
    {
        // Values that are not IDimValue skip the base cell validation entirely.
        if (e.Value is not IDimValue)
            return;

        base.OnTableViewValidateCell(sender, e);
    }

    protected override void OnTableViewValidateRow(object sender, GridRowValidationEventArgs e)
    {
        // Returns immediately, so the base row validation never runs for this grid.
        return;
    }

    private void CoerceInsertOperation(Guid? layerTypeId, ref Guid? refLayerId, ref bool insertBefore)
    {
        var stackup = Document!.Stackup;
        // The reference layer is looked up in the stack given by StackId. It is null when there is
        // no StackId, no reference id, or no matching layer.
        var refLayer = StackId.HasValue //
            ? (refLayerId == null ? null : stackup.Stacks.Dictionary.GetOrDefault(StackId.Value)?.Layers.Dictionary.GetOrDefault(refLayerId.Value))
            : null;
        var layerType = layerTypeId == null ? null : Document.LayerSchema.GetTypeMetadata(layerTypeId.Value);
        // If the reference layer or the layer type cannot be resolved, both ref arguments are left
        // as the caller set them.
        if (refLayer == null || layerType == null)
            return;

        // Only Standard and Printed stackups are adjusted, and other stackup types pass through
        // unchanged. The Standard path never changes insertBefore.
        switch (stackup.Type)
        {
            case StackupType.Standard:
                refLayerId = CoerceStandardStackInsertOperation(insertBefore, stackup, ref refLayer, layerType);
                break;
            case StackupType.Printed:
                refLayerId = CoercePEStackInsertOperation(ref insertBefore, stackup, ref refLayer, layerType);
                break;
        }
    }

    private Guid? CoercePEStackInsertOperation(ref bool insertBefore, IStackup stackup, ref ILayer refLayer, ITypeMetadata layerType)
    {
        var isMainLayer = refLayer.IsLayoutMain();
        var isNewLayerMain = layerType.IsLayoutMain();

        var layerStack = StackId is not null ? stackup.Stacks.Dictionary.GetOrDefault(StackId.Value) : null;
        // firstPELayer and lastPELayer are the first and last layers for which IsPELayer is true.
        var firstPELayer = layerStack?.Layers?.Where(l => l.IsPELayer()).FirstOrDefault();
        var lastPELayer = layerStack?.Layers?.Where(l => l.IsPELayer()).LastOrDefault();
        // Holds the layer just before firstPELayer, or null when firstPELayer is the first layer.
        var secondPELayer = layerStack?.Layers?.TakeWhile(l => l != firstPELayer).LastOrDefault();
        // Holds the layer just after lastPELayer, or null when lastPELayer is the last layer.
        var secondLastPELayer = layerStack?.Layers?.Reverse().TakeWhile(l => l != lastPELayer).LastOrDefault();

        // A main reference layer always has its direction inverted first, before any retargeting
        // below.
        if (isMainLayer)
            insertBefore = !insertBefore;

        // Inserting a non-main type next to the first or last PE layer moves the target to the
        // opposite end and inverts the direction again. For example, "above" on firstPELayer gives
        // insertBefore false, then true on lastPELayer, so the new layer goes before lastPELayer.
        if (isMainLayer && !isNewLayerMain)
        {
            if (refLayer == firstPELayer)
            {
                refLayer = lastPELayer;
                insertBefore = !insertBefore;
            }
            else if (refLayer == lastPELayer)
            {
                refLayer = firstPELayer;
                insertBefore = !insertBefore;
            }
        }
        else if (!isMainLayer && isNewLayerMain)
        {
            if (refLayer == secondPELayer && !insertBefore)
            {
                refLayer = lastPELayer;
            }
            else if (refLayer == secondLastPELayer && insertBefore)
            {
                refLayer = firstPELayer;
            }
        }

        return refLayer?.Id;
    }

    private Guid? CoerceStandardStackInsertOperation(bool insertBefore, IStackup stackup, ref ILayer refLayer, ITypeMetadata layerType)
    {
        // Note: fix insert above/below for Bikini stackup. 
        // Bikini coverlay always inserts into a location of defined type because it was defined as the main outer layer. 
        // If insert Coverlay operation starts on the external layer and was dropped on the main outer layer, this operation should be executed with opposite parameters.
        if (layerType.IsBikiniCoverlay() && StackId.HasValue)
        {
            var layerStack = stackup.Stacks.Dictionary.GetOrDefault(StackId.Value);
            // If the reference is one of the main master layers, it snaps to the first of them
            // when inserting before, or to the last when inserting after.
            if (layerStack.LayerStackInfo.MainMasterLayers.Contains(refLayer))
            {
                refLayer = insertBefore ? layerStack.LayerStackInfo.MainMasterLayers.First() : layerStack.LayerStackInfo.MainMasterLayers.Last();
            }
        }

        return refLayer?.Id;
    }

    /// <summary>
    /// Coerces move operation.
    /// For a layer With ReverseMainLayers feature layers view/order will be different from functional/layer-stack-manager model layout
    /// To Perform proper MoveUp/MoveDown command it is necessary to coerce move layout.
    /// </summary>
    /// <param name="insertBefore">The insert before.</param>
    /// <returns>System.Boolean.</returns>
    private bool CoerceMoveOperation(bool insertBefore)
    {
        // Without reversal, the displayed order matches the model, so the direction passes through
        // unchanged.
        if (!ReverseMainLayers)
            return insertBefore;

        var refLayer = SelectedLayerId.HasValue ? Document!.Stackup.GetLayer(SelectedLayerId.Value) : null;
        // A selected main layer sits in the reversed block, so its direction is inverted. For
        // example, Move Up on a main layer calls IntelliMoveLayerDown. Non-main layers, or having
        // no selection, keep the direction.
        return refLayer != null && refLayer.IsLayoutMain() ? !insertBefore : insertBefore;
    }

    private void InsertLayerAboveExecuted(object sender, ExecutedRoutedEventArgs e)
    {
        // The work runs inside UpdateSource under the given name. The command parameter must be a
        // layer-type Guid, and a selection is assumed because CanExecute requires one.
        UpdateSource("Insert layer above", () =>
        {
            var layerTypeId = (Guid)e.Parameter;
            var refLayerId = SelectedLayerId?.Id;
            var insertBefore = true;
            CoerceInsertOperation(layerTypeId, ref refLayerId, ref insertBefore);
            // The stack comes from SelectedLayerId, while the reference layer was resolved using
            // StackId.
            Document!.DocumentEditor?.LayerEditor?.InsertDefaultLayer(layerTypeId, SelectedLayerId!.Value.StackId, refLayerId, insertBefore);
        });
    }

    private void InsertLayerAboveCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
        // Applies the same coercion as the Executed handler, so the enabled state reflects the
        // exact insert that would run. The last delegate sets CanExecute to false if the check
        // throws.
        UIService.ExceptionBarrier(() =>
        {
            if (e.Parameter is not Guid layerTypeId || SelectedLayerId == null)
            {
                e.CanExecute = false;
                return;
            }

            var refLayerId = SelectedLayerId?.Id;
            var insertBefore = true;
            CoerceInsertOperation(layerTypeId, ref refLayerId, ref insertBefore);
            // A missing DocumentEditor or LayerEditor yields null, which compares unequal to true
            // and so disables the command.
            e.CanExecute = Document!.DocumentEditor?.LayerEditor?.CanInsertDefaultLayer(layerTypeId, SelectedLayerId!.Value.StackId, refLayerId, insertBefore) == true;
        }, "InsertLayerAboveCanExecute", this, _ =>
        {
            e.CanExecute = false;
        });
        // Marked handled whatever the outcome, so the query does not bubble to outer bindings.
        e.Handled = true;
    }

    /// <summary>
    /// Same as InsertLayerAboveExecuted, except that the insert starts with insertBefore false.
    /// </summary>
    private void InsertLayerBelowExecuted(object sender, ExecutedRoutedEventArgs e)
    {
        UpdateSource("Insert layer below", () =>
        {
            var layerTypeId = (Guid)e.Parameter;
            var refLayerId = SelectedLayerId?.Id;
            var insertBefore = false;
            CoerceInsertOperation(layerTypeId, ref refLayerId, ref insertBefore);
            Document!.DocumentEditor?.LayerEditor?.InsertDefaultLayer(layerTypeId, SelectedLayerId!.Value.StackId, refLayerId, insertBefore);
        });
    }

    /// <summary>
    /// Mirrors InsertLayerAboveCanExecute, starting with insertBefore false.
    /// </summary>
    private void InsertLayerBelowCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
        UIService.ExceptionBarrier(() =>
        {
            if (e.Parameter is not Guid layerTypeId || SelectedLayerId == null)
            {
                e.CanExecute = false;
                return;
            }

            var refLayerId = SelectedLayerId?.Id;
            var insertBefore = false;
            CoerceInsertOperation(layerTypeId, ref refLayerId, ref insertBefore);
            e.CanExecute = Document!.DocumentEditor?.LayerEditor?.CanInsertDefaultLayer(layerTypeId, SelectedLayerId!.Value.StackId, refLayerId, insertBefore) == true;
        }, "InsertLayerBelowCanExecute", this, _ =>
        {
            e.CanExecute = false;
        });
        e.Handled = true;
    }

    /// <summary>
    /// The coerced direction picks the editor call, so with ReverseMainLayers on a main layer, Move
    /// Up performs a model move down.
    /// </summary>
    private void MoveLayerUpExecuted(object sender, ExecutedRoutedEventArgs e)
    {
        UpdateSource("Move layer up", () =>
        {
            if (CoerceMoveOperation(true))
            {
                Document!.DocumentEditor?.LayerEditor?.IntelliMoveLayerUp(SelectedLayerId!.Value);
            }
            else
            {
                Document!.DocumentEditor?.LayerEditor?.IntelliMoveLayerDown(SelectedLayerId!.Value);
            }
        }); 
    }

    /// <summary>
    /// Uses the same coerced direction as MoveLayerUpExecuted, so the check matches the operation
    /// that will actually run.
    /// </summary>
    private void MoveLayerUpCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
        UIService.ExceptionBarrier(() =>
        {
            if (CoerceMoveOperation(true))
            {
                e.CanExecute = SelectedLayerId.HasValue && Document!.DocumentEditor?.LayerEditor?.CanIntelliMoveLayerUp(SelectedLayerId.Value) == true;
            }
            else
            {
                e.CanExecute = SelectedLayerId.HasValue && Document!.DocumentEditor?.LayerEditor?.CanIntelliMoveLayerDown(SelectedLayerId.Value) == true;
            }
        }, "MoveLayerUpCanExecute", this, _ =>
        {
            e.CanExecute = false;
        });
        e.Handled = true;
    }

    /// <summary>
    /// Mirror of MoveLayerUpExecuted, starting from the downward direction.
    /// </summary>
    private void MoveLayerDownExecuted(object sender, ExecutedRoutedEventArgs e)
    {
        UpdateSource("Move layer down", () =>
        {
            if (CoerceMoveOperation(false))
            {
                Document!.DocumentEditor?.LayerEditor?.IntelliMoveLayerUp(SelectedLayerId!.Value);
            }
            else
            {
                Document!.DocumentEditor?.LayerEditor?.IntelliMoveLayerDown(SelectedLayerId!.Value);
            }
        });
    }

    /// <summary>
    /// Uses the same coerced direction as MoveLayerDownExecuted.
    /// </summary>
    private void MoveLayerDownCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
        UIService.ExceptionBarrier(() =>
        {
            if (CoerceMoveOperation(false))
            {
                e.CanExecute = SelectedLayerId.HasValue && Document!.DocumentEditor?.LayerEditor?.CanIntelliMoveLayerUp(SelectedLayerId.Value) == true;
            }
            else
            {
                e.CanExecute = SelectedLayerId.HasValue && Document!.DocumentEditor?.LayerEditor?.CanIntelliMoveLayerDown(SelectedLayerId.Value) == true;
            }
        }, "MoveLayerDownCanExecute", this, _ =>
        {
            e.CanExecute = false;
        });
        e.Handled = true;
    }

    private void DeleteLayerExecuted(object sender, ExecutedRoutedEventArgs e) 
    {
        UpdateSource("Delete layer", () =>
        {
            // The delete is configured with TransmissionLineEditorSettings.ForceCorrection set to
            // true.
            Document!.DocumentEditor?.LayerEditor?.DeleteLayer(SelectedLayerId!.Value, config =>
            {
                config.TransmissionLineEditorSettings.ForceCorrection = true;
            });            
        });
    }

    private void DeleteLayerCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
        UIService.ExceptionBarrier(() =>
        {
            // Disabled when there is no selection, no editor, or when the editor rejects the
            // delete.
            e.CanExecute = SelectedLayerId.HasValue && Document!.DocumentEditor?.LayerEditor?.CanDeleteLayer(SelectedLayerId.Value) == true;
        }, "DeleteLayerCanExecute", this, _ =>
        {
            e.CanExecute = false;
        });
        e.Handled = true;
    }
}
