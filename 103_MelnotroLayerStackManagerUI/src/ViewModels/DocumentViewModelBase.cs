/*
 * Keeps a stackup document's view selection (part view, branch, section, stack, layer, impedance
 * profile, transmission line, via span and drill span) and exposes it to the view. Each selection
 * id setter runs a change handler that looks up the matching object in Document.Stackup, sets the
 * object property and sends a Messenger message. For rigid-flex documents it also builds two
 * navigation trees of branches and stack nodes, and moves selection from a navigation path. It
 * follows unit system, feature set and technology component changes. It saves and restores
 * selection through the undo recorder, and InitializeCore must run before DisposeCore so event and
 * recorder registration pair up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.Collections;
using Melnotro.Data.Dimensional.Wpf;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf.Commands;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Transactions;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.Infrastructure.Wpf;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.Helpers;
using Melnotro.LayerStackManager.Integrations;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Parts;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Commands;
using Melnotro.LayerStackManager.UI.Component;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.LayerStackManager.UI.Parts;
using Melnotro.LayerStackManager.UI.Services;
using Melnotro.LayerStackManager.UI.ViewModels.Abstracts;
using DevExpress.Xpf.Grid;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// Base view model for one stackup document; the Selected*Id properties are the writable inputs
    /// and the matching Selected* object properties are derived from them by the change handlers.
    /// </summary>
    public abstract class DocumentViewModelBase : ViewModelBase, IDocumentViewModel, IStateManager, INavigationSource
    {
        protected override object CreateDefaultSettings()
        {
            return new Settings.DocumentViewSettingsBase();
        }

        #region Private members

        /// <summary>
        /// Unit designator used by ChangeUnitSystem when neither the caller nor the document data
        /// provider supplies one.
        /// </summary>
        private const string DefaultMeasurementSystem = "mil";

        /// <summary>
        /// Resolved with TryResolve, so it may be null; every use goes through a null-conditional
        /// call.
        /// </summary>
        private INavigationManager navManager;
        private ITypeMetadataProvider layerSchema;

        private bool reverseMainLayers;

        private string selectedDocumentPartViewId;

        /// <summary>
        /// Backing fields for the selection; each id field is paired with the object resolved from
        /// it and set only by that id's change handler.
        /// </summary>
        private Guid? selectedStackId;
        private Guid? selectedBranchId;
        private IBranch selectedBranch;
        /// <summary>
        /// Maps a layer stack id to its node in SimpleNavigationList so stack renames can update
        /// the node name in place; only the first node built for a stack is kept.
        /// </summary>
        protected Dictionary<Guid, NavigationNodeModel> SimpleStackNavigationMap { get; } = new Dictionary<Guid, NavigationNodeModel>();
        public ObservableCollectionEx<NavigationNodeModel> SimpleNavigationList { get; } = new ObservableCollectionEx<NavigationNodeModel>();
        /// <summary>
        /// Same role as SimpleStackNavigationMap, but for nodes in the nested
        /// HierarchyNavigationList tree.
        /// </summary>
        protected Dictionary<Guid, NavigationNodeModel> HierarchyStackNavigationMap { get; } = new Dictionary<Guid, NavigationNodeModel>();
        public ObservableCollectionEx<NavigationNodeModel> HierarchyNavigationList { get; } = new ObservableCollectionEx<NavigationNodeModel>();
        private BranchSectionId? selectedSectionId;
        private IBranchSection selectedSection;
        private ILayerStack selectedStack;

        private LayerId? selectedLayerId;
        private ILayer selectedLayer;

        private Guid? selectedImpedanceProfileId;
        private IImpedanceProfile selectedImpedanceProfile;

        private TransmissionLineId? selectedTransmissionLineId;
        private ITransmissionLine selectedTransmissionLine;
        private ITransmissionLine selectedActualTransmissionLine;

        private ViaSpanId? selectedViaSpanId;
        private IViaSpan selectedViaSpan;

        private DrillSpanId? selectedDrillSpanId;
        private IDrillSpan selectedDrillSpan;

        private IIntegrationService integrationService;
        /// <summary>
        /// Set once ChangeUnitSystem gets an explicit unit designator; after that, unit system
        /// messages no longer override the manual choice.
        /// </summary>
        private bool isManualyChanged;

        #endregion

        #region Constructor

        public DocumentViewModelBase(IDIContainer documentUIContainer) : base(documentUIContainer)
        {
            DocumentUIContainer = documentUIContainer;

            // The UI component is required, while the 3D visualization component is optional and
            // stays null when not registered.
            LsmUIComponent = DocumentUIContainer.Resolve<ILayerStackManagerUIComponent>();
            ThreeDVisualizationComponent = DocumentUIContainer.TryResolve<IThreeDVisualizationComponent>();

            Document = DocumentUIContainer.Resolve<IStackupDocumentInternal>();

            navManager = DocumentUIContainer.TryResolve<INavigationManager>();
        }

        protected override void InitializeCore()
        {
            base.InitializeCore();

            // Registers this object so the undo recorder can capture and restore selection through
            // IStateManager.GetState and RestoreState.
            UndoRecorder?.RegisterStateManager(this);

            // Passes initializing = true so UpdateFromSource is not run yet during initialization;
            // later technology changes do refresh from source.
            UpdateTechnologyUIComponent(true);
            Document.TechnologyComponentChanged += OnTechnologyComponentChanged;

            Document.DocumentDimPreferencesChanged += OnDocumentDimPreferencesChanged;
        }

        /// <summary>
        /// Forwards the document's new dimension preferences to other listeners and refreshes
        /// bindings to DimPreferences.
        /// </summary>
        private void OnDocumentDimPreferencesChanged(object sender, EventArgs e)
        {
            Messenger?.Send(new DimPreferencesChangedMessage(this, Document.DimPreferences));
            OnPropertyChanged(nameof(DimPreferences));
        }

        /// <summary>
        /// Undoes the registrations made in InitializeCore; both event handlers must be removed
        /// here, because the document can outlive this view model.
        /// </summary>
        protected override void DisposeCore()
        {
            UndoRecorder?.UnregisterStateManager(this);

            Document.TechnologyComponentChanged -= OnTechnologyComponentChanged;
            Document.DocumentDimPreferencesChanged -= OnDocumentDimPreferencesChanged;

            base.DisposeCore();
        }

        #endregion

        #region Public properties

        public DimPreferences DimPreferences => Document.DimPreferences;

        public IDIContainer DocumentUIContainer { get; }
        public IStackupDocumentInternal Document { get; private set; }
        public IFeatureSetManager FeatureSetManager => Document.FeatureSetManager;

        public ILayerStackManagerUIComponent LsmUIComponent { get; }
        public ILayerStackManagerComponent LsmComponent => LsmUIComponent.LayerStackManagerComponent;

        public IThreeDVisualizationComponent ThreeDVisualizationComponent { get; }

        public new Settings.DocumentViewSettingsBase Settings
        {
            get => (Settings.DocumentViewSettingsBase)base.Settings;
            set => base.Settings = value;
        }

        public ITypeMetadataProvider LayerSchema
        {
            get => layerSchema;
            set => SetAndNotify(ref layerSchema, value);
        }

        public bool ReverseMainLayers
        {
            get => reverseMainLayers;
            set => SetAndNotify(ref reverseMainLayers, value);
        }

        /// <summary>
        /// False when the document is in rigid-flex-2 or single-layer mode, true otherwise.
        /// </summary>
        public bool ShowMasterStack
        {
            get
            {
                if (((IStackupDocument)Document).IsRigidFlex2 || ((IStackupDocument)Document).IsSingleLayerMode)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// True only for a selected section that holds no stacks; false when nothing is selected.
        /// </summary>
        public bool IsSelectedBlankSection => SelectedSection != null && SelectedSection.Stacks.Count == 0;

        public virtual bool IsDialogMode => false;

        /// <summary>
        /// Setting it runs OnSelectedDocumentPartViewIdChanged, which broadcasts the new part view
        /// and notifies the integration service.
        /// </summary>
        public string SelectedDocumentPartViewId
        {
            get => selectedDocumentPartViewId;
            set
            {
                // "Board" is only allowed for rigid-flex-2 documents; for others it is compared
                // case-insensitively and replaced with "Stackup", so "board" becomes "Stackup".
                if (string.Equals(value, "Board",
                        StringComparison.InvariantCultureIgnoreCase) && !((IStackupDocument)Document).IsRigidFlex2)
                {  
                    SetAndNotify(ref selectedDocumentPartViewId, "Stackup",
                        onChangedMethod: OnSelectedDocumentPartViewIdChanged);
                }
                else
                {
                    SetAndNotify(ref selectedDocumentPartViewId, value,
                        onChangedMethod: OnSelectedDocumentPartViewIdChanged);
                }
            }
        }

        /// <summary>
        /// The navigation manager is told about the startup substack before the value is stored,
        /// and this happens on every assignment, even when SetAndNotify finds no change.
        /// </summary>
        public Guid? SelectedStackId
        {
            get => selectedStackId;
            set
            {
                navManager?.SetStartupSubstack(value);
                SetAndNotify(ref selectedStackId, value, onChangedMethod: OnSelectedStackIdChanged);
            }
        }

        /// <summary>
        /// False for a null id or an id that is not a key in the stackup's stack dictionary.
        /// </summary>
        public bool IsContainsStack(Guid? id)
        {
            return id != null && ((IStackupDocument)Document).Stackup.Stacks.Dictionary.ContainsKey((Guid)id);
        }
        /// <summary>
        /// True when the active feature set holds either rigid-flex feature; false when there is no
        /// document, feature set manager or active set.
        /// </summary>
        public bool IsRigidFlex => Document?.FeatureSetManager?.ActiveFeatureSet != null
            && (Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexFeature.Id)
            || Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id));
        public bool IsSingleLayerMode => Document?.FeatureSetManager?.ActiveFeatureSet != null
            && Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.SingleLayerModeFeature.Id);
        /// <summary>
        /// Picks "Board" only when the rigid-flex feature is active and the document is also
        /// rigid-flex-2; any other case gets "Stackup".
        /// </summary>
        public void SetDefaultView()
        {
            SelectedDocumentPartViewId = IsRigidFlex && ((IStackupDocument)Document).IsRigidFlex2
                ? "Board"
                : "Stackup";
        }
        /// <summary>
        /// Also set indirectly by OnSelectedSectionIdChanged, which copies the branch id from the
        /// selected section id.
        /// </summary>
        public Guid? SelectedBranchId
        {
            get => selectedBranchId;
            set => SetAndNotify(ref selectedBranchId, value, onChangedMethod: OnSelectedBranchIdChanged);
        }

        public IBranch SelectedBranch
        {
            get => selectedBranch;
            protected set => SetAndNotify(ref selectedBranch, value);
        }

        /// <summary>
        /// Like SelectedStackId, this passes the value to the navigation manager before storing it.
        /// </summary>
        public BranchSectionId? SelectedSectionId
        {
            get => selectedSectionId;
            set
            {
                navManager?.SetStartupBranchSection(value);
                SetAndNotify(ref selectedSectionId, value, onChangedMethod: OnSelectedSectionIdChanged);
            }
        }

        public IBranchSection SelectedSection
        {
            get => selectedSection;
            private set => SetAndNotify(ref selectedSection, value);
        }

        public ILayerStack SelectedStack
        {
            get => selectedStack;
            private set => SetAndNotify(ref selectedStack, value);
        }

        public LayerId? SelectedLayerId
        {
            get => selectedLayerId;
            set => SetAndNotify(ref selectedLayerId, value, onChangedMethod: OnSelectedLayerIdChanged);
        }

        public ILayer SelectedLayer
        {
            get => selectedLayer;
            private set => SetAndNotify(ref selectedLayer, value);
        }

        public Guid? SelectedImpedanceProfileId
        {
            get => selectedImpedanceProfileId;
            set => SetAndNotify(ref selectedImpedanceProfileId, value, onChangedMethod: OnSelectedImpedanceProfileIdChanged);
        }

        public IImpedanceProfile SelectedImpedanceProfile
        {
            get => selectedImpedanceProfile;
            private set => SetAndNotify(ref selectedImpedanceProfile, value);
        }

        public TransmissionLineId? SelectedTransmissionLineId
        {
            get => selectedTransmissionLineId;
            set => SetAndNotify(ref selectedTransmissionLineId, value, onChangedMethod: OnSelectedTransmissionLineIdChanged);
        }

        public ITransmissionLine SelectedTransmissionLine
        {
            get => selectedTransmissionLine;
            private set => SetAndNotify(ref selectedTransmissionLine, value);
        }

        /// <summary>
        /// Unlike SelectedTransmissionLine, which is read from the TransmissionLines dictionary,
        /// this comes from Stackup.GetActualTransmissionLine for the same id.
        /// </summary>
        public ITransmissionLine SelectedActualTransmissionLine
        {
            get => selectedActualTransmissionLine;
            private set => SetAndNotify(ref selectedActualTransmissionLine, value);
        }

        public ViaSpanId? SelectedViaSpanId
        {
            get => selectedViaSpanId;
            set => SetAndNotify(ref selectedViaSpanId, value, onChangedMethod: OnSelectedViaSpanIdChanged);
        }

        public IViaSpan SelectedViaSpan
        {
            get => selectedViaSpan;
            private set => SetAndNotify(ref selectedViaSpan, value);
        }

        public DrillSpanId? SelectedDrillSpanId
        {
            get => selectedDrillSpanId;
            set => SetAndNotify(ref selectedDrillSpanId, value, onChangedMethod: OnSelectedDrillSpanIdChanged);
        }

        public IDrillSpan SelectedDrillSpan
        {
            get => selectedDrillSpan;
            private set => SetAndNotify(ref selectedDrillSpan, value);
        }

        IStackupDocumentInternal IDocumentViewModel.Document => Document;

        protected IStackupTechnologyComponent TechnologyComponent => Document.TechnologyComponent;
        protected IStackupTechnologyUIComponent TechnologyUIComponent { get; private set; }

        public ILayerBrushResourceKeyProvider LayerBrushResourceKeyProvider { get; private set; }

        /// <summary>
        /// Looks up the service on each read when it is registered; otherwise returns the last
        /// resolved value, which stays null if it was never registered.
        /// </summary>
        public IIntegrationService IntegrationService
        {
            get
            {
                if (DocumentUIContainer.IsRegistered(typeof(IIntegrationService)))
                {
                    integrationService = DocumentUIContainer.Resolve<IIntegrationService>();
                }

                return integrationService;
            }
        }
        #endregion

        protected override Type RequiredSettingsType => typeof(Settings.DocumentViewSettingsBase);

        #region Protected implementation methods

        /// <summary>
        /// Sends the part view change, then gives the integration service the same document id and
        /// part view id when one is available.
        /// </summary>
        protected virtual void OnSelectedDocumentPartViewIdChanged()
        {
            Messenger.Send(new SelectedDocumentPartChangedMessage(this, Document.DocumentId, SelectedDocumentPartViewId));

            IntegrationService?.Notify(this, Document.DocumentId, SelectedDocumentPartViewId);
        }

        /// <summary>
        /// Resolves the branch object from the id, or null when the id is null or not found, then
        /// reports a possible navigation path change.
        /// </summary>
        private void OnSelectedBranchIdChanged()
        {
            SelectedBranch = SelectedBranchId != null
                ? Document.Stackup.Branches.Dictionary.GetOrDefault((Guid)SelectedBranchId)
                : null;
            OnNavigationPathChanged();
        }
        /// <summary>
        /// A section id carries its branch id, so selecting a section also selects its branch; the
        /// section is found by looking up the branch first and then the section in that branch.
        /// </summary>
        protected virtual void OnSelectedSectionIdChanged()
        {
            if (SelectedSectionId != null)
            {
                SelectedBranchId = SelectedSectionId.Value.BranchId;
                SelectedSection = Document.Stackup.Branches.Dictionary
                    .GetOrDefault(SelectedSectionId.Value.BranchId)?.BranchSections.Dictionary.GetOrDefault(SelectedSectionId.Value.Id);
            }
            else
            {
                SelectedSection = null;
            }

            var message = new SelectedSectionChangedMessage(this, Document.DocumentId,
                SelectedSectionId);
            // During SetNavigationPath the message is queued, and
            // EndSuppressNavigationNotificationChanged sends it after all selection steps are
            // done.
            if (isNavigationNotificationSuppressed)
            {
                suspendedNotifications.Add(message);
            }
            else
            {
                Messenger.Send(message);
            }
            OnNavigationPathChanged();
        }

        /// <summary>
        /// Same pattern as the section handler: resolve the stack, send or queue the message, then
        /// report the navigation path change.
        /// </summary>
        protected virtual void OnSelectedStackIdChanged()
        {
            SelectedStack = SelectedStackId != null
                ? Document.Stackup.Stacks.Dictionary.GetOrDefault((Guid)SelectedStackId)
                : null;

            var message = new SelectedStackChangedMessage(this, Document.DocumentId, SelectedStackId);
            if (isNavigationNotificationSuppressed)
            {
                suspendedNotifications.Add(message);
            }
            else
            {
                Messenger.Send(message);
            }
            OnNavigationPathChanged();
        }

        /// <summary>
        /// The layer, impedance profile, transmission line, via span and drill span handlers below
        /// follow one pattern: resolve the object from the id, or null, then send a change message
        /// at once, because they are not part of the navigation path.
        /// </summary>
        protected virtual void OnSelectedLayerIdChanged()
        {
            SelectedLayer = SelectedLayerId != null
                ? Document.Stackup.GetLayer(SelectedLayerId.Value)
                : null;

            Messenger.Send(new SelectedLayerChangedMessage(this, Document.DocumentId, SelectedLayerId));
        }

        protected virtual void OnSelectedImpedanceProfileIdChanged()
        {
            SelectedImpedanceProfile = SelectedImpedanceProfileId != null
                ? Document.Stackup.ImpedanceProfiles.Dictionary.GetOrDefault((Guid)SelectedImpedanceProfileId)
                : null;

            Messenger.Send(new SelectedImpedanceProfileChangedMessage(this, Document.DocumentId, SelectedImpedanceProfileId));
        }

        protected virtual void OnSelectedTransmissionLineIdChanged()
        {
            SelectedTransmissionLine = SelectedTransmissionLineId != null
                ? Document.Stackup.TransmissionLines.Dictionary.GetOrDefault(SelectedTransmissionLineId.Value)
                : null;

            SelectedActualTransmissionLine = SelectedTransmissionLineId != null
                ? Document.Stackup.GetActualTransmissionLine(SelectedTransmissionLineId.Value)
                : null;

            Messenger.Send(new SelectedTransmissionLineChangedMessage(this, Document.DocumentId, SelectedTransmissionLineId));
        }

        protected virtual void OnSelectedViaSpanIdChanged()
        {
            SelectedViaSpan = SelectedViaSpanId != null
                ? Document.Stackup.GetViaSpan(SelectedViaSpanId.Value)
                : null;

            Messenger.Send(new SelectedViaSpanChangedMessage(this, Document.DocumentId, SelectedViaSpanId));
        }

        protected virtual void OnSelectedDrillSpanIdChanged()
        {
            SelectedDrillSpan = SelectedDrillSpanId != null
                ? Document.Stackup.GetDrillSpan(SelectedDrillSpanId.Value)
                : null;

            Messenger.Send(new SelectedDrillSpanChangedMessage(this, Document.DocumentId, SelectedDrillSpanId));
        }

        protected virtual void OnTechnologyComponentChanged(object sender, EventArgs e)
        {
            UpdateTechnologyUIComponent();
        }

        /// <summary>
        /// Messages sent by a different stackup document are ignored; senders that are not stackup
        /// documents always lead to a unit system update.
        /// </summary>
        private void OnUnitSystemChangedMessage(UnitSystemChangedMessage obj)
        {
            if (obj.Sender is IStackupDocument document && document.DocumentId != Document?.DocumentId)
            {
                return;
            }

            ChangeUnitSystem();
        }

        /// <summary>
        /// With no designator, it uses the document's unit system unless the user has already
        /// picked one by hand. Example: ChangeUnitSystem("mm") sets isManualyChanged, and a later
        /// document-driven call with null then returns at once.
        /// </summary>
        protected void ChangeUnitSystem(string unitDesignator = null)
        {
            if (unitDesignator == null && isManualyChanged)
            {
                return;
            }

            if (unitDesignator != null)
            {
                isManualyChanged = true;
            }

            // Order of choice: explicit designator, then the document data provider's designator,
            // then DefaultMeasurementSystem.
            var unitSystemDesignator = unitDesignator ?? Document.DocumentDataProvider.UnitSystemDesignator ??  DefaultMeasurementSystem;
            // Only length units are searched; when no length unit has this designator, preferences
            // stay as they are but the internal message below is still sent.
            var unit = DimUnitRepository.UnitsByDimension[Dimension.Length].FirstOrDefault(x1 => x1.Designator == unitSystemDesignator);

            if (unit != null)
            {
                // Builds a new preferences object from the document's current one, or starts from
                // as-is unit preferences with automatic precision when the document has none.
                var dimPreferences = Document.DimPreferences != null ? new DimPreferences(Document.DimPreferences) : 
                                                                        DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();

                dimPreferences.System = unit.System;
                var unitPreferences = dimPreferences.UnitPreferences.Dictionary.GetOrDefault(Dimension.Length);
                // The length entry is rebuilt with the chosen unit and automatic unit selection
                // turned off, so the picked unit is shown as it is.
                var newUnitPreferences = unitPreferences != null ? new DimUnitPreferences(unitPreferences) :
                                                                    new DimUnitPreferences(Dimension.Length);
                newUnitPreferences.DimUnitId = unit.Id;
                newUnitPreferences.AutoUnitSelection = false;
                newUnitPreferences.System = unit.System;

                // Remove before add, so the collection ends up with exactly one entry for the
                // length dimension.
                dimPreferences.UnitPreferences.RemoveByKey(Dimension.Length);
                dimPreferences.UnitPreferences.Add(newUnitPreferences);

                // Both the shared current preferences and the document's preferences get the new
                // object; assigning the document's preferences is what other code listens to.
                DimPreferences.Current = dimPreferences;
                Document.DimPreferences = dimPreferences;
            }

            Messenger.Send(new UnitSystemChangedInternalMessage(this, Document.DocumentId));
        }

        /// <summary>
        /// Each registration here has a matching Unregister in UnsubscribeMessenger; a handler
        /// added to one must be added to the other.
        /// </summary>
        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();

            Messenger.Register<DocumentValidationResultChangedMessage>(this, OnDocumentValidationResultChangedMessage);
            Messenger.Register<UnitSystemChangedMessage>(this, OnUnitSystemChangedMessage);
            Messenger.Register<BranchSectionStackAddedMessage>(this, OnLayerStackCountChangedMessage);
            Messenger.Register<BranchSectionStackRemovedMessage>(this, OnLayerStackCountChangedMessage);
            Messenger.Register<BranchSectionChangedMessage>(this, OnLayerStackCountChangedMessage);
            Messenger.Register<FeaturesToggledMessage>(this, true, FeaturesToggled);
            Messenger.Register<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
            Messenger.Register<ShowMasterStackMessage>(this, OnShowMasterStackMessage);
        }

        /// <summary>
        /// Handles feature changes for this document only: switching the advanced rigid-flex
        /// feature on or off resets the part view, and every toggle picks a stack again.
        /// </summary>
        private void FeaturesToggled(FeaturesToggledMessage message)
        {
            if (message.DocumentId != Document.DocumentId)
            {
                return;
            }

            var newSet = message.NewFeatureSet.Select(ds => ds.Id).ToList();
            var oldSet = message.OldFeatureSet.Select(ds => ds.Id).ToList();

            // True when the advanced rigid-flex feature is in exactly one of the two sets, so it
            // was just added or just removed.
            if ((newSet.Contains(FeatureDescriptors.RigidFlexAdvancedFeature.Id)
                && !oldSet.Contains(FeatureDescriptors.RigidFlexAdvancedFeature.Id))
                || (oldSet.Contains(FeatureDescriptors.RigidFlexAdvancedFeature.Id)
                && !newSet.Contains(FeatureDescriptors.RigidFlexAdvancedFeature.Id)))
            {
                SetDefaultView();
            }

            if (newSet.Contains(FeatureDescriptors.SingleLayerModeFeature.Id))
            {
                // In single-layer mode the stackup chooses the stack; otherwise the first stack is
                // picked, or null when the stackup has no stacks.
                SelectedStackId = Document.Stackup.GetFirstStackIdForSingleLayerMode();
            }
            else
            {
                SelectedStackId = Document.Stackup.Stacks.FirstOrDefault()?.Id;
            }
        }

        /// <summary>
        /// Section and stack additions, removals and changes in this document rebuild both
        /// navigation trees.
        /// </summary>
        private void OnLayerStackCountChangedMessage(DocumentMessageBase message)
        {
            if (message.DocumentId == Document.DocumentId)
            {
                UpdateNavigationFromSource();
            }
        }

        protected override void UnsubscribeMessenger()
        {
            base.UnsubscribeMessenger();

            Messenger.Unregister<UnitSystemChangedMessage>(this, OnUnitSystemChangedMessage);
            Messenger.Unregister<DocumentValidationResultChangedMessage>(this, OnDocumentValidationResultChangedMessage);
            Messenger.Unregister<BranchSectionStackAddedMessage>(this, OnLayerStackCountChangedMessage);
            Messenger.Unregister<BranchSectionStackRemovedMessage>(this, OnLayerStackCountChangedMessage);
            Messenger.Unregister<BranchSectionChangedMessage>(this, OnLayerStackCountChangedMessage);
            Messenger.Unregister<FeaturesToggledMessage>(this, true, FeaturesToggled);
            Messenger.Unregister<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
            Messenger.Unregister<ShowMasterStackMessage>(this, OnShowMasterStackMessage);
        }

        /// <summary>
        /// Only for rigid-flex documents: the integration service is given the current part view
        /// again.
        /// </summary>
        private void OnShowMasterStackMessage(ShowMasterStackMessage message)
        {
            if (!IsRigidFlex || Document.DocumentId != message.DocumentId)
            {
                return;
            }

            IntegrationService?.Notify(this, Document.DocumentId, SelectedDocumentPartViewId);
        }

        private void OnStackupDocumentAggregatedMessage(StackupDocumentAggregatedMessage message)
        {
            if (Document.DocumentId != message.DocumentId)
            {
                return;
            }

            // A feature set change in single-layer mode picks that mode's first stack again.
            var featureSetMessages = message.GetMessages<DocumentFeatureSetChangedMessage>().ToArray();
            if (IsSingleLayerMode && featureSetMessages.Length > 0)
            {
                SelectedStackId = Document.Stackup.GetFirstStackIdForSingleLayerMode();
            }

            if (!IsRigidFlex)
            {
                return;
            }

            // For rigid-flex documents, stack changes are applied as renames of the existing
            // navigation nodes, without rebuilding the trees; stacks no longer in the stackup are
            // skipped.
            var layerStackMessages = message.GetMessages<LayerStackChangedMessage>().ToArray();

            if (layerStackMessages.Any())
            {
                foreach (var layerStackChangedMessage in layerStackMessages)
                {
                    var stackup = Document.Stackup.Stacks.Dictionary.GetOrDefault(layerStackChangedMessage.StackId);
                    if (stackup != null)
                    {
                        if (SimpleStackNavigationMap.ContainsKey(layerStackChangedMessage.StackId))
                        {
                            SimpleStackNavigationMap[layerStackChangedMessage.StackId].Name = stackup.Name;
                        }
                        if (HierarchyStackNavigationMap.ContainsKey(layerStackChangedMessage.StackId))
                        {
                            HierarchyStackNavigationMap[layerStackChangedMessage.StackId].Name = stackup.Name;
                        }
                    }
                }
            }            
        }

        private void OnDocumentValidationResultChangedMessage(DocumentValidationResultChangedMessage message)
        {
            if (message.DocumentId == Document.DocumentId)
            {
                ValidationManager.UpdateOverallValidationResult();
            }
        }

        /// <summary>
        /// Takes the first technology UI component found among the components of the document's
        /// actual feature sets; during initialization UpdateFromSource is left to the normal
        /// initialization path.
        /// </summary>
        private void UpdateTechnologyUIComponent(bool initializing = false)
        {
            TechnologyUIComponent = Document
                .GetActualFeatureSetComponents().Values.SelectMany(fc => fc.Components)
                .OfType<IStackupTechnologyUIComponent>().FirstOrDefault();

            OnTechnologyUIComponentChanged();
            if (!initializing)
            {
                UpdateFromSource();
            }
        }

        /// <summary>
        /// Assumes a technology UI component was found; the brush key provider falls back to the
        /// layer stack manager UI component's provider when the technology component returns none.
        /// </summary>
        protected virtual void OnTechnologyUIComponentChanged()
        {
            LayerSchema = Document.LayerSchema;
            LayoutService = TechnologyUIComponent.CreateViewLayoutService(this);
            LayerBrushResourceKeyProvider =
                TechnologyUIComponent.GetLayerBrushResourceKeyProvider() ?? LsmUIComponent.GetLayerBrushResourceKeyProvider();
        }

        #endregion

        #region Source binding members

        /// <summary>
        /// Makes the base update scope and UpdateSource reachable from other types in this
        /// assembly.
        /// </summary>
        internal new NestedScope NewUpdateFromSourceScope()
        {
            return base.NewUpdateFromSourceScope();
        }

        internal new void UpdateSource(string actionName, Action updateAction, Action<Exception> onErrorAction = null,
            bool skipUndoRecord = false)
        {
            base.UpdateSource(actionName, updateAction, onErrorAction, skipUndoRecord);
        }

        protected override void UpdateFromSourceCore(bool initializing)
        {
            base.UpdateFromSourceCore(initializing);

            // Main layers are shown reversed only when the stackup is a panel.
            ReverseMainLayers = ((IStackupDocument)Document).Stackup.Type == StackupType.Panel;

            UpdateNavigationFromSource();
        }

        /// <summary>
        /// Navigation trees exist only for rigid-flex documents; otherwise the lists and maps are
        /// left unchanged.
        /// </summary>
        protected void UpdateNavigationFromSource()
        {
            if (!IsRigidFlex)
            {
                return;
            }

            using (NewUpdateFromSourceScope())
            {
                ConstructSimpleNavigation();
                ConstructHierarchyNavigation();
            }
            OnNavigationPathChanged();
        }

        /// <summary>
        /// Rebuilds the tree from the first branch with no parent. Change events are held back
        /// during the rebuild, and if there is no root branch the list stays empty.
        /// </summary>
        private void ConstructHierarchyNavigation()
        {
            using (HierarchyNavigationList.DeclareSuppressChangeEventsBlock())
            {
                HierarchyNavigationList.Clear();
                HierarchyStackNavigationMap.Clear();

                var root = Document.Stackup.Branches.FirstOrDefault(x => x.ParentBranchId == null);
                    
                if (root == null)
                {
                    return;
                }
                FillHierarchy(root, HierarchyNavigationList);
            }
        }

        /// <summary>
        /// Adds one node for the branch with a child node for each stack section that points to an
        /// existing stack. A stack section that holds one of a child branch's sections gets that
        /// branch's subtree as its children, so the tree follows the parent and child branches.
        /// </summary>
        private void FillHierarchy(IBranch branch, IList<NavigationNodeModel> collection)
        {
            var branches = Document.Stackup.Branches.Where(x => x.ParentBranchId == branch.Id).ToList();
            // In single-layer mode only sections with a parent section add stacks; a null
            // BranchSections gives an empty sequence.
            var stackSections = IsSingleLayerMode
                ? branch.BranchSections?.Where(x => x.ParentSectionId.HasValue)?
                    .SelectMany(x => x.Stacks) ?? []
                : branch.BranchSections?.SelectMany(x => x.Stacks) ?? [];

                var children = new List<NavigationNodeModel>();

            foreach (var stackSection in stackSections)
            {
                if (stackSection.LayerStackId != null)
                {
                    if (Document.Stackup.Stacks.ContainsKey(stackSection.LayerStackId.Value))
                    {
                        var stackup = Document.Stackup.Stacks.GetByKey(stackSection.LayerStackId.Value);

                        // Only direct child branches of this branch are searched, for one that
                        // contains this stack's branch section; if none does, the node is a leaf.
                        var childBranch = branches.FirstOrDefault(x => x.BranchSections.ContainsKey(stackSection.BranchSectionStackId.BranchSectionId)); 
                        if (childBranch != null)
                        {
                            var childBranches = new List<NavigationNodeModel>();
                            FillHierarchy(childBranch, childBranches);
                            // The node id is the stack section id combined with the branch id, the
                            // same formula the simple list uses, so the same stack section under
                            // the same branch gets the same id in both trees.
                            var node = new NavigationNodeModel(CombineGuids(stackSection.Id, branch.Id), stackup.Name, stackSection, childBranches) { StackId = stackup.Id };
                            children.Add(node);
                            if (!HierarchyStackNavigationMap.ContainsKey(stackup.Id))
                            {
                                HierarchyStackNavigationMap.Add(stackup.Id, node);
                            }
                        }
                        else
                        {
                            var node = new NavigationNodeModel(CombineGuids(stackSection.Id, branch.Id), stackup.Name, stackSection, []) { StackId = stackup.Id };
                            children.Add(node);
                            if (!HierarchyStackNavigationMap.ContainsKey(stackup.Id))
                            {
                                HierarchyStackNavigationMap.Add(stackup.Id, node);
                            }
                        }
                    }
                }
            }

            collection.Add(new NavigationNodeModel(branch.Id, branch.Name, branch, children));
        }
        /// <summary>
        /// Builds a flat two-level list: every branch in stackup order, each with its stack nodes
        /// as direct children, using the same filtering rules as FillHierarchy.
        /// </summary>
        private void ConstructSimpleNavigation()
        {
            using (SimpleNavigationList.DeclareSuppressChangeEventsBlock())
            {
                SimpleStackNavigationMap.Clear();
                SimpleNavigationList.Clear();
                foreach (var branch in Document.Stackup.Branches)
                {
                    var stackSections = IsSingleLayerMode
                        ? branch.BranchSections?.Where(x => x.ParentSectionId.HasValue)?.SelectMany(x => x.Stacks) ?? []
                        : branch.BranchSections?.SelectMany(x => x.Stacks) ?? [];

                    var childBranches = new List<NavigationNodeModel>();
                    foreach (var stackSection in stackSections)
                    {
                        if (stackSection.LayerStackId != null)
                        {
                            if (Document.Stackup.Stacks.ContainsKey(stackSection.LayerStackId.Value))
                            {
                                var stackup = Document.Stackup.Stacks.GetByKey(stackSection.LayerStackId.Value);

                                var node = new NavigationNodeModel(CombineGuids(stackSection.Id, branch.Id), stackup.Name, stackSection, []) { StackId = stackup.Id };
                                childBranches.Add(node);
                                if (!SimpleStackNavigationMap.ContainsKey(stackup.Id))
                                {
                                    SimpleStackNavigationMap.Add(stackup.Id, node);
                                }
                            }
                        }
                    }
                    SimpleNavigationList.Add(new NavigationNodeModel(branch.Id, branch.Name, branch, childBranches));
                }
            }
        }

        /// <summary>
        /// XORs the two GUIDs byte by byte. Example: bytes 0x0F and 0xF0 give 0xFF. The result does
        /// not depend on argument order, and the same two inputs always give the same GUID.
        /// </summary>
        private Guid CombineGuids(Guid guid1, Guid guid2)
        {
            var combined = new byte[16];
            var bytes1 = guid1.ToByteArray();
            var bytes2 = guid2.ToByteArray();
            for (var i = 0; i < 16; i++)
            {
                combined[i] = (byte)(bytes1[i] ^ bytes2[i]);
            }

            return new Guid(combined);
        }
        #endregion

        #region Undo redo implementation

        /// <summary>
        /// Snapshot of the selection ids kept by the undo recorder; branch and section ids are not
        /// stored.
        /// </summary>
        private class DocumentViewState
        {
            public string SelectedDocumentPartViewId { get; set; }

            public Guid? SelectedStackId { get; set; }

            public LayerId? SelectedLayerId { get; set; }

            public Guid? SelectedImpedanceProfileId { get; set; }

            public TransmissionLineId? SelectedTransmissionLineId { get; set; }

            public ViaSpanId? SelectedViaSpanId { get; set; }

            public DrillSpanId? SelectedDrillSpanId { get; set; }
        }

        object IStateManager.GetState()
        {
            return new DocumentViewState {
                SelectedDocumentPartViewId = SelectedDocumentPartViewId,
                SelectedStackId = SelectedStackId,
                SelectedLayerId = SelectedLayerId,
                SelectedImpedanceProfileId = SelectedImpedanceProfileId,
                SelectedTransmissionLineId = SelectedTransmissionLineId,
                SelectedViaSpanId = SelectedViaSpanId,
                SelectedDrillSpanId = SelectedDrillSpanId
            };
        }

        /// <summary>
        /// Ignores states that are not DocumentViewState. Each assignment goes through its property
        /// setter, so objects are resolved and change messages are sent in this order, starting
        /// with the part view.
        /// </summary>
        void IStateManager.RestoreState(object state)
        {
            var documentViewState = state as DocumentViewState;

            if (documentViewState != null)
            {
                SelectedDocumentPartViewId = documentViewState.SelectedDocumentPartViewId;
                SelectedStackId = documentViewState.SelectedStackId;
                SelectedLayerId = documentViewState.SelectedLayerId;
                SelectedImpedanceProfileId = documentViewState.SelectedImpedanceProfileId;
                SelectedTransmissionLineId = documentViewState.SelectedTransmissionLineId;
                SelectedViaSpanId = documentViewState.SelectedViaSpanId;
                SelectedDrillSpanId = documentViewState.SelectedDrillSpanId;
            }
        }

        #endregion
        /// <summary>
        /// Gives zero, one or two nodes from SimpleNavigationList: the selected branch node, then
        /// its child node whose stack is the selected stack. It stops early at any step that finds
        /// nothing.
        /// </summary>
        public IList<object> GetNavigationPath()
        {
            var path = new List<object>();
            if (SelectedBranch == null)
            {
                return path;
            }

            var branch = SimpleNavigationList.Where(x => x.Value is IBranch).FirstOrDefault(x => ((IBranch)x.Value)?.Id == SelectedBranchId);
            if (branch == null)
            {
                return path;
            }
            path.Add(branch);

            if (SelectedStack == null)
            {
                return path;
            }
            var stackup = branch.Children.Where(x => x.Value is IBranchSectionStack).FirstOrDefault(x => ((IBranchSectionStack)x.Value).LayerStackId == SelectedStackId);
            if (stackup != null)
            {
                path.Add(stackup);
            }
            return path;
        }
        /// <summary>
        /// Selects branch, section and stack from a path of navigation nodes. Section and stack
        /// messages and path-change events are held until the end, then sent once.
        /// </summary>
        public void SetNavigationPath(IList<object> path)
        {
            BeginSuppressNavigationNotificationChanged();
            try
            {
                var navigationPath = path.OfType<NavigationNodeModel>().ToArray();
                // Only the last two nodes matter; see CutNavigationPath.
                if (navigationPath.Length >= 2)
                {
                    navigationPath = CutNavigationPath(navigationPath);
                }
                foreach (var navigationNodeModel in navigationPath)
                {
                    if (navigationNodeModel.Value is IBranch branch)
                    {
                        SelectedBranchId = branch.Id;
                    }
                    else if (navigationNodeModel.Value is IBranchSectionStack stackSection)
                    {
                        // A stack node selects its section only when a branch has already been
                        // selected earlier in the path.
                        if (SelectedBranchId.HasValue)
                        {
                            SelectedSectionId = new BranchSectionId(stackSection.BranchSectionStackId.BranchSectionId, SelectedBranchId.Value);
                        }
                        SelectedStackId = stackSection.LayerStackId;
                    }
                }

                // A branch plus stack path shows the stack, so "Board" changes to "Stackup". A
                // single branch or empty path shows "Board" and selects that branch's first
                // section and first stack, or clears them when no branch is selected.
                if (navigationPath.Length == 2)
                {
                    if (SelectedDocumentPartViewId == "Board")
                    {
                        SelectedDocumentPartViewId = "Stackup";
                    }
                }
                else
                {
                    SelectedDocumentPartViewId = "Board";
                    if (SelectedBranch != null)
                    {
                        var selectedBranchSection = SelectedBranch.BranchSections?.FirstOrDefault();
                        if (selectedBranchSection != null)
                        {
                            SelectedSectionId = selectedBranchSection.BranchSectionId;
                            SelectedStackId = selectedBranchSection.Stacks.FirstOrDefault()?.LayerStackId;
                        }
                    }
                    else
                    {
                        SelectedStackId = null;
                        SelectedSectionId = null;
                    }
                }
            }
            finally
            {
                EndSuppressNavigationNotificationChanged();
            }
        }

        /// <summary>
        /// Keeps at most the last two nodes in their original order, and keeps only the last node
        /// when it is a branch. Example: [A, S, B] reversed is [B, S, A], take two gives [B, S], B
        /// is a branch so the result is [B]. [A, S] stays [A, S].
        /// </summary>
        private NavigationNodeModel[] CutNavigationPath(NavigationNodeModel[] navigationPath)
        {
            var navList = Enumerable.Reverse(navigationPath).ToList().Take(2).ToList();
            if (navList[0].Value is IBranch)
            {
                navList.Remove(navList[1]);
            }

            navList.Reverse();
            navigationPath = navList.ToArray();
            return navigationPath;
        }
        /// <summary>
        /// Section and stack change messages held back while navigation notification is suppressed.
        /// </summary>
        private List<MessageBase> suspendedNotifications = new List<MessageBase>();
        public event EventHandler NavigationPathChanged;
        /// <summary>
        /// Skipped while suppressed; EndSuppressNavigationNotificationChanged raises it once
        /// afterwards.
        /// </summary>
        protected virtual void OnNavigationPathChanged()
        {
            if (isNavigationNotificationSuppressed)
            {
                return;
            }
            NavigationPathChanged?.Invoke(this, EventArgs.Empty);
        }
        private bool isNavigationNotificationSuppressed;
        private void BeginSuppressNavigationNotificationChanged()
        {
            isNavigationNotificationSuppressed = true;
        }
        /// <summary>
        /// The flag is cleared before sending, so the messages go out and the final path event is
        /// raised instead of being queued again; queued messages keep their order.
        /// </summary>
        private void EndSuppressNavigationNotificationChanged()
        {
            isNavigationNotificationSuppressed = false;
            foreach (IMessage suspendedNotification in suspendedNotifications)
            {
                Messenger.Send(suspendedNotification);
            }

            suspendedNotifications.Clear();
            OnNavigationPathChanged();
        }
    }
}
