/*
 * Backs the back drill table of the editor panel. It mirrors the selected stack's drill spans as
 * row view models and derives, from the stack's layers, the layer count, the disabled and
 * conductive indices and the symmetry index. Messenger messages for this document reload the stack
 * info, the rows or both. The drill span selection is kept in step with the document view model in
 * both directions. Adding and deleting go through the document's drill span editor inside
 * UpdateSource. Selection changes and reloads send the current drill span entity to the document's
 * integration service.
 */
using SimpleCommand = Melnotro.Infrastructure.Wpf.Commands.SimpleCommand;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Validation;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Extensions;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Integrations;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.LayerStackManager.UI.Utility;
using ObjectType = Melnotro.LayerStackManager.Integrations.ObjectType;
using NotificationType = Melnotro.LayerStackManager.Integrations.NotificationType;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// Main View Model for the Back Drills (named DrillSpans for the ViewId) editor view in the Editor panel:
    /// the drill spans of the selected stack, the selected one kept in step with the document view model.
    /// </summary>
    public class DrillSpansMainViewModel : DocumentViewChildViewModelBase, IIntegrationDataSource
    {
        /// <summary>
        /// The selected document part view id is compared with this value, so the part and stack
        /// messages reload this view only while it is the selected part.
        /// </summary>
        public const string CViewId = "DrillSpans";
        public const string CViewDisplayName = "Back Drills";
        public const string CGridSettingsKey = "DrillSpansGrid";

        /// <summary>
        /// On every reload, rows are matched to the source drill spans by id.
        /// </summary>
        public ObservableCollection<DrillSpanViewModel> DrillSpans { get; } = new();

        private int layerCount;
        private HashSet<int> disabledLayerIndices = new();
        private HashSet<int> conductiveLayerIndices = new();
        private double symmetryIndex;

        private DrillSpanViewModel selectedDrillSpan;
        private DrillSpanId? selectedDrillSpanId;

        private IIntegrationService integrationService;

        public DrillSpansMainViewModel(DocumentViewModelBase documentViewModel) : base(documentViewModel)
        {
            AddDrillSpanCommand = new SimpleCommand(AddDrillSpanExecuted, AddDrillSpanCanExecute);
            DeleteDrillSpanCommand = new SimpleCommand(DeleteDrillSpanExecuted, DeleteDrillSpanCanExecute);
        }

        #region Properties

        public override string ViewId => CViewId;

        public override string ViewDisplayName => CViewDisplayName;

        public string GridSettingsKey => CGridSettingsKey;

        public Guid? SelectedStackId => DocumentViewModel.SelectedStackId;

        /// <summary>
        /// Null when the document has no services, and the command checks then report false.
        /// </summary>
        public IDrillSpanEditor DrillSpanEditor => Document.DocumentServices?.DrillSpanEditor;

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

        public DrillSpanViewModel SelectedDrillSpan
        {
            get => selectedDrillSpan;
            // Setting a row writes its id, and setting an id looks the row up again, so either
            // property can drive the selection.
            set => SetAndNotify(ref selectedDrillSpan, value, onChanged: () => SelectedDrillSpanId = SelectedDrillSpan?.DrillSpanId);
        }

        public DrillSpanId? SelectedDrillSpanId
        {
            get => selectedDrillSpanId;
            set => SetAndNotify(ref selectedDrillSpanId, value, onChanged: OnSelectedDrillSpanIdChanged);
        }

        private void OnSelectedDrillSpanIdChanged()
        {
            // The id goes to the document view model first; an id with no matching row here leaves
            // SelectedDrillSpan null.
            DocumentViewModel.SelectedDrillSpanId = SelectedDrillSpanId;
            SelectedDrillSpan = SelectedDrillSpanId.HasValue
                ? DrillSpans.FirstOrDefault(ds => ds.DrillSpanId == SelectedDrillSpanId.Value)
                : null;

            NotifyIntegrationServices();
        }

        public IIntegrationService IntegrationService
        {
            get
            {
                // The integration service is per document
                var documentContainer = Document.GetDocumentContainer();

                // The service is resolved again on each get while it is registered; otherwise the
                // last resolved service, or null, is returned.
                if (documentContainer.IsRegistered(typeof(IIntegrationService)))
                {
                    integrationService = documentContainer.Resolve<IIntegrationService>();
                }

                return integrationService;
            }
        }

        public void NotifyIntegrationServices(string viewId = null)
        {
            // Don't notify if the document is read-only, it is synced with the integration devices already
            if (Document.IsReadOnly)
            {
                return;
            }

            // A view id adds a notification for that view before the usual transaction-complete
            // notification.
            if (viewId is not null)
            {
                IntegrationService?.Notify(this, Document.DocumentId, viewId);
            }

            // The entity adapter is built from the selected stack, with this view model as its
            // data source.
            var entity = IntegrationService?.ConstructEntityAdapter(ObjectType.DrillSpan, Document, DocumentViewModel.SelectedStack, this);
            IntegrationService?.Notify(this, Document.DocumentId, NotificationType.TransactionComplete, entity);
        }

        #endregion

        #region Event Handling

        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();

            // Each registration here has a matching Unregister in UnsubscribeMessenger.
            Messenger.Register<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
            Messenger.Register<SelectedStackChangedMessage>(this, OnSelectedStackChangedMessage);
            Messenger.Register<SelectedDrillSpanChangedMessage>(this, OnSelectedDrillSpanChangedMessage);
            Messenger.Register<SelectedDocumentPartChangedMessage>(this, OnSelectedPartChangedMessage);
        }

        protected override void UnsubscribeMessenger()
        {
            base.UnsubscribeMessenger();

            Messenger.Unregister<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
            Messenger.Unregister<SelectedStackChangedMessage>(this, OnSelectedStackChangedMessage);
            Messenger.Unregister<SelectedDrillSpanChangedMessage>(this, OnSelectedDrillSpanChangedMessage);
            Messenger.Unregister<SelectedDocumentPartChangedMessage>(this, OnSelectedPartChangedMessage);
        }

        private void OnSelectedPartChangedMessage(SelectedDocumentPartChangedMessage message)
        {
            // Reloads only when this view of this document becomes the selected part.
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

            // Stack or layer changes refresh the layer info, and stack or drill span changes
            // refresh the rows, so a change to layers alone leaves the rows as they are.
            if (message.HasStackMessages || message.HasLayerMessages)
            {
                UpdateStackInfoFromSource();
            }

            if (message.HasStackMessages || message.HasDrillSpanMessages)
            {
                UpdateDrillSpansFromSource();
            }
        }

        private void OnSelectedStackChangedMessage(SelectedStackChangedMessage message)
        {
            // This check uses the document view model's current part, unlike the part message,
            // which carries its own view id.
            if (message.DocumentId != Document.DocumentId || DocumentViewModel.SelectedDocumentPartViewId != ViewId)
            {
                return;
            }

            UpdateFromSource();
            NotifyIntegrationServices();
        }

        private void OnSelectedDrillSpanChangedMessage(SelectedDrillSpanChangedMessage message)
        {
            if (message.DocumentId != Document.DocumentId)
            {
                return;
            }

            // The id goes through the setter, which writes it back to the document view model and
            // notifies the integration service.
            SelectedDrillSpanId = message.SelectedDrillSpanId;
        }

        #endregion

        #region Data Loading

        protected override void UpdateFromSourceCore(bool initializing)
        {
            base.UpdateFromSourceCore(initializing);

            UpdateStackInfoFromSource();
            UpdateDrillSpansFromSource();
        }

        /// <summary>
        /// Layer indices count the layers the grid shows: the enabled ones, or all of the master
        /// stack when it is shown.
        /// </summary>
        private void UpdateStackInfoFromSource()
        {
            // Example: suppose the stack's layers are A enabled, B disabled, and C enabled and
            // electric. With the master stack shown, LayerCount is 3, DisabledLayerIndices is {1},
            // ConductiveLayerIndices is {2}, and SymmetryIndex comes from MasterStackMidIndexDbl.
            // Otherwise only A and C are listed, so LayerCount is 2, there are no disabled
            // indices, ConductiveLayerIndices is {1}, and SymmetryIndex is floor(2 / 2) = 1.
            using var scope = NewUpdateFromSourceScope();

            var stackInfo = SelectedStackId is not null ? Document.Stackup.GetLayerStackInfo(SelectedStackId.Value) : null;
            if (stackInfo is null)
            {
                // When no stack is selected, or the selected one is not found, every value is
                // reset to empty or zero.
                LayerCount = 0;
                DisabledLayerIndices = new HashSet<int>();
                ConductiveLayerIndices = new HashSet<int>();
                SymmetryIndex = 0;
                return;
            }

            IReadOnlyList<ILayer> allLayers = DocumentViewModel.ShowMasterStack
                ? stackInfo.AllLayers
                : stackInfo.AllLayers.Where(x => x.IsEnabled).ToList();
            var indexed = allLayers.Select((l, i) => new { Index = i, Layer = l }).ToList();

            LayerCount = allLayers.Count;
            // Only the master stack view can produce disabled indices, because otherwise every
            // listed layer is enabled.
            DisabledLayerIndices = new HashSet<int>(indexed.Where(x => !x.Layer.IsEnabled).Select(x => x.Index));
            ConductiveLayerIndices = new HashSet<int>(indexed.Where(x => x.Layer.IsEnabled && x.Layer.IsElectric()).Select(x => x.Index));
            SymmetryIndex = DocumentViewModel.ShowMasterStack
                ? stackInfo.MasterStackMidIndexDbl
                : (int)Math.Floor(allLayers.Count / 2d);
        }

        private void UpdateDrillSpansFromSource()
        {
            var selectedStack = SelectedStackId is not null ? Document.Stackup.Stacks.Dictionary.GetOrDefault(SelectedStackId.Value) : null;
            // A missing stack gives an empty source, so the table is emptied.
            var sourceDrillSpans = selectedStack?.DrillSpans ?? (IReadOnlyList<IDrillSpan>)new List<IDrillSpan>();

            using var scope = NewUpdateFromSourceScope();

            // Rows are matched by drill span id so existing row view models are kept, and the
            // previous selection is restored when its row still exists.
            SelectedDrillSpan = DrillSpans.UpdateListAndRestoreSelection(
                                SelectedDrillSpan,
                                () => DrillSpans.SynchronizeVMWith(
                                                    sourceDrillSpans,
                                                    (src, dst) => src.DrillSpanId == dst.DrillSpanId,
                                                    src => new DrillSpanViewModel(this, src)));
        }

        #endregion

        #region Validation

        protected override ValidationResult GetOverallValidationResult()
        {
            var drillSpanValidation = base.GetOverallValidationResult();

            // Any document error whose target is a drill span adds a single error annotation,
            // whichever stack the span belongs to.
            if (Document.ValidationResult.Errors.Any(x => x.Target is IDrillSpan))
            {
                drillSpanValidation.Annotations.Add(new ValidationAnnotation(null, null, "Back drill error(s) found", ValidationSeverity.Error));
            }

            return drillSpanValidation;
        }

        #endregion

        #region Commands

        public ICommand AddDrillSpanCommand { get; }

        private void AddDrillSpanExecuted()
        {
            IDrillSpan newDrillSpan = null;
            // The new span is captured inside the update so that it can be selected afterwards.
            // The insert is positioned by the selected span's id, which is null when nothing is
            // selected. SelectedStackId.Value relies on AddDrillSpanCanExecute having required a
            // selected stack.
            UpdateSource("Add back drill", () => newDrillSpan = DrillSpanEditor.InsertDefaultDrillSpan(null, SelectedStackId.Value, SelectedDrillSpanId?.Id, false));
            if (newDrillSpan is not null)
            {
                SelectedDrillSpanId = newDrillSpan.DrillSpanId;
            }
        }

        private bool AddDrillSpanCanExecute()
        {
            bool canExecute = false;
            // The barrier catches any exception in the check and makes the command unavailable,
            // and a null editor also gives false through the == true comparison.
            UIService.ExceptionBarrier(() => canExecute = SelectedStackId is not null && DrillSpanEditor?.CanInsertDefaultDrillSpan(null, SelectedStackId.Value, SelectedDrillSpanId?.Id, false) == true,
                nameof(AddDrillSpanCanExecute), this, ex => canExecute = false);
            return canExecute;
        }

        public ICommand DeleteDrillSpanCommand { get; }

        private void DeleteDrillSpanExecuted()
        {
            // SelectedDrillSpanId.Value relies on DeleteDrillSpanCanExecute having required a
            // selection.
            UpdateSource("Delete back drill", () => DrillSpanEditor.DeleteDrillSpan(SelectedDrillSpanId.Value));
        }

        private bool DeleteDrillSpanCanExecute()
        {
            bool canExecute = false;
            // As with adding, no selection, a null editor, an editor that refuses, or an exception
            // each give false.
            UIService.ExceptionBarrier(() => canExecute = SelectedDrillSpanId is not null && DrillSpanEditor?.CanDeleteDrillSpan(SelectedDrillSpanId.Value) == true,
                nameof(DeleteDrillSpanCanExecute), this, ex => canExecute = false);
            return canExecute;
        }

        #endregion
    }
}
