/*
 * Presents one drill span of a stackup document to the view and keeps it in step with the source
 * span in both directions. Cached fields mirror the source's name, type, symmetry and start/stop
 * layer ids, and UpdateFromSourceCore refreshes them, along with derived flags, layer indexes and
 * via span indexes, when an aggregated message for the same document reports stack, layer, drill
 * span or stackup changes or a forced refresh is due. The editable setters hand
 * UpdateSourceDrillSpan to SetAndNotify, and it sends this view model, as drill span data, to the
 * document's drill span editor. A ForceUpdateMessage only sets a flag, and the next refresh then
 * queues a render-priority callback that re-raises Type and layer id notifications and clears that
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.LayerStackManager.UI.ViewModels.Abstracts;
using Melnotro.LayerStackManager.UI.Properties;
using Resources = Melnotro.LayerStackManager.UI.Properties.Resources;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// Implements IDrillSpanData and ILayerSpanData so that the instance itself can be passed as
    /// span data to the editor's CanUpdateDrillSpan and UpdateDrillSpan.
    /// </summary>
    public class DrillSpanViewModel : DocumentViewChildViewModelBase, IDrillSpanData, ILayerSpanData
    {
        #region Static
        public const string CViewId = "DrillSpan";

        /// <summary>
        /// For example, a span id yields "DrillSpan." followed by that id's string form, and a null
        /// id yields "DrillSpan.(Null)".
        /// </summary>
        public static string GetViewId(DrillSpanId? drillSpanId) =>
            drillSpanId != null ? $"{CViewId}.{drillSpanId}" : $"{CViewId}.(Null)";
        #endregion

        #region Fields
        /// <summary>
        /// Kept so that each refresh can call NotifyIntegrationServices, but only when the parent
        /// implements IIntegrationDataSource.
        /// </summary>
        private DocumentViewChildViewModelBase parentViewModel;
        private string name;
        private DrillSpanType type;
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

        private int? viaStartLayerIndex;
        private int? viaStopLayerIndex;

        /// <summary>
        /// Set by OnForceUpdateMessage, read through IsForseUpdateRequired, and cleared only by
        /// ForceUpdateLayersId once the dispatched callback has run.
        /// </summary>
        private bool forceUpdate = false;
        #endregion

        #region GUI Properties
        /// <summary>
        /// Getter-only, so bindings keep the same instance, and SynchronizeWith changes its
        /// contents in place.
        /// </summary>
        public ObservableCollection<DrillSpanTypeItem> AvailableDrillTypes { get; } = new ObservableCollection<DrillSpanTypeItem>();

        public ObservableCollection<DrillSpanStartStopLayerViewModel> AvailableDrillSpanStartStopLayers { get; } = new ObservableCollection<DrillSpanStartStopLayerViewModel>();
        #endregion

        public DrillSpanViewModel(DocumentViewChildViewModelBase documentChildViewModel, IDrillSpan drillSpan)
            : base(documentChildViewModel)
        {
            parentViewModel = documentChildViewModel;
            SourceDrillSpan = drillSpan;
            // Points external validation at the source span, and ExternalValidateCore later looks
            // up that span's annotations.
            ValidationManager.ExternalValidationTarget = SourceDrillSpan;
        }

        public override string ViewId => GetViewId(SourceDrillSpan.DrillSpanId);

        public IDrillSpan SourceDrillSpan { get; }

        #region IDrillSpanData
        public Guid Id => SourceDrillSpan.Id;

        public DrillSpanId DrillSpanId => SourceDrillSpan.DrillSpanId;

        public string AutoName => SourceDrillSpan.AutoName;
        #endregion

        #region Runtime Source Dependent Properties
        /// <summary>
        /// Yields null when the document has no services. The span editor below likewise yields
        /// null without a document editor, so callers check for null first.
        /// </summary>
        private IStackupInfoService StackupInfoService => Document.DocumentServices?.StackupInfoService;
        private IDrillSpanEditorInternal DrillSpanEditor => Document.DocumentEditor?.DrillSpanEditor;
        #endregion

        #region Cached Source Dependent Properties
        public string CustomName
        {
            get => name;
            // Passes UpdateSourceDrillSpan to SetAndNotify as the callback. Type, IsSymmetric and
            // both layer id setters do the same.
            set => SetAndNotify(ref name, value, nameof(CustomName), () => UpdateSourceDrillSpan());
        }

        public DrillSpanType Type
        {
            get => type;
            set => SetAndNotify(ref type, value, nameof(Type), () => UpdateSourceDrillSpan());
        }

        public bool IsSymmetric
        {
            get => isSymmetric;
            set => SetAndNotify(ref isSymmetric, value, nameof(IsSymmetric), () => UpdateSourceDrillSpan());
        }

        public string DisplayName
        {
            get => displayName;
            // Read-only for the view, because its value comes from the stackup info service on
            // each refresh.
            private set => SetAndNotify(ref displayName, value);
        }

        public Guid? StartLayerId
        {
            get => startLayerId;
            set => SetAndNotify(ref startLayerId, value, nameof(StartLayerId), () => UpdateSourceDrillSpan());
        }

        public Guid? StopLayerId
        {
            get => stopLayerId;
            set => SetAndNotify(ref stopLayerId, value, nameof(StopLayerId), () => UpdateSourceDrillSpan());
        }
        #endregion

        #region Cached Calculated Properties

        public bool CanEdit 
        {
            get => canEdit;
            private set => SetAndNotify(ref canEdit, value);
        }

        public string CanNotBeSymmetricReason
        {
            get => canNotBeSymmetricReason;
            private set => SetAndNotify(ref canNotBeSymmetricReason, value);
        }

        public bool CanBeSymmetric
        {
            get => canBeSymmetric;
            private set => SetAndNotify(ref canBeSymmetric, value);
        }

        /// <summary>
        /// Index within either the stack's own layers or the master stack, depending on
        /// DocumentViewModel.ShowMasterStack at the time of the refresh.
        /// </summary>
        public int? StartLayerIndex
        {
            get => startLayerIndex;
            private set => SetAndNotify(ref startLayerIndex, value);
        }

        public int? StopLayerIndex
        {
            get => stopLayerIndex;
            private set => SetAndNotify(ref stopLayerIndex, value);
        }
        #endregion

        #region UI Elements States
        public bool IsSelected
        {
            get => isSelected;
            set => SetAndNotify(ref isSelected, value);
        }

        public bool IsFirst
        {
            get => isFirst;
            set => SetAndNotify(ref isFirst, value);
        }

        public bool IsLast
        {
            get => isLast;
            set => SetAndNotify(ref isLast, value);
        }

        /// <summary>
        /// True only when the source span is symmetric and its symmetric master span overlaps it.
        /// </summary>
        public bool IsSymmetricOverlapped
        {
            get => isSymmetricOverlapped;
            private set => SetAndNotify(ref isSymmetricOverlapped, value);
        }
        #endregion

        #region Via Span Properties

        /// <summary>
        /// Layer range of the editor's via span for this drill span, indexed the same way as
        /// StartLayerIndex.
        /// </summary>
        public int? ViaStartLayerIndex
        {
            get => viaStartLayerIndex;
            private set => SetAndNotify(ref viaStartLayerIndex, value);
        }

        public int? ViaStopLayerIndex
        {
            get => viaStopLayerIndex;
            private set => SetAndNotify(ref viaStopLayerIndex, value);
        }
        #endregion

        #region Notification Subscription
        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();

            Messenger.Register<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
            Messenger.Register<ForceUpdateMessage>(this, OnForceUpdateMessage);
        }

        protected override void UnsubscribeMessenger()
        {
            base.UnsubscribeMessenger();

            Messenger.Unregister<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
            Messenger.Unregister<ForceUpdateMessage>(this, OnForceUpdateMessage);
        }

        private void OnStackupDocumentAggregatedMessage(StackupDocumentAggregatedMessage message)
        {
            // Messages for other documents are ignored.
            if (message.DocumentId != Document.DocumentId)
                return;

            // The IsForseUpdateRequired check lets a refresh run even when the message has no
            // relevant content, either because the cached ids or type differ from the source or
            // because a force request is pending.
            if (message.HasStackMessages || message.HasLayerMessages || message.HasDrillSpanMessages || message.GetMessages<StackupChangedMessage>().Any() || IsForseUpdateRequired)
                UpdateFromSource();
        }

        private void OnForceUpdateMessage(ForceUpdateMessage obj)
        {
            // No refresh runs here. The flag takes effect at the next aggregated message for this
            // document.
            forceUpdate = true;
        }
        #endregion

        #region Logic

        /// <summary>
        /// The span may have been removed from the stackup while this view model still exists, and
        /// updates stop in that case.
        /// </summary>
        private bool IsValidSourceObject() => Document.Stackup.GetDrillSpan(SourceDrillSpan.DrillSpanId) != null;

        /// <summary>
        /// Compares the cached values with the live source. For example, a cached StopLayerId that
        /// differs from the source's makes this true even if forceUpdate is false.
        /// </summary>
        public bool IsForseUpdateRequired => StartLayerId != SourceDrillSpan.StartLayerId || StopLayerId != SourceDrillSpan.StopLayerId || Type != SourceDrillSpan.Type || forceUpdate;

        #region UpdateOverrider

        protected override async void UpdateFromSourceCore(bool initializing)
        {
            base.UpdateFromSourceCore(initializing);
            
            if (!IsValidSourceObject())
                return;

            // Both lists are rebuilt first and always include the source's current type and
            // layers, so the values assigned below appear among the choices.
            UpdateAvailableDrillTypesFromSource();
            UpdateAvailableStartStopLayersFromSource();
            // Captured before the assignments below, which make the cached values equal the source
            // so that afterwards only forceUpdate could still report true.
            bool update = IsForseUpdateRequired;
            CustomName = SourceDrillSpan.CustomName;
            DisplayName = Document.StackupInfoService.GetDrillSpanDisplayName(SourceDrillSpan.DrillSpanId);
            Type = SourceDrillSpan.Type;
            IsSymmetric = SourceDrillSpan.IsSymmetric;
            StartLayerId = SourceDrillSpan.StartLayerId;
            StopLayerId = SourceDrillSpan.StopLayerId;
            // False whenever no drill span editor is available.
            CanEdit = DrillSpanEditor != null && DrillSpanEditor.CanUpdateDrillSpan(this, DrillSpanId.StackId);
            var stack = Document.Stackup.Stacks.Dictionary.GetOrDefault(DrillSpanId.StackId);
            // Identity comparison with the stack's first and last spans. When the stack is
            // missing, both sides compare against null and the result is false.
            IsFirst = ReferenceEquals(SourceDrillSpan, stack?.DrillSpans.FirstOrDefault());
            IsLast = ReferenceEquals(SourceDrillSpan, stack?.DrillSpans.LastOrDefault());

            var stackInfo = Document.Stackup.GetLayerStackInfo(DrillSpanId.StackId);
            // Without stack info, the layer indexes, overlap flag, symmetry and via values keep
            // their previous state.
            if (stackInfo != null)
            {
                if (!DocumentViewModel.ShowMasterStack)
                {
                    StartLayerIndex = stackInfo.GetIndexOfLayer(stackInfo.Layers, StartLayerId);
                    StopLayerIndex = stackInfo.GetIndexOfLayer(stackInfo.Layers, StopLayerId);
                }
                else
                {
                    StartLayerIndex = stackInfo.GetMasterLayerIndex(StartLayerId);
                    StopLayerIndex = stackInfo.GetMasterLayerIndex(StopLayerId);
                }

                IsSymmetricOverlapped = (SourceDrillSpan.IsSymmetric && IsSymmetricLayerSpanOverlapped(stackInfo));

                // Starts empty because, when there is no editor, the out call is skipped and
                // CanBeSymmetric falls back to false.
                string reason = string.Empty;
                CanBeSymmetric = DrillSpanEditor?.CanDrillSpanBeSymmetric(DrillSpanId, out reason) ?? false;
                CanNotBeSymmetricReason = reason;

                var viaSpanSource = DrillSpanEditor?.GetViaSpan(DrillSpanId);
                if (!DocumentViewModel.ShowMasterStack)
                {
                    ViaStartLayerIndex = stackInfo.GetIndexOfLayer(stackInfo.Layers, viaSpanSource?.StartLayerId);
                    ViaStopLayerIndex = stackInfo.GetIndexOfLayer(stackInfo.Layers, viaSpanSource?.StopLayerId);
                }
                else
                {
                    ViaStartLayerIndex = stackInfo.GetMasterLayerIndex(viaSpanSource?.StartLayerId);
                    ViaStopLayerIndex = stackInfo.GetMasterLayerIndex(viaSpanSource?.StopLayerId);
                }
            }

            (parentViewModel as IIntegrationDataSource)?.NotifyIntegrationServices();

            // The notifications are deferred to render priority and sent only when this refresh
            // was due to a mismatch or a force request.
            if (update)
                await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(ForceUpdateLayersId)); 
        }

        /// <summary>
        /// Raises change notifications for Type and both layer ids without changing their values,
        /// then clears the pending force request.
        /// </summary>
        private void ForceUpdateLayersId()
        {
            OnPropertyChanged(nameof(Type));
            OnPropertyChanged(nameof(StartLayerId));
            OnPropertyChanged(nameof(StopLayerId));
            forceUpdate = false;
        }

        /// <summary>
        /// Offered types come from the stack when the stack exists and an editor is present, and
        /// the source's own type is added if it is missing. For example, stack types [A, B] and
        /// source type C give [A, B, C].
        /// </summary>
        private void UpdateAvailableDrillTypesFromSource()
        {
            if (!IsValidSourceObject())
                return;

            List<DrillSpanType> types = new List<DrillSpanType>();
            if (SourceDrillSpan != null)
            {
                if (Document.Stackup.Stacks.ContainsKey(SourceDrillSpan.DrillSpanId.StackId) && DrillSpanEditor != null)
                    types.AddRange(Document.DocumentServices.StackupInfoService.GetAvailableDrillSpanTypesForStack(SourceDrillSpan.DrillSpanId.StackId));

                if (!types.Contains(SourceDrillSpan.Type))
                    types.Add(SourceDrillSpan.Type);
            }

            using (NewUpdateFromSourceScope())
            {
                // Items are matched by value, and new entries are wrapped in DrillSpanTypeItem.
                AvailableDrillTypes.SynchronizeWith(types, (src, dst) => src == dst.Value, src => new DrillSpanTypeItem(src));
            }
        }

        private void UpdateAvailableStartStopLayersFromSource()
        {
            if (!IsValidSourceObject())
                return;

            List<ILayer> layers = new List<ILayer>();

            if (SourceDrillSpan != null)
            {
                if (Document.Stackup.Stacks.ContainsKey(SourceDrillSpan.DrillSpanId.StackId) && DrillSpanEditor != null)
                    layers.AddRange(StackupInfoService.GetAvailableDrillSpanStartStopLayersForStack(SourceDrillSpan.DrillSpanId.StackId));
                
                // Each layer is resolved by its guid within the span's own stack, and a null id
                // gives no layer.
                var startLayer = SourceDrillSpan.StartLayerId != null ? Document.Stackup.GetLayer(new LayerId(SourceDrillSpan.StartLayerId.Value, SourceDrillSpan.DrillSpanId.StackId)) : null;
                var stopLayer = SourceDrillSpan.StopLayerId != null ? Document.Stackup.GetLayer(new LayerId(SourceDrillSpan.StopLayerId.Value, SourceDrillSpan.DrillSpanId.StackId)) : null;

                // The current start and stop layers are appended only when they are not already
                // offered, with duplicates detected by Id.
                if (startLayer != null && !layers.Any(l => l.Id == startLayer.Id))
                    layers.Add(startLayer);

                if (stopLayer != null && !layers.Any(l => l.Id == stopLayer.Id))
                    layers.Add(stopLayer);
            }

            using (NewUpdateFromSourceScope())
            {
                // Matched by layer Id, so existing item view models are kept for layers that
                // remain.
                AvailableDrillSpanStartStopLayers.SynchronizeWith(layers, (src, dst) => src.Id == dst.Id, src => new DrillSpanStartStopLayerViewModel(src));
            }
        }

        private bool IsSymmetricLayerSpanOverlapped(ILayerStackInfo stackInfo)
        {
            // The symmetric span is taken from the master stack and then tested for overlap
            // against the source span.
            var symSpan = stackInfo.GetSymmetricMasterLayerSpan(SourceDrillSpan);
            return stackInfo.AreLayerSpansOverlapped(SourceDrillSpan, symSpan);
        }
        #endregion

        #region UpdateMethod
        private void UpdateSourceDrillSpan()
        {
            // The undo action label is built from DisplayName. The editor is reached through
            // DocumentServices, not the DrillSpanEditor property above.
            UpdateSource(string.Format(Resources.UIAction_ChangeLayerProperty, DisplayName),
                () => Document.DocumentServices.DrillSpanEditor.UpdateDrillSpan(this, SourceDrillSpan.DrillSpanId.StackId));
        }
        #endregion

        #region ExternalValidation
        protected override IValidationResult ExternalValidateCore()
        {
            // Uses the document's validation context together with only the annotations that
            // target the source span.
            return new ValidationResult(Document.ValidationResult.ValidationContext,
                Document.ValidationResult.GetAnnotationsForTarget(SourceDrillSpan));
        }
        #endregion

        #endregion
    }
}
