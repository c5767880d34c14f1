/*
 * Lists the document's impedance profiles as rows and keeps the selected profile in step with the
 * document view model, in both directions. Profiles are reloaded from the document's stackup when
 * this view becomes the selected part, or when an aggregated change message for the document
 * carries impedance profile messages. A new selection is written to the document view model and
 * then reported to the per-document integration service. The add and delete commands ask the
 * document's impedance profile editor first, then run their edits through UpdateSource, so edits
 * come back as source changes rather than being applied to the rows directly.
 */
using SimpleCommand = Melnotro.Infrastructure.Wpf.Commands.SimpleCommand;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.Infrastructure.Validation;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Extensions;
using Melnotro.LayerStackManager.Integrations;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Messages;
using ObjectType = Melnotro.LayerStackManager.Integrations.ObjectType;
using NotificationType = Melnotro.LayerStackManager.Integrations.NotificationType;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// Main View Model for the Impedance editor view in the Editor panel: the document's impedance
    /// profiles, the selected one kept in step with the document view model.
    /// </summary>
    public class ImpedanceMainViewModel : DocumentViewChildViewModelBase, IIntegrationDataSource
    {
        public const string CViewId = "Impedance";
        public const string CViewDisplayName = "Impedance";
        public const string CGridSettingsKey = "ImpedanceGrid";

        /// <summary>
        /// One row per profile in the document's stackup. It is matched to the source by profile id
        /// on every reload, so an existing row view model is kept across reloads.
        /// </summary>
        public ObservableCollection<ImpedanceProfileViewModel> ImpedanceProfiles { get; } = new();

        /// <summary>
        /// Backing field for the selected row; the id below is the value shared with the document
        /// view model.
        /// </summary>
        private ImpedanceProfileViewModel selectedImpedanceProfile;
        private Guid? selectedImpedanceProfileId;

        /// <summary>
        /// Last service resolved from the document container; the IntegrationService getter returns
        /// it when the container has none registered.
        /// </summary>
        private IIntegrationService integrationService;

        public ImpedanceMainViewModel(DocumentViewModelBase documentViewModel) : base(documentViewModel)
        {
            AddImpedanceProfileCommand = new SimpleCommand(AddImpedanceProfileExecuted, AddImpedanceProfileCanExecute);
            DeleteImpedanceProfileCommand = new SimpleCommand(DeleteImpedanceProfileExecuted, DeleteImpedanceProfileCanExecute);
        }

        #region Properties

        public override string ViewId => CViewId;

        public override string ViewDisplayName => CViewDisplayName;

        public string GridSettingsKey => CGridSettingsKey;

        /// <summary>
        /// Null when the document has no services, in which case both CanExecute methods return
        /// false.
        /// </summary>
        public IImpedanceProfileEditor ImpedanceProfileEditor => Document.DocumentServices?.ImpedanceProfileEditor;

        public ImpedanceProfileViewModel SelectedImpedanceProfile
        {
            get => selectedImpedanceProfile;
            // Selecting a row sets the id, and the id handler looks the row up again by id, so
            // selection can be driven from either the row or the id.
            set => SetAndNotify(ref selectedImpedanceProfile, value, onChanged: () => SelectedImpedanceProfileId = SelectedImpedanceProfile?.Id);
        }

        public Guid? SelectedImpedanceProfileId
        {
            get => selectedImpedanceProfileId;
            set => SetAndNotify(ref selectedImpedanceProfileId, value, onChanged: OnSelectedImpedanceProfileIdChanged);
        }

        private void OnSelectedImpedanceProfileIdChanged()
        {
            // The document view model is updated before the row lookup, so it holds the id even
            // when no row here has that id. In that case SelectedImpedanceProfile becomes null.
            DocumentViewModel.SelectedImpedanceProfileId = SelectedImpedanceProfileId;
            SelectedImpedanceProfile = SelectedImpedanceProfileId.HasValue
                ? ImpedanceProfiles.FirstOrDefault(p => p.Id == SelectedImpedanceProfileId.Value)
                : null;

            // Every selection change, including a change to null, ends in a TransactionComplete
            // notification unless the document is read-only.
            NotifyIntegrationServices();
        }

        public IIntegrationService IntegrationService
        {
            get
            {
                // The integration service is per document
                var documentContainer = Document.GetDocumentContainer();

                // Resolved again on every read while registered. When nothing is registered, the
                // last resolved instance is returned, or null if none was ever resolved.
                if (documentContainer.IsRegistered(typeof(IIntegrationService)))
                {
                    integrationService = documentContainer.Resolve<IIntegrationService>();
                }

                return integrationService;
            }
        }

        /// <summary>
        /// With a viewId, a view notification is sent first. The TransactionComplete notification
        /// is always sent, carrying an Impedance entity adapter built for the selected stack with
        /// this object as its data source. Nothing is sent when no integration service is
        /// available.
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

            var entity = IntegrationService?.ConstructEntityAdapter(ObjectType.Impedance, Document, DocumentViewModel.SelectedStack, this);
            IntegrationService?.Notify(this, Document.DocumentId, NotificationType.TransactionComplete, entity);
        }

        #endregion

        #region Event Handling

        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();

            Messenger.Register<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
            Messenger.Register<SelectedImpedanceProfileChangedMessage>(this, OnSelectedImpedanceProfileChangedMessage);
            Messenger.Register<SelectedDocumentPartChangedMessage>(this, OnSelectedPartChangedMessage);
        }

        protected override void UnsubscribeMessenger()
        {
            base.UnsubscribeMessenger();

            Messenger.Unregister<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
            Messenger.Unregister<SelectedImpedanceProfileChangedMessage>(this, OnSelectedImpedanceProfileChangedMessage);
            Messenger.Unregister<SelectedDocumentPartChangedMessage>(this, OnSelectedPartChangedMessage);
        }

        private void OnSelectedPartChangedMessage(SelectedDocumentPartChangedMessage message)
        {
            // Ignores other documents and other parts: only switching to this Impedance view of
            // this document triggers a reload and a notification.
            if (message.DocumentId != Document.DocumentId || message.SelectedDocumentPartViewId != ViewId)
            {
                return;
            }

            UpdateFromSource();
            NotifyIntegrationServices();
        }

        private void OnStackupDocumentAggregatedMessage(StackupDocumentAggregatedMessage message)
        {
            // Aggregated messages with no impedance profile messages, such as other stackup edits,
            // leave the rows untouched.
            if (message.DocumentId == Document.DocumentId && message.GetMessages<ImpedanceProfileMessageBase>().Any())
            {
                UpdateImpedanceProfilesFromSource();
            }
        }

        private void OnSelectedImpedanceProfileChangedMessage(SelectedImpedanceProfileChangedMessage message)
        {
            if (message.DocumentId != Document.DocumentId)
            {
                return;
            }

            // Goes through the id setter, so the row lookup and integration notification run just
            // as they do for a local selection.
            SelectedImpedanceProfileId = message.SelectedImpedanceProfileId;
        }

        #endregion

        #region Data Loading

        protected override void UpdateFromSourceCore(bool initializing)
        {
            base.UpdateFromSourceCore(initializing);

            UpdateImpedanceProfilesFromSource();
        }

        private void UpdateImpedanceProfilesFromSource()
        {
            // The source profiles are copied to a list first, so the synchronisation below works
            // over a fixed set.
            var sourceProfiles = Document.Stackup.ImpedanceProfiles.ToList();

            using var scope = NewUpdateFromSourceScope();

            // Rows are matched by profile id so existing row view models are kept, and the
            // previous selection is restored when its row still exists.
            SelectedImpedanceProfile = ImpedanceProfiles.UpdateListAndRestoreSelection(
                                SelectedImpedanceProfile,
                                () => ImpedanceProfiles.SynchronizeVMWith(
                                                    sourceProfiles,
                                                    (src, dst) => src.Id == dst.Id,
                                                    src => new ImpedanceProfileViewModel(this, src)));
        }

        #endregion

        #region Validation

        protected override ValidationResult GetOverallValidationResult()
        {
            var impedanceValidation = base.GetOverallValidationResult();

            // Adds one annotation however many errors target impedance profiles. For example,
            // three profile errors still give a single "Impedance error(s) found" entry.
            if (Document.ValidationResult.Errors.Any(x => x.Target is IImpedanceProfile))
            {
                impedanceValidation.Annotations.Add(new ValidationAnnotation(null, null, "Impedance error(s) found", ValidationSeverity.Error));
            }

            return impedanceValidation;
        }

        #endregion

        #region Commands

        public ICommand AddImpedanceProfileCommand { get; }

        /// <summary>
        /// A new profile is single-ended in single-layer mode and a differential pair otherwise.
        /// </summary>
        private ImpedanceProfileType NewProfileType =>
            Document.IsSingleLayerMode ? ImpedanceProfileType.Single : ImpedanceProfileType.Differential;

        private void AddImpedanceProfileExecuted()
        {
            IImpedanceProfile newProfile = null;
            // The new profile is captured from inside the UpdateSource action. If the insert
            // returns null, the selection is left unchanged.
            UpdateSource("Add impedance profile", () => newProfile = ImpedanceProfileEditor.InsertDefaultImpedanceProfile(NewProfileType, SelectedImpedanceProfileId, false));
            if (newProfile is not null)
            {
                SelectedImpedanceProfileId = newProfile.Id;
            }
        }

        private bool AddImpedanceProfileCanExecute()
        {
            bool canExecute = false;
            // Uses the same arguments as the execute path, so the command is enabled only for the
            // insert it would attempt. A null editor makes the comparison false, and an exception
            // is caught and turns the command off.
            UIService.ExceptionBarrier(() => canExecute = ImpedanceProfileEditor?.CanInsertDefaultImpedanceProfile(NewProfileType, SelectedImpedanceProfileId, false) == true,
                nameof(AddImpedanceProfileCanExecute), this, ex => canExecute = false);
            return canExecute;
        }

        public ICommand DeleteImpedanceProfileCommand { get; }

        private void DeleteImpedanceProfileExecuted()
        {
            // Depends on DeleteImpedanceProfileCanExecute, which enables the command only when an
            // id is selected.
            UpdateSource("Delete impedance profile", () => ImpedanceProfileEditor.DeleteImpedanceProfile(SelectedImpedanceProfileId.Value));
        }

        private bool DeleteImpedanceProfileCanExecute()
        {
            bool canExecute = false;
            UIService.ExceptionBarrier(() => canExecute = SelectedImpedanceProfileId is not null && ImpedanceProfileEditor?.CanDeleteImpedanceProfile(SelectedImpedanceProfileId.Value) == true,
                nameof(DeleteImpedanceProfileCanExecute), this, ex => canExecute = false);
            return canExecute;
        }

        #endregion
    }
}
