/*
 * Mirrors one via span of the stackup document for display and editing. Editable properties pass
 * UpdateSourceViaSpan as the SetAndNotify callback, so edits are sent to the via span editor.
 * Aggregated document messages trigger a refresh from the source. The refresh rebuilds the type
 * and layer option lists, copies the source values back, and computes derived state: edit rights,
 * first/last position, layer indices and symmetry. If the view disagreed with the source, or a
 * force-update message arrived, the refresh also re-raises change notifications for type and
 * start/stop layers at data-binding priority.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Forms.Messages;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.LayerStackManager.UI.Properties;
using Melnotro.LayerStackManager.UI.ViewModels.Abstracts;

namespace Melnotro.LayerStackManager.UI.ViewModels;

public class ViaSpanViewModel
    : DocumentViewChildViewModelBase,
        IViaSpanData,
        ILayerSpanData
{
    /// <summary>
    /// Prefix for the view id built by GetViewId.
    /// </summary>
    public const string CViewId = "ViaSpan";

    /// <summary>
    /// Kept so each refresh can notify the parent when it implements IIntegrationDataSource.
    /// </summary>
    private DocumentViewChildViewModelBase parentViewModel;
    private Guid stackId;
    private string name;
    private string autoName;
    private ViaSpanType type;
    private bool isSymmetric;
    private string displayName;
    private Guid? startLayerId;
    private Guid? stopLayerId;
    private bool canEdit;
    private string canNotBeSymmetricReason;
    private bool canBeSymmetric;
    private int? startLayerIndex;
    private int? stopLayerIndex;
    private bool isSelected;
    private bool isFirst;
    private bool isLast;
    private bool isSymmetricOverlapped;
    /// <summary>
    /// Set by a ForceUpdateMessage and cleared only in ForceUpdateLayersId. While set,
    /// IsForseUpdateRequired is true.
    /// </summary>
    private bool forceUpdate;

    /// <summary>
    /// Gives "ViaSpan.&lt;id&gt;", or "ViaSpan.(Null)" when there is no id.
    /// </summary>
    public static string GetViewId(ViaSpanId? viaSpanId)
        => viaSpanId.HasValue ? $"{CViewId}.{viaSpanId}" : "ViaSpan.(Null)";

    /// <summary>
    /// Options for the type selector. After a refresh on a valid source, the list includes the
    /// source's current type even if the stack does not offer it.
    /// </summary>
    public ObservableCollection<ViaSpanTypeItem> AvailableViaTypes { get; } = new();
    public ObservableCollection<ViaSpanStartStopLayerViewModel> AvailableViaSpanStartStopLayers { get; } = new();

    /// <summary>
    /// The source via span is also the external validation target, which matches
    /// ExternalValidateCore filtering annotations by it.
    /// </summary>
    public ViaSpanViewModel(DocumentViewChildViewModelBase documentChildViewModel, IViaSpan viaSpan) : base(documentChildViewModel)
    {
        parentViewModel = documentChildViewModel;
        this.SourceViaSpan = viaSpan;
        this.ValidationManager.ExternalValidationTarget = viaSpan;
    }

    public override string ViewId => GetViewId(this.SourceViaSpan.ViaSpanId);

    public IViaSpan SourceViaSpan { get; }

    public Guid Id => this.SourceViaSpan.Id;

    public ViaSpanId ViaSpanId => this.SourceViaSpan.ViaSpanId;

    /// <summary>
    /// Null when the document has no services. The null-conditional does not guard the later call
    /// on the result.
    /// </summary>
    private IStackupInfoService StackupInfoService => this.Document.DocumentServices?.StackupInfoService;

    /// <summary>
    /// Null when the document has no editor. In that case the refresh leaves the option lists
    /// without stack-provided entries and sets CanEdit to false.
    /// </summary>
    private IViaSpanEditor ViaSpanEditor => this.Document.DocumentEditor?.ViaSpanEditor;

    #region Properties

    /// <summary>
    /// This and the other public setters that pass UpdateSourceViaSpan send a change back to the
    /// document through the via span editor.
    /// </summary>
    public Guid StackId
    {
        get => this.stackId;
        set => SetAndNotify(ref this.stackId, value, nameof(StackId), UpdateSourceViaSpan);
    }

    public string CustomName
    {
        get => this.name;
        set => SetAndNotify(ref this.name, value, nameof(CustomName), UpdateSourceViaSpan);
    }

    public string AutoName
    {
        get => this.autoName;
        set => SetAndNotify(ref this.autoName, value, nameof(AutoName), UpdateSourceViaSpan);
    }

    public ViaSpanType Type
    {
        get => this.type;
        set => SetAndNotify(ref this.type, value, nameof(Type), UpdateSourceViaSpan);
    }

    public bool IsSymmetric
    {
        get => this.isSymmetric;
        set => SetAndNotify(ref this.isSymmetric, value, nameof(IsSymmetric), UpdateSourceViaSpan);
    }

    /// <summary>
    /// Private setter with no callback, because the value is computed by the stackup info service
    /// during a refresh.
    /// </summary>
    public string DisplayName
    {
        get => this.displayName;
        private set => SetAndNotify(ref this.displayName, value, nameof(DisplayName));
    }

    public Guid? StartLayerId
    {
        get => this.startLayerId;
        set => SetAndNotify(ref this.startLayerId, value, nameof(StartLayerId), UpdateSourceViaSpan);
    }

    public Guid? StopLayerId
    {
        get => this.stopLayerId;
        set => SetAndNotify(ref this.stopLayerId, value, nameof(StopLayerId), UpdateSourceViaSpan);
    }

    public string SourceDrillPairName => this.SourceViaSpan.SourceDrillPairName;

    public bool CanEdit
    {
        get => this.canEdit;
        private set => SetAndNotify(ref this.canEdit, value, nameof(CanEdit));
    }

    public string CanNotBeSymmetricReason
    {
        get => this.canNotBeSymmetricReason;
        private set => SetAndNotify(ref this.canNotBeSymmetricReason, value, nameof(CanNotBeSymmetricReason));
    }

    public bool CanBeSymmetric
    {
        get => this.canBeSymmetric;
        private set => SetAndNotify(ref this.canBeSymmetric, value, nameof(CanBeSymmetric));
    }

    /// <summary>
    /// Holds an index in the master stack or in the stack's own layers, depending on
    /// ShowMasterStack at refresh time.
    /// </summary>
    public int? StartLayerIndex
    {
        get => this.startLayerIndex;
        private set => SetAndNotify(ref this.startLayerIndex, value, nameof(StartLayerIndex));
    }

    public int? StopLayerIndex
    {
        get => this.stopLayerIndex;
        private set => SetAndNotify(ref this.stopLayerIndex, value, nameof(StopLayerIndex));
    }

    public bool IsSelected
    {
        get => this.isSelected;
        set => SetAndNotify(ref this.isSelected, value, nameof(IsSelected));
    }

    public bool IsFirst
    {
        get => this.isFirst;
        set => SetAndNotify(ref this.isFirst, value, nameof(IsFirst));
    }

    public bool IsLast
    {
        get => this.isLast;
        set => SetAndNotify(ref this.isLast, value, nameof(IsLast));
    }

    /// <summary>
    /// True only for symmetric via spans whose span overlaps its symmetric master span.
    /// </summary>
    public bool IsSymmetricOverlapped
    {
        get => this.isSymmetricOverlapped;
        private set => SetAndNotify(ref this.isSymmetricOverlapped, value, nameof(IsSymmetricOverlapped));
    }

    #endregion

    protected override void SubscribeMessenger()
    {
        base.SubscribeMessenger();

        this.Messenger.Register<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
        this.Messenger.Register<ForceUpdateMessage>(this, OnForceUpdateMessage);
    }

    protected override void UnsubscribeMessenger()
    {
        base.UnsubscribeMessenger();

        this.Messenger.Unregister<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
        this.Messenger.Unregister<ForceUpdateMessage>(this, OnForceUpdateMessage);
    }

    /// <summary>
    /// Only sets the flag. The refresh happens on the next aggregated message for this document.
    /// </summary>
    private void OnForceUpdateMessage(ForceUpdateMessage obj)
    {
        this.forceUpdate = true;
    }

    private void OnStackupDocumentAggregatedMessage(StackupDocumentAggregatedMessage message)
    {
        // Messages for other documents are ignored.
        if (message.DocumentId != this.Document.DocumentId)
            return;

        // Any stack, layer, via span or stackup-change message counts. So does a mismatch between
        // view and source, or a pending force flag. Otherwise the message is skipped.
        var isMessageProcessing = message.HasStackMessages || message.HasLayerMessages || message.HasViaSpanMessages ||
                                  message.GetMessages<StackupChangedMessage>().Any() || this.IsForseUpdateRequired;

        if (isMessageProcessing)
            this.UpdateFromSource();
    }

    /// <summary>
    /// True when start layer, stop layer or type differ between this view model and the source, or
    /// when the force flag is set. For example, if the view holds stop layer A while the source
    /// holds B, the result is true even with no flag.
    /// </summary>
    public bool IsForseUpdateRequired => !(StartLayerId == this.SourceViaSpan.StartLayerId &&
                                           StopLayerId == this.SourceViaSpan.StopLayerId &&
                                           Type == this.SourceViaSpan.Type) || this.forceUpdate;

    /// <summary>
    /// False once the stackup no longer resolves this via span id, for example after deletion. Each
    /// refresh step then returns early.
    /// </summary>
    private bool IsValidSourceObject() => this.Document.Stackup.GetViaSpan(this.SourceViaSpan.ViaSpanId) != null;

    /// <summary>
    /// Declared async void only so it can await the dispatcher at the end. The base refresh runs
    /// first.
    /// </summary>
    protected override async void UpdateFromSourceCore(bool initializing)
    {
        base.UpdateFromSourceCore(initializing);

        if (!IsValidSourceObject())
            return;

        UpdateAvailableViaTypesFromSource();
        UpdateAvailableStartStopLayersFromSource();

        // Captured before the source values are copied in. After copying, start, stop and type
        // match the source, and the check would then reflect only the flag.
        var isForseUpdateRequired = this.IsForseUpdateRequired;

        CustomName = this.SourceViaSpan.CustomName;
        DisplayName = this.Document.StackupInfoService.GetViaSpanDisplayName(this.SourceViaSpan.ViaSpanId);
        Type = this.SourceViaSpan.Type;
        IsSymmetric = this.SourceViaSpan.IsSymmetric;
        StartLayerId = this.SourceViaSpan.StartLayerId;
        StopLayerId = this.SourceViaSpan.StopLayerId;

        // False whenever no editor is available. Otherwise the editor decides for this stack.
        CanEdit = ViaSpanEditor is { } && ViaSpanEditor.CanUpdateViaSpan(this, ViaSpanId.StackId);

        var layerStack = this.Document.Stackup.Stacks.Dictionary.GetOrDefault(ViaSpanId.StackId, default(ILayerStack));
        // Compared by reference with the first and last via span of the stack. If the stack is
        // missing, both are compared with null.
        IsFirst = ReferenceEquals(this.SourceViaSpan,
            layerStack?.ViaSpans.FirstOrDefault());
        IsLast = ReferenceEquals(this.SourceViaSpan,
            layerStack?.ViaSpans.LastOrDefault());
       
        var stackInfo = this.Document.Stackup.GetLayerStackInfo(ViaSpanId.StackId);
        if (stackInfo is { })
        {
            // ShowMasterStack selects which index space the start and stop indices use.
            if (DocumentViewModel.ShowMasterStack)
            {
                StartLayerIndex = stackInfo.GetMasterLayerIndex(StartLayerId);
                StopLayerIndex = stackInfo.GetMasterLayerIndex(StopLayerId);
            }
            else
            {
                StartLayerIndex = stackInfo.GetIndexOfLayer(stackInfo.Layers, StartLayerId);
                StopLayerIndex = stackInfo.GetIndexOfLayer(stackInfo.Layers, StopLayerId);
            }

            // The overlap test runs only for symmetric spans. Non-symmetric spans are always
            // false.
            IsSymmetricOverlapped = SourceViaSpan.IsSymmetric && IsSymmetricLayerSpanOverlapped(stackInfo);
            var viaSpanEditor = ViaSpanEditor;
            // Starts empty so the reason stays empty when there is no editor and the out value is
            // never assigned.
            var reason = string.Empty;
            CanBeSymmetric = viaSpanEditor?.CanViaSpanBeSymmetric(ViaSpanId, out reason) ?? false;
            CanNotBeSymmetricReason = reason;
        }

        // Lets the parent refresh its integration data after this via span changes.
        if (this.parentViewModel is IIntegrationDataSource boardDataSource)
            boardDataSource.NotifyIntegrationServices();

        // Queues ForceUpdateLayersId at DataBind priority, so bound controls re-read type and
        // layers after the current update even when the setters saw equal values.
        if (isForseUpdateRequired)
            await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(ForceUpdateLayersId));

    }

    /// <summary>
    /// Raises change notifications for type and start/stop layer without changing them, then clears
    /// the force flag so later messages need a real change.
    /// </summary>
    private void ForceUpdateLayersId()
    {
        this.OnPropertyChanged(nameof(Type));
        this.OnPropertyChanged(nameof(StartLayerId));
        this.OnPropertyChanged(nameof(StopLayerId));

        this.forceUpdate = false;
    }

    /// <summary>
    /// Builds the type list from the stack's available types when the stack exists and an editor is
    /// present. It adds the current type if missing, then synchronizes the collection by value and
    /// creates items only for new types.
    /// </summary>
    private void UpdateAvailableViaTypesFromSource()
    {
        if (!IsValidSourceObject())
            return;

        var actualAvailableTypes = new List<ViaSpanType>();
        if (this.SourceViaSpan is { })
        {
            if (this.Document.Stackup.Stacks.ContainsKey(SourceViaSpan.ViaSpanId.StackId) &&
                this.ViaSpanEditor is { })
            {
                actualAvailableTypes.AddRange(this.StackupInfoService
                    .GetAvailableViaSpanTypesForStack(SourceViaSpan.ViaSpanId.StackId));
            }

            if (!actualAvailableTypes.Contains(this.SourceViaSpan.Type))
                actualAvailableTypes.Add(this.SourceViaSpan.Type);
        }

        using (NewUpdateFromSourceScope())
            this.AvailableViaTypes.SynchronizeWith(actualAvailableTypes, (src, dst) => src == dst.Value, src => new ViaSpanTypeItem(src));
    }

    /// <summary>
    /// Same pattern for layers. The list holds the stack's available start/stop layers plus the
    /// current start and stop layers. The current layers are resolved through a LayerId built from
    /// the layer guid and this via span's stack id, and added only when no entry has the same Id.
    /// </summary>
    private void UpdateAvailableStartStopLayersFromSource()
    {
        if (!IsValidSourceObject())
            return;

        var actualAvailableLayers = new List<ILayer>();
        if (this.SourceViaSpan is { })
        {
            if (this.Document.Stackup.Stacks.ContainsKey(SourceViaSpan.ViaSpanId.StackId) &&
                this.ViaSpanEditor is { })
            {
                actualAvailableLayers.AddRange(this.StackupInfoService.
                    GetAvailableViaSpanStartStopLayersForStack(SourceViaSpan.ViaSpanId.StackId));
            }

            var startLayer = this.SourceViaSpan.StartLayerId.HasValue
                ? this.Document.Stackup.GetLayer(
                    new LayerId(this.SourceViaSpan.StartLayerId.Value, SourceViaSpan.ViaSpanId.StackId))
                : null;

            var stopLayer = this.SourceViaSpan.StopLayerId.HasValue
                ? this.Document.Stackup.GetLayer(
                    new LayerId(this.SourceViaSpan.StopLayerId.Value, SourceViaSpan.ViaSpanId.StackId))
                : null;

            if (startLayer != null && !actualAvailableLayers.Any(l => l.Id == startLayer.Id)) actualAvailableLayers.Add(startLayer);
            if (stopLayer != null && !actualAvailableLayers.Any(l => l.Id == stopLayer.Id)) actualAvailableLayers.Add(stopLayer);
        }

        // Matches existing entries by layer Id, so unchanged layers keep their view models.
        using (NewUpdateFromSourceScope())
            this.AvailableViaSpanStartStopLayers.SynchronizeWith(actualAvailableLayers,
                (src, dst) => src.Id == dst.Id,
                src => new ViaSpanStartStopLayerViewModel(src));
    }

    /// <summary>
    /// Finds the span mirrored from the master side and asks the stack info whether it overlaps
    /// this via span.
    /// </summary>
    private bool IsSymmetricLayerSpanOverlapped(ILayerStackInfo stackInfo)
    {
        var masterLayerSpan = stackInfo.GetSymmetricMasterLayerSpan(SourceViaSpan);
        return stackInfo.AreLayerSpansOverlapped(SourceViaSpan, masterLayerSpan);
    }

    /// <summary>
    /// Sends this view model, as the via span data, to DocumentServices.ViaSpanEditor.UpdateViaSpan
    /// for its stack. The action name is the change-layer text formatted with the current
    /// DisplayName.
    /// </summary>
    private void UpdateSourceViaSpan()
    {
        UpdateSource(
            string.Format(
                Resources.UIAction_ChangeLayerProperty,
                this.DisplayName),
            () => this.Document.DocumentServices.ViaSpanEditor.UpdateViaSpan(this, this.SourceViaSpan.ViaSpanId.StackId, null));
    }

    /// <summary>
    /// Reuses the document's validation context and takes only the annotations whose target is the
    /// source via span.
    /// </summary>
    protected override IValidationResult ExternalValidateCore()
    {
        return new ValidationResult(
            this.Document.ValidationResult.ValidationContext,
            this.Document.ValidationResult.GetAnnotationsForTarget(this.SourceViaSpan));
    }
}
