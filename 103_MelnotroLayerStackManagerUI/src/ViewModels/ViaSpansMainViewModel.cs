/*
 * Drives the via types editor grid for the selected stack of a document. It rebuilds a column list
 * and a row list of via span view models from the document's stackup, and keeps layer facts
 * derived from the stack: layer count, disabled and conductive indices, and symmetry index.
 * Messenger handlers filter messages by document id, refresh the stack info, the via spans or
 * both, and then send a transaction-complete notification to the per-document integration service.
 * Selection is held in two linked properties, the row and its ViaSpanId, whose change handlers set
 * each other and forward the id to the document view model. The add and delete commands edit
 * through the document's via span editor inside UpdateSource.
 */
using SimpleCommand = Melnotro.Infrastructure.Wpf.Commands.SimpleCommand;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Logging;
using Melnotro.Infrastructure.Notification;
using Melnotro.Infrastructure.Validation;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Wpf.Extensions;
using Melnotro.LayerStackManager.Extensions;
using Melnotro.LayerStackManager.Integrations;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.LayerSchema.DimensionalData;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.LayerStackManager.UI.Settings;
using Melnotro.LayerStackManager.UI.Utility;
using Melnotro.LayerStackManager.UI.ViewModels.Abstracts;
using ObjectType = Melnotro.LayerStackManager.Integrations.ObjectType;
using NotificationType = Melnotro.LayerStackManager.Integrations.NotificationType;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// Main View Model for the Via Types (named ViaSpans for the ViewId) editor view in the Editor panel.
    /// </summary>
    public class ViaSpansMainViewModel : DocumentViewChildViewModelBase, IIntegrationDataSource
    {
        public const string CViewId = "ViaSpans";
        public const string CViewDisplayName = "Via Types";
        public const string CGridSettingsKey = "ViaSpansGrid";

        /// <summary>
        /// Grid rows, matched to the selected stack's via spans by ViaSpanId in
        /// UpdateViaSpansFromSource.
        /// </summary>
        public ObservableCollection<ViaSpanViewModel> ViaSpans { get; } = new();
        /// <summary>
        /// Grid columns, rebuilt on each via span load: a leading conductive layer number column,
        /// one column per via span, then a trailing padding column.
        /// </summary>
        public ObservableCollectionEx<ViaSpanColumnViewModelBase> ViaSpanColumns { get; } = new();

        private int layerCount;
        /// <summary>
        /// Indices into the layer list built by UpdateStackInfoFromSource, so they count only
        /// enabled layers unless the master stack is shown.
        /// </summary>
        private HashSet<int> disabledLayerIndices;
        private HashSet<int> conductiveLayerIndices;
        /// <summary>
        /// Either the master stack's mid index, which may be fractional, or half the enabled layer
        /// count rounded down.
        /// </summary>
        private double symmetryIndex;

        private ViaSpanViewModel selectedViaSpan;
        private ViaSpanId? selectedViaSpanId;

        /// <summary>
        /// Cached result of the IntegrationService getter, kept when the document container has no
        /// registration.
        /// </summary>
        private IIntegrationService integrationService;

        public ViaSpansMainViewModel(DocumentViewModelBase documentViewModel) : base(documentViewModel)
        {
            InitializeCommands();
        }

        #region Properties

        public override string ViewId => CViewId;

        public override string ViewDisplayName => CViewDisplayName;

        public string GridSettingsKey => CGridSettingsKey;

        protected override Type RequiredSettingsType => typeof(ViaSpansMainViewSettings);

        protected override object CreateDefaultSettings()
        {
            return new ViaSpansMainViewSettings();
        }

        public Guid? SelectedStackId => DocumentViewModel.SelectedStackId;

        public IViaSpanEditor ViaSpanEditor => Document.DocumentServices?.ViaSpanEditor;

        public int LayerCount
        {
            get => layerCount;
            set => SetAndNotify(ref layerCount, value);
        }

        public HashSet<int> DisabledLayerIndices
        {
            get => disabledLayerIndices;
            set => SetAndNotify(ref disabledLayerIndices, value);
        }

        public HashSet<int> ConductiveLayerIndices
        {
            get => conductiveLayerIndices;
            set => SetAndNotify(ref conductiveLayerIndices, value);
        }

        public double SymmetryIndex
        {
            get => symmetryIndex;
            set => SetAndNotify(ref symmetryIndex, value);
        }

        public ViaSpanViewModel SelectedViaSpan
        {
            get => selectedViaSpan;
            set
            {
                // OnSelectedViaSpanChanged copies the row's id into SelectedViaSpanId, whose
                // handler then looks the row up again, so the two properties end up agreeing.
                SetAndNotify(
                    ref selectedViaSpan,
                    value,
                    onChanged: OnSelectedViaSpanChanged);
            }
        }

        public ViaSpanId? SelectedViaSpanId
        {
            get => selectedViaSpanId;
            set
            {
                SetAndNotify(
                    ref selectedViaSpanId,
                    value,
                    onChanged: OnSelectedViaSpanIdChanged);
            }
        }

        private void OnSelectedViaSpanChanged()
        {
            // Clearing the row selection clears the id too.
            SelectedViaSpanId = SelectedViaSpan?.ViaSpanId;
        }

        private void OnSelectedViaSpanIdChanged()
        {
            // The document view model is updated before the row lookup, so it holds the id even
            // when no row here matches it.
            DocumentViewModel.SelectedViaSpanId = SelectedViaSpanId;

            if (SelectedViaSpanId.HasValue)
            {
                // FirstOrDefault gives null when no row carries the id, which leaves no row
                // selected.
                SelectedViaSpan = ViaSpans
                                    .Where(vs => vs.ViaSpanId == SelectedViaSpanId.Value)
                                    .FirstOrDefault();
            }
            else
            {
                SelectedViaSpan = null;
            }

            // Every id change, including one that arrives by message, triggers an integration
            // notification.
            NotifyIntegrationServices();
        }

        public IIntegrationService IntegrationService
        {
            get
            {
                // The integration service is per document
                var documentContainer = Document.GetDocumentContainer();

                // The service is resolved again on each access while it is registered; otherwise
                // the last resolved value is returned, which stays null until a resolve succeeds.
                if (documentContainer.IsRegistered(typeof(IIntegrationService)))
                {
                    integrationService = documentContainer.Resolve<IIntegrationService>();
                }

                return integrationService;
            }
        }

        /// <summary>
        /// Shared handler for several message types: document messages count only for this
        /// document, while any other message always notifies.
        /// </summary>
        private void OnNotifyIntegrationServicesRequired<T>(T obj)
        {
            if (obj is DocumentMessageBase docMsg)
            {
                if (docMsg.DocumentId == Document.DocumentId)
                {
                    NotifyIntegrationServices();
                }
            }
            else
            {
                NotifyIntegrationServices();
            }
        }

        /// <summary>
        /// When viewId is given, a view-specific notification is sent first; the
        /// transaction-complete notification with an entity for the selected stack follows in every
        /// non-read-only case.
        /// </summary>
        public void NotifyIntegrationServices(string viewId = null)
        {
            // Don't notify if the document is read-only, it is synced with the integration devices already
            if (Document.IsReadOnly)
            {
                return;
            }

            if (viewId is not null)
            {
                IntegrationService?.Notify(this, Document.DocumentId, viewId);
            }

            // Construct the integration service entity object to pass in the notification args
            var entity = IntegrationService?.ConstructEntityAdapter(ObjectType.ViaSpan, Document, DocumentViewModel.SelectedStack, this);

            // Notify the integration service to update itself based on the custom event handling. 
            IntegrationService?.Notify(this, Document.DocumentId, NotificationType.TransactionComplete, entity);
        }

        #endregion

        #region Event Handling

        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();

            // Every registration here has a matching Unregister in UnsubscribeMessenger; a new
            // handler needs both lines.
            Messenger.Register<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
            Messenger.Register<SelectedStackChangedMessage>(this, OnSelectedStackChangedMessage);
            Messenger.Register<SelectedViaSpanChangedMessage>(this, OnSelectedViaSpanChangedMessage);
            // These four message types carry no refresh of their own and only trigger an
            // integration notification.
            Messenger.Register<FeatureSetChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Register<LayerStackChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Register<StackupChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Register<LayerChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Register<SelectedDocumentPartChangedMessage>(this, OnSelectedPartChangedMessage);
            Messenger.Register<LayerStackViewChangedMessage>(this, OnLayerStackViewChangedMessage);
        }

        protected override void UnsubscribeMessenger()
        {
            base.UnsubscribeMessenger();

            Messenger.Unregister<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
            Messenger.Unregister<SelectedStackChangedMessage>(this, OnSelectedStackChangedMessage);
            Messenger.Unregister<SelectedViaSpanChangedMessage>(this, OnSelectedViaSpanChangedMessage);
            Messenger.Unregister<FeatureSetChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Unregister<LayerStackChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Unregister<StackupChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Unregister<LayerChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Unregister<SelectedDocumentPartChangedMessage>(this, OnSelectedPartChangedMessage);
            Messenger.Unregister<LayerStackViewChangedMessage>(this, OnLayerStackViewChangedMessage);
        }

        private void OnLayerStackViewChangedMessage(LayerStackViewChangedMessage message)
        {
            if (message.DocumentId != Document.DocumentId)
            {
                return;
            }

            // Refreshes layer facts, then asks each existing row to reload itself; rows are
            // neither added nor removed here.
            UpdateStackInfoFromSource();
            foreach (var viaSpan in ViaSpans)
            {
                viaSpan.UpdateFromSource();
            }

            NotifyIntegrationServices();
        }

        private void OnSelectedPartChangedMessage(SelectedDocumentPartChangedMessage message)
        {
            // Runs a full reload only when this view is the part just selected in this document.
            if (message.DocumentId != Document.DocumentId || message.SelectedDocumentPartViewId != ViewId)
            {
                return;
            }

            UpdateFromSource();

            NotifyIntegrationServices();
        }

        private void OnStackupDocumentAggregatedMessage(StackupDocumentAggregatedMessage message)
        {
            if (message.DocumentId != Document.DocumentId)
            {
                return;
            }

            // Reloads only what the aggregated changes touch; unlike the other handlers, this one
            // sends no integration notification.
            if (message.HasStackMessages || message.HasLayerMessages)
            {
                UpdateStackInfoFromSource();
            }

            if (message.HasViaSpanMessages)
            {
                UpdateViaSpansFromSource();
            }
        }

        private void OnSelectedStackChangedMessage(SelectedStackChangedMessage message)
        {
            // Checks the document view model's current part rather than a value in the message, so
            // a stack change is ignored while another view is shown.
            if (message.DocumentId != Document.DocumentId || DocumentViewModel.SelectedDocumentPartViewId != ViewId)
            {
                return;
            }

            UpdateFromSource();

            NotifyIntegrationServices();
        }

        private void OnSelectedViaSpanChangedMessage(SelectedViaSpanChangedMessage message)
        {
            if (message.DocumentId != Document.DocumentId)
            {
                return;
            }

            // Assigning through the property runs the id change handler, which selects the
            // matching row, forwards the id and notifies integration.
            SelectedViaSpanId = message.SelectedViaSpanId;
        }

        #endregion

        #region Data Loading

        protected override void UpdateFromSourceCore(bool initializing)
        {
            base.UpdateFromSourceCore(initializing);

            // Stack info is loaded before the via spans.
            UpdateStackInfoFromSource();

            UpdateViaSpansFromSource();
        }

        private void UpdateStackInfoFromSource()
        {
            using var scope = NewUpdateFromSourceScope();

            // No selected stack, or no info for it, falls through to the empty defaults below.
            var stackInfo = SelectedStackId is not null ? Document.Stackup.GetLayerStackInfo(SelectedStackId.Value) : null;

            if (stackInfo is object)
            {
                IReadOnlyList<ILayer> allLayers;
                // With the master stack hidden, disabled layers are dropped before indexing, so
                // DisabledLayerIndices always ends up empty in that mode.
                if (!DocumentViewModel.ShowMasterStack)
                {
                    allLayers = stackInfo.AllLayers.Where(x => x.IsEnabled).ToList();
                }
                else
                {
                    allLayers = stackInfo.AllLayers;
                }

                // Pairs each kept layer with its position in the filtered list; the query is lazy
                // and is enumerated once for each set below.
                var layerIndexTuple = allLayers
                                      .Select((l, i) => new
                                      {
                                          Index = i,
                                          Layer = l
                                      });

                LayerCount = allLayers.Count();
                DisabledLayerIndices = new HashSet<int>(layerIndexTuple.Where(x => !x.Layer.IsEnabled).Select(x => x.Index));
                // A layer counts as conductive only if it is both enabled and electric.
                ConductiveLayerIndices = new HashSet<int>(layerIndexTuple.Where(x => x.Layer.IsEnabled && x.Layer.IsElectric()).Select(x => x.Index));
                SymmetryIndex = stackInfo.MasterStackMidIndexDbl;

                // Outside master stack mode the stored mid index is replaced by half the visible
                // count, rounded down; for example 7 layers give 3.5, then 3, and 8 layers give 4.
                if (!DocumentViewModel.ShowMasterStack)
                {
                    var d = ((double)allLayers.Count) / 2d;
                    SymmetryIndex = (int)Math.Floor(d);
                }
            }
            else
            {
                // Empty state with no stack: zero layers, empty index sets and symmetry index 0.
                LayerCount = 0;
                DisabledLayerIndices = new HashSet<int>();
                ConductiveLayerIndices = new HashSet<int>();
                SymmetryIndex = 0;
            }
        }

        private void UpdateViaSpansFromSource()
        {
            // A missing stack id or an unknown stack yields an empty via span list rather than
            // null.
            var selectedStack = SelectedStackId is not null ? Document.Stackup.Stacks.Dictionary.GetOrDefault(SelectedStackId.Value) : null;
            var sourceViaSpans = selectedStack?.ViaSpans ?? (IReadOnlyList<IViaSpan>)new List<IViaSpan>();

            var sourceViaSpanColumns = new List<Tuple<ViaSpanColumnType, IViaSpan>>();

            // The fixed columns are added only when at least one via span exists, so no spans
            // means no columns at all; 3 spans give 5 columns: number, 3 span columns, padding.
            if (sourceViaSpans.Count > 0)
            {
                sourceViaSpanColumns.Add(new Tuple<ViaSpanColumnType, IViaSpan>(ViaSpanColumnType.ConductiveLayerNumber, null));
            }

            sourceViaSpanColumns.AddRange(sourceViaSpans.Select(x => new Tuple<ViaSpanColumnType, IViaSpan>(ViaSpanColumnType.ViaSpan, x)));

            if (sourceViaSpans.Count > 0)
            {
                sourceViaSpanColumns.Add(new Tuple<ViaSpanColumnType, IViaSpan>(ViaSpanColumnType.PaddingRight, null));
            }

            using var scope = NewUpdateFromSourceScope();

            // Change events are suppressed for the whole rebuild.
            using (ViaSpanColumns.DeclareSuppressChangeEventsBlock())
            {
                // The existing columns are cleared and disposed first, so the synchronization
                // below builds the set from the source list.
                ViaSpanColumns.ClearAndDispose();
                ViaSpanColumns.SynchronizeVMWith(
                    sourceViaSpanColumns,
                    (src, dst) =>
                    {
                        // Columns match on type; span columns must also have the same ViaSpanId,
                        // while fixed columns match on type alone.
                        if (src.Item1 == dst.ColumnType)
                        {
                            if (dst is ViaSpanColumnViewModel viaSpanColumnVM)
                            {
                                return src.Item2?.ViaSpanId == viaSpanColumnVM.ViaSpanId;
                            }
                            else
                            {
                                return true;
                            }
                        }

                        return false;
                    },
                    src =>
                    {
                        // A source entry with a via span becomes a span column; entries without
                        // one become a fixed column of their type.
                        if (src.Item2 is not null)
                        {
                            return new ViaSpanColumnViewModel(this, src.Item2);
                        }
                        else
                        {
                            return new ViaSpanFixedColumnViewModel(this, src.Item1);
                        }
                    });
            }

            // Rows are matched by ViaSpanId, with new ones built by the factory; the restored
            // selection is assigned through the property, so the id handlers run too.
            SelectedViaSpan = ViaSpans.UpdateListAndRestoreSelection(
                                SelectedViaSpan,
                                () => ViaSpans.SynchronizeVMWith(
                                                    sourceViaSpans,
                                                    (src, dst) => src.ViaSpanId == dst.ViaSpanId,
                                                    src => new ViaSpanViewModel(this, src)));
        }

        #endregion

        #region Validation
        protected override ValidationResult GetOverallValidationResult()
        {
            // Gathers document errors that target any via span, not only those of the selected
            // stack.
            var viaSpanAnnotations = Document.ValidationResult.Errors
                .Where(x => x.Target is IViaSpan);

            var viaSpanValidation = base.GetOverallValidationResult();

            // Add Vias Invalid prompt
            if (viaSpanAnnotations.Any())
            {
                // A single generic annotation is added however many via span errors exist.
                viaSpanValidation.Annotations.Add(new ValidationAnnotation(null, null, "Via error(s) found", ValidationSeverity.Error));
            }

            return viaSpanValidation;
        }

        #endregion

        #region Commands

        private void InitializeCommands()
        {
            // Both commands are created in the constructor, before any settings or messages are
            // handled.
            AddViaSpanCommand = new SimpleCommand(AddViaSpanExecuted, AddViaSpanCanExecute);
            DeleteViaSpanCommand = new SimpleCommand(DeleteViaSpanExecuted, DeleteViaSpanCanExecute);
        }

        #region Add Via Span

        public ICommand AddViaSpanCommand { get; private set; }

        private void AddViaSpanExecuted()
        {
            IViaSpan newViaSpan = null;
            // The new span is captured from inside UpdateSource; SelectedStackId.Value and
            // ViaSpanEditor are used unchecked, relying on AddViaSpanCanExecute having required
            // both.
            UpdateSource("Add via type", () => newViaSpan = ViaSpanEditor.InsertDefaultViaSpan(null, SelectedStackId.Value, SelectedViaSpanId?.Id, false, null));
            // When no span comes back, the selection stays as it was.
            if (newViaSpan is not null)
            {
                SelectedViaSpanId = newViaSpan.ViaSpanId;
            }
        }

        private bool AddViaSpanCanExecute()
        {
            bool canExecute = false;
            // Any exception while checking makes the command unavailable instead of propagating.
            UIService.ExceptionBarrier(() => canExecute = SelectedStackId is not null && ViaSpanEditor?.CanInsertDefaultViaSpan(null, SelectedStackId.Value, SelectedViaSpanId?.Id, false) == true,
                nameof(AddViaSpanCanExecute), this, ex => canExecute = false);
            return canExecute;
        }

        #endregion

        #region Delete Via Span

        public ICommand DeleteViaSpanCommand { get; private set; }

        private void DeleteViaSpanExecuted()
        {
            // Uses SelectedViaSpanId.Value and ViaSpanEditor unchecked, relying on
            // DeleteViaSpanCanExecute having required a selected id and an editor that allows the
            // delete.
            UpdateSource("Delete via type", () => ViaSpanEditor.DeleteViaSpan(SelectedViaSpanId.Value));
        }

        private bool DeleteViaSpanCanExecute()
        {
            bool canExecute = false;
            // Any exception while checking makes the command unavailable instead of propagating.
            UIService.ExceptionBarrier(() => canExecute = SelectedViaSpanId is not null && ViaSpanEditor?.CanDeleteViaSpan(SelectedViaSpanId.Value) == true,
                nameof(DeleteViaSpanCanExecute), this, ex => canExecute = false);
            return canExecute;
        }

        #endregion

        #endregion
    }
}
