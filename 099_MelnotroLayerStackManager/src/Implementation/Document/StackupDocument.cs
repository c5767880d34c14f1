/*
 * Manages one layer stackup document from construction to disposal. The constructor builds a child
 * container, resolves services and subscribes to feature-set, schema and name events. It then
 * loads a template, an empty document or the provider's data, and clears change tracking. Edits
 * commit through DocumentDataSource transactions; AfterCompleteDocumentChanges then picks the
 * technology component from the feature set, swaps its services provider, rebuilds the layer
 * schema when needed and runs post-processing. OnNegotiateFeatureSet leaves one chosen technology
 * feature among those found before handing negotiation to that feature's component. Two private
 * flags keep schema rebuild and schema commit from re-entering each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Transactions;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Transactions;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.ImpedanceCalculator;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Globalization;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.Infrastructure.IO;
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Implementation.Interaction;
using Melnotro.LayerStackManager.Implementation.TypeExtensionService;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Parts;
using Melnotro.LayerStackManager.Services;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.LayerStackManager.Component.Configuration;
using Config = Melnotro.LayerStackManager.Implementation.Document.Configuration.Config;
using Melnotro.LayerStackManager.Helpers;
using Melnotro.LayerStackManager.Implementation.Document.Configuration;
using Melnotro.LayerStackManager.Properties;
using Melnotro.MaterialLibrary;

namespace Melnotro.LayerStackManager.Implementation.Document
{
    /// <summary>
    /// The class provides access to a LSX file which is loaded/stored through the associated Document.
    /// </summary>
    /// <remarks>
    /// The class encapsulates all the features of layer stackup referenced in the DXP, including services provided
    /// by external components. The class is supposed to be the only access point for all operations with layer 
    /// stackups. There is one-to-one correlation between the class and the DXP document. So, once document is closed
    /// all the data operations with it are expected to be finished too.
    /// </remarks>
    internal class StackupDocument : IStackupDocumentInternal
    {
        #region Constructor
        /// <summary>
        /// Uses the integration provider's DataProvider as the document data source and keeps the
        /// provider itself, so IntegrationEditor becomes available to Save.
        /// </summary>
        public StackupDocument(LayerStackManagerComponent component, IStackupIntegrationServicesProvider integrationServicesProvider)
            : this(component, integrationServicesProvider.DataProvider, integrationServicesProvider)
        {
        }

        /// <summary>
        /// Builds a document with no integration services: IntegrationServicesProvider and
        /// IntegrationEditor stay null, and Save then skips resetting an integration editor.
        /// </summary>
        public StackupDocument(LayerStackManagerComponent component, IStackupDocumentDataProvider stackupDocumentDataProvider)
            : this(component, stackupDocumentDataProvider, null)
        {
        }

        /// <summary>
        /// Order matters here. The container is configured before anything is resolved from it,
        /// DataSource exists before the scope manager and editor, precisions are set before data is
        /// loaded, and ResetChanges comes last so loading is not reported as an edit.
        /// </summary>
        private StackupDocument(LayerStackManagerComponent component, IStackupDocumentDataProvider documentDataProvider, IStackupIntegrationServicesProvider integrationServicesProvider)
        {
            LsmComponent = component;
            // This child container belongs to this document: Dispose disposes it, and so does the
            // catch block below if construction fails.
            DocumentContainer = component.ComponentContainer.CreateChildContainer();

            try
            {
                // Runs before every Resolve and TryResolve below, all of which read from this
                // container.
                Config.SetupDocumentContainer(this, DocumentContainer);

                IntegrationServicesProvider = integrationServicesProvider;
                DocumentDataProvider = documentDataProvider;
                IntegrationEditor = integrationServicesProvider?.IntegrationEditor;
                // Read once from the provider; after this only SetReadOnlyMode changes it, and
                // only to true.
                IsReadOnly = DocumentDataProvider.IsReadOnly;

                DataSource = new DocumentDataSource(this);

                // Only HasChanges notifications are forwarded as DocumentHasChangesEvent; every
                // other DataSource property change is ignored.
                DataSource.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(DataSource.HasChanges))
                        OnDocumentHasChangesEvent();
                };

                // The startNewAction callback sets IsLoadingNewDocumentData to true when a scope
                // is opened; the other callback sets it back to false.
                LoadingNewDocumentDataScopeManager =
                    new NestedScopeManager<NestedScope>(
                        scope => IsLoadingNewDocumentData = false,
                        startNewAction: scope => IsLoadingNewDocumentData = true);

                DocumentEditor = new StackupDocumentEditor(this);

                LayerTypeExtensionService = new LayerTypeExtensionService(this);

                // TryResolve is used for optional services, so Messenger, MaterialLibrary and
                // ExternalFeaturesProvider may be null, which is why their uses are
                // null-conditional; Resolve is used for the required ones.
                Messenger = DocumentContainer.TryResolve<IMessenger>();
                FeatureSetManager = DocumentContainer.Resolve<IFeatureSetManager>();
                LayerSchemaDataSource = DocumentContainer.Resolve<IExtensibleLibraryDataSource>();
                MaterialLibrary = DocumentContainer.TryResolve<IMaterialLibrary>();
                // Takes the first impedance calculator component the loader reports, or null when
                // there is none.
                ImpedanceCalculatorComponent = ComponentLoader.GetAllComponents<IImpedanceCalculatorComponent>().FirstOrDefault();

                InternalInteractiveProcessFactory = DocumentContainer.Resolve<IInteractiveProcessFactory>();
                ExternalFeaturesProvider = DocumentContainer.TryResolve<ILayerStackExternalFeaturesProvider>();

                var materialSchemaMappingProvider = DocumentContainer.Resolve<IMapperProvider>();
                // This mapper turns material property definitions into layer property definitions
                // in ExtendLayerSchemaWithMaterialProperties.
                MaterialSchemaMapper = materialSchemaMappingProvider.GetMapper(Config.MaterialSchemaMapping);

                // The feature set manager drives negotiation, commits and visibility through these
                // three handlers for the life of the document.
                FeatureSetManager.NegotiateFeatureSet += OnNegotiateFeatureSet;
                FeatureSetManager.FeatureSetChanging += OnFeatureSetChanging;
                FeatureSetManager.FeatureVisibleCheck += OnFeatureVisibleCheck;

                // Both names go through private setters. The backing fields start null, so a
                // non-null name raises its change event here, before any outside subscriber can
                // exist.
                DocumentFileName = DocumentDataProvider.DocumentFileName;
                DocumentName = DocumentDataProvider.DocumentName;

                LayerSchemaDataSource.PropertyChanged += LayerSchemaDataSource_PropertyChanged;
                DocumentDataProvider.DocumentFileNameChangedEvent += DocumentDataProvider_DocumentFileNameChangedEvent;
                DocumentDataProvider.DocumentNameChangedEvent += DocumentDataProvider_DocumentNameChangedEvent;

                // Default preferences are in place before the provider's SetPrecisions receives
                // this document.
                DimPreferences =
                    DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();

                DocumentDataProvider.SetPrecisions(this);

                // With CreateNewDocument set, the built-in template is loaded. Otherwise
                // SetupDocument loads the provider's data, or falls back to an empty document when
                // the provider has none.
                if (DocumentDataProvider.CreateNewDocument)
                    SetupDefaultDocument();
                else
                    SetupDocument();

                // Clears tracked changes so a freshly opened or created document reports
                // HasChanges as false.
                DataSource.ResetChanges();
            }
            catch
            {
                // Releases the child container on any failure; the bare throw rethrows the
                // original exception with its stack trace.
                DocumentContainer.Dispose();
                throw;
            }
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Unhooks the provider's name events, drops every subscriber of this document's own name
        /// events, disposes the services provider, and disposes the container last.
        /// </summary>
        public void Dispose()
        {
            DocumentDataProvider.DocumentFileNameChangedEvent -= DocumentDataProvider_DocumentFileNameChangedEvent;
            DocumentDataProvider.DocumentNameChangedEvent -= DocumentDataProvider_DocumentNameChangedEvent;

            // GetInvocationList returns a copy, so removing handlers inside the loop is safe; a
            // null event yields an empty sequence and the loop does nothing.
            foreach (EventHandler @eventHandler in DocumentFileNameChangedEvent?.GetInvocationList()?.OfType<EventHandler>()
                         ?? Enumerable.Empty<EventHandler>())
                DocumentFileNameChangedEvent -= @eventHandler;

            foreach (EventHandler @eventHandler in DocumentNameChangedEvent?.GetInvocationList()?.OfType<EventHandler>()
                         ?? Enumerable.Empty<EventHandler>())
                DocumentNameChangedEvent -= @eventHandler;

            // The change handler is detached before Dispose so notifications raised during
            // disposal do not reach this document; the property is then nulled.
            if (DocumentServices != null)
            {
                DocumentServices.DocumentServicesChanged -= OnDocumentServicesProviderServicesChanged;
                DocumentServices.Dispose();
                DocumentServices = null;
            }

            DocumentContainer.Dispose();
        }
        
        #endregion
        #region Common document services

        internal LayerStackManagerComponent LsmComponent { get; }

        /// <summary>
        /// Delegates to the data source's tracker; this class keeps no change state of its own.
        /// </summary>
        public ObjectStateTracker DataStateTracker => DataSource.DataStateTracker;
        public IStackupIntegrationServicesProvider IntegrationServicesProvider { get; }
        
        public IStackupDocumentDataProvider DocumentDataProvider { get; }

        public IStackupIntegrationEditor IntegrationEditor { get; }
        private IComponentLoader ComponentLoader => LsmComponent.ComponentLoader;
        internal IDIContainer DocumentContainer { get; }
        private IMessenger Messenger { get; }
        private IExtensibleLibraryService LayerTypeExtensionService { get; }

        private IInteractiveProcessFactory InternalInteractiveProcessFactory { get; }
        /// <summary>
        /// Set only through SetExternalInteractiveProcessFactory. When non-null it takes precedence
        /// over the internal factory in InteractiveProcessFactory.
        /// </summary>
        private IInteractiveProcessFactory ExternalInteractiveProcessFactory { get; set; }

        private IMaterialLibrary MaterialLibrary { get; }
        private IImpedanceCalculatorComponent ImpedanceCalculatorComponent { get; }
        internal IFeatureSetManager FeatureSetManager { get; }

        /// <summary>
        /// Assigned during setup: a new Guid for default and empty documents, or the provider's id,
        /// replaced by a new Guid when that id is Guid.Empty.
        /// </summary>
        public Guid DocumentId { get; protected set; }
        internal DocumentDataSource DataSource { get; }
        private StackupDocumentEditor DocumentEditor { get; }

        public IStackup Stackup => DataSource.Stackup;
        /// <summary>
        /// Wraps a clone from the data source in a new StackupDataModel bound to this document.
        /// </summary>
        public StackupDataModel CloneStackup() => new StackupDataModel(this, DataSource.CloneStackup());

        /// <summary>
        /// True while a loading scope is open. AfterCompleteDocumentChanges then forces a schema
        /// rebuild, a stackup import and load-time post-processing.
        /// </summary>
        internal bool IsLoadingNewDocumentData { get; private set; }

        internal NestedScopeManager<NestedScope> LoadingNewDocumentDataScopeManager { get; }
        
        public IMapper ApiToModelMapper => DataSource.ApiToModelMapper;

        public IValidationResult ValidationResult => DataSource.ValidationResult;

        /// <summary>
        /// For example, once a host sets an external factory, confirmation dialogs such as
        /// ShowAdvancedFeaturesDisableDialog run through it instead of the container's factory.
        /// </summary>
        internal IInteractiveProcessFactory InteractiveProcessFactory => ExternalInteractiveProcessFactory ?? InternalInteractiveProcessFactory;

        internal ILayerStackExternalFeaturesProvider ExternalFeaturesProvider { get; }

        /// <summary>
        /// TechnologyComponent and DocumentServices are assigned only in
        /// PostProcessFeatureSetChanges. They stay null until a transaction's feature set yields a
        /// technology component.
        /// </summary>
        private IStackupTechnologyComponent TechnologyComponent { get; set; }
        private IStackupDocumentServicesProvider DocumentServices { get; set; }

        public IExtensibleLibraryDataSource LayerSchemaDataSource { get; }

        private IMapper MaterialSchemaMapper { get; }

        /// <summary>
        /// Comes from the technology component's DefaultMaterials or the container's
        /// "DefaultMaterialLibrary" entry; RebuildLayerSchema uses it when no MaterialLibrary was
        /// resolved.
        /// </summary>
        private IEntityLibrary DefaultMaterialLibrary { get; set;}
        #endregion

        #region Document Preferences
        private DimPreferences dimPreferences;
        /// <summary>
        /// Assigning a value that compares equal with == raises no DocumentDimPreferencesChanged
        /// event.
        /// </summary>
        public DimPreferences DimPreferences
        {
            get => dimPreferences;

            set
            {
                if (dimPreferences == value)
                    return;

                dimPreferences = value;

                OnDocumentDimPreferencesChangedEvent();
            }
        }

        public event EventHandler DocumentDimPreferencesChanged;
        private void OnDocumentDimPreferencesChangedEvent()
        {
            DocumentDimPreferencesChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Properties of Document

        /// <summary>
        /// Both conditions must hold: the external provider must enable the mode and the advanced
        /// rigid-flex feature must be in the active set. With no provider the result is false.
        /// </summary>
        public bool IsRigidFlex2 =>
            (ExternalFeaturesProvider?.IsRigidFlex2Enabled() ?? false) &&
            FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id);

        /// <summary>
        /// Same pattern as IsRigidFlex2. OnFeatureVisibleCheck relies on it to hide features that
        /// conflict with single-layer mode.
        /// </summary>
        public bool IsSingleLayerMode =>
            (ExternalFeaturesProvider?.IsSingleLayerModeEnabled() ?? false) &&
            FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.SingleLayerModeFeature.Id);

        private string documentFileName;
        /// <summary>
        /// Private setter, updated from the provider's DocumentFileNameChangedEvent; the event
        /// fires only when the string actually changes.
        /// </summary>
        public string DocumentFileName
        {
            get => documentFileName;
            private set
            {
                if (documentFileName == value)
                    return;

                documentFileName = value;

                OnDocumentFileNameChangedEvent();
            }
        }

        private string documentName;
        /// <summary>
        /// Kept in step with the provider through DocumentDataProvider_DocumentNameChangedEvent,
        /// raising DocumentNameChangedEvent only on a real change.
        /// </summary>
        public string DocumentName
        {
            get => documentName;
            private set
            {
                if (documentName == value)
                    return;

                documentName = value;

                OnDocumentNameChangedEvent();
            }
        }

        public bool IsSilentMode { get; set; }
        public bool IsReadOnly { get; private set; }

        public bool HasChanges => DataSource.HasChanges;

        /// <summary>
        /// Order: announce, persist through the provider, clear integration editor and data source
        /// changes, then announce completion. If the provider's Save throws, the change flags stay
        /// set and DocumentSavedEvent is not raised.
        /// </summary>
        public void Save()
        {
            OnDocumentBeforeSaveEvent();
            DocumentDataProvider.Save(this);
            IntegrationEditor?.ResetChanges();
            DataSource.ResetChanges();
            OnDocumentSavedEvent();
        }

        /// <summary>
        /// Does anything only for file-based providers, writing to the current DocumentFileName.
        /// Unlike Save it raises no before or after events and does not reset the integration
        /// editor; a null format is passed through as is.
        /// </summary>
        public void SaveSilentToFile(StackupDocumentFormat format = null)
        {
            if (DocumentDataProvider is IFileStackupDocumentDataProvider documentDataProvider)
            {
                documentDataProvider.SaveAs(this, DocumentFileName, format);
                DataSource.ResetChanges();
            }
        }

        public event EventHandler DocumentHasChangesEvent;

        private void OnDocumentHasChangesEvent()
        {
            DocumentHasChangesEvent?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler DocumentFileNameChangedEvent;
        private void OnDocumentFileNameChangedEvent()
        {
            DocumentFileNameChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler DocumentNameChangedEvent;
        
        private void OnDocumentNameChangedEvent()
        {
            DocumentNameChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler DocumentBeforeSaveEvent;

        private void OnDocumentBeforeSaveEvent()
        {
            DocumentBeforeSaveEvent?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler DocumentSavedEvent;

        private void OnDocumentSavedEvent()
        {
            DocumentSavedEvent?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Transaction handlers

        /// <summary>
        /// Runs after a committed transaction. technologyComponentChanged can only become true when
        /// this transaction changed the feature set. Schema rebuild comes before stackup import,
        /// import comes before data post-processing, and notifications come last.
        /// </summary>
        internal void AfterCompleteDocumentChanges(IDataTransactionScope scope, DocumentDataContext dataContext, ObjectStateTracker transactionStateTracker)
        {
            var documentDataTransactionContext = new StackupDocumentDataTransactionContext(this, dataContext, scope, transactionStateTracker);
            bool technologyComponentChanged = false;
            if (documentDataTransactionContext.IsFeatureSetChanged)
                PostProcessFeatureSetChanges(documentDataTransactionContext, out technologyComponentChanged);

            // Rebuild when the technology component supplies new schema sources, when a document
            // is being loaded, or when layer type extensions changed in this transaction.
            if (technologyComponentChanged || IsLoadingNewDocumentData || documentDataTransactionContext.IsTypeExtensionsChanged)
                RebuildLayerSchema();

            // Import only on a technology switch or during loading; with no services provider yet
            // the null-conditional skips it.
            if (technologyComponentChanged || IsLoadingNewDocumentData)
                DocumentServices?.StackupImporter.ImportStackup(documentDataTransactionContext);

            // Undo and redo only re-actualize feature availability; ordinary transactions run the
            // full post-processing chain.
            if (!documentDataTransactionContext.IsUndoRedo)
            {
                PostProcessDataChanges(documentDataTransactionContext);
            }
            else
            {
                PostProcessDataChangesAfterUndoRedo(documentDataTransactionContext);
            }

            // Raised after all post-processing so listeners observe the finished state of the new
            // technology.
            if (technologyComponentChanged)
            {
                OnTechnologyComponentChanged();
                OnDocumentServicesChanged();
            }
        }

        /// <summary>
        /// Called before commit; currently performs no work.
        /// </summary>
        internal void BeforeCommitDocumentChanges(IDataTransactionScope scope, DocumentDataContext dataContext, ObjectStateTracker transactionStateTracker)
        {
        }

        /// <summary>
        /// After a rollback the feature set is processed unconditionally, so the technology
        /// component matches the restored feature set. The schema is rebuilt only when the
        /// component changed, and no events are raised.
        /// </summary>
        internal void AfterRollBackDocumentChanges(IDataTransactionScope scope, DocumentDataContext dataContext, ObjectStateTracker transactionStateTracker)
        {
            var documentDataTransactionContext = new StackupDocumentDataTransactionContext(this, dataContext, scope, transactionStateTracker);
            PostProcessFeatureSetChanges(documentDataTransactionContext, out bool technologyComponentChanged);
            if (technologyComponentChanged)
                RebuildLayerSchema();
        }

        private void PostProcessDataChangesAfterUndoRedo(StackupDocumentDataTransactionContext documentDataTransactionContext)
        {
            documentDataTransactionContext.StackupDataModel.ActualizeFeaturesAvailability(documentDataTransactionContext);
        }

        /// <summary>
        /// Post-processing runs in a fixed order: the data model, then the document editor, then
        /// the technology component, then the load-only step below.
        /// </summary>
        private void PostProcessDataChanges(IStackupDocumentDataTransactionContext documentDataTransactionContext)
        {
            documentDataTransactionContext.StackupDataModel.PostProcessDataChanges(documentDataTransactionContext);
            DocumentEditor.PostProcessDataChanges(documentDataTransactionContext);
            TechnologyComponent.PostProcessDataChanges(documentDataTransactionContext);

            if (documentDataTransactionContext.Document.IsLoadingNewDocumentData)
            {
                // The stack reported by default after loading is the stackup's DefaultStack, which
                // may be null.
                Guid? firstStackIdForSingleLayerMode = ((IStackupDocument)documentDataTransactionContext.Document)?.Stackup?.DefaultStack?.Id;
                documentDataTransactionContext.StackupDataModel.ActualizeFeaturesAvailability(documentDataTransactionContext);

                // If this transaction added the single-layer-mode feature descriptor, the target
                // switches to the stackup's first stack for that mode.
                IReadOnlyList<FeatureDescriptor> addedStackupTechFeatures = documentDataTransactionContext.TransactionStateTracker.GetAddedObjects<FeatureDescriptor>();
                if (addedStackupTechFeatures.Count > 0)
                {
                    if (addedStackupTechFeatures.Any(desc => desc.Id == FeatureDescriptors.SingleLayerModeFeature.Id))
                        firstStackIdForSingleLayerMode = ((IStackupDocument)documentDataTransactionContext.Document)?.Stackup?.GetFirstStackIdForSingleLayerMode();
                }

                // The messenger is resolved from the component container, not the document
                // container. The message is sent only when a messenger exists and a stack id was
                // found.
                var layerStackManagerComponent = LsmComponent.ComponentContainer.TryResolve<IMessenger>();
                if (layerStackManagerComponent != null && firstStackIdForSingleLayerMode != null)
                {
                    IMessenger messenger = layerStackManagerComponent;
                    messenger.Send(new LayerStackChangedMessage(this, ((IStackupDocumentData)documentDataTransactionContext.Document).DocumentId,
                        firstStackIdForSingleLayerMode.Value));
                }
            }
        }

        /// <summary>
        /// Collects the technology features in the current set. With one, it is kept. With several,
        /// the one absent from the initial set (the new choice) wins, otherwise the default. With
        /// none, the default of all registered features is used, and an exception is thrown if no
        /// technology feature exists at all.
        /// </summary>
        private void OnNegotiateFeatureSet(object sender, NegotiateFeatureSetEventArgs e)
        {
            var featureManager = (IFeatureSetManager)sender;
            var actualStackupTechnologyFeaturesComponents = featureManager
                .GetActualFeatureSetComponents(e.CurrentFeatureSet)
                .Values
                .Where(fc => fc.Components.OfType<IStackupTechnologyComponent>().Any())
                .ToList();

            FeatureComponents actualStackupTechnologyFeature = null;
            // Example: initial set {A}, user picks B, current set holds A and B; B is chosen
            // because it is not in the initial set.
            if (actualStackupTechnologyFeaturesComponents.Count == 1)
            {
                actualStackupTechnologyFeature = actualStackupTechnologyFeaturesComponents.First();
            }
            else if (actualStackupTechnologyFeaturesComponents.Count > 1)
            {
                // check if technology feature has been changed by user
                actualStackupTechnologyFeature = actualStackupTechnologyFeaturesComponents
                    .FirstOrDefault(fc => !e.InitialFeatureSet.ContainsKey(fc.FeatureDescriptor.Id));

                if (actualStackupTechnologyFeature == null)
                {
                    // if initial stackup technology featureset is going to be removed - replace featureset with default one
                    actualStackupTechnologyFeature = GetDefaultTechnologyFeatureSet(actualStackupTechnologyFeaturesComponents);
                }
            }
            else if (actualStackupTechnologyFeaturesComponents.Count == 0)
            {
                // if there are no stackup technology features in the current set - take the default one of all available features
                actualStackupTechnologyFeature = featureManager
                    .GetActualFeatureSetComponents(featureManager.Features.Values.Select(fs => fs.FeatureDescriptor))
                    .Values
                    .Where(fc => fc.Components.OfType<IStackupTechnologyComponent>().Any())
                    .OrderByDescending(fc => fc.FeatureDescriptor.IsDefault)
                    .ThenBy(fc => fc.FeatureDescriptor.Ordering)
                    .FirstOrDefault();

                if (actualStackupTechnologyFeature == null)
                    throw new Exception("There is no stackup technology feature available");
            }

            // When single-layer mode is desired, the drill span feature is dropped from the
            // current set.
            if (e.DesiredFeatureSet.ContainsKey(FeatureDescriptors.SingleLayerModeFeature.Id))
                e.CurrentFeatureSet.RemoveByKey(FeatureDescriptors.DrillSpanFeatureId);

            // when another stack up technology features is selected - remove old one
            if (e.DesiredFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexFeature.Id) && e.InitialFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id))
            {
                // Both rigid-flex variants are present. If the document uses advanced content, the
                // user decides: Yes removes the advanced feature, any other answer removes the
                // basic one. Without advanced content the advanced feature is removed silently.
                if (e.CurrentFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id))
                {
                    if (HasAdvancedFeatures() || DocumentDataProvider.ContainsRigidFlexAdvancedFeatures())
                    {
                        var disableAdvancedFeatures = ShowAdvancedFeaturesDisableDialog();
                        e.CurrentFeatureSet.RemoveByKey(disableAdvancedFeatures ? FeatureDescriptors.RigidFlexAdvancedFeature.Id : FeatureDescriptors.RigidFlexFeature.Id);
                    }
                    else
                    {
                        e.CurrentFeatureSet.RemoveByKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id);
                    }
                }
            }
            // disable advanced featureset and replace it with initial one
            else if (!e.DesiredFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id) &&
                     !e.DesiredFeatureSet.ContainsKey(FeatureDescriptors.PrintedElectronicsStackupFeature.Id) &&
                     e.InitialFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id))
            {
                // if there are no advanced features in stackup document - don't reset featureset to initial one. User has discarded his changes
                if (HasAdvancedFeatures() || DocumentDataProvider.ContainsRigidFlexAdvancedFeatures())
                {
                    // The advanced feature is being dropped (and printed electronics is not
                    // desired) while the document still uses advanced content; declining the
                    // dialog adds the advanced feature back.
                    if (!ShowAdvancedFeaturesDisableDialog())
                        e.CurrentFeatureSet.Add(FeatureDescriptors.RigidFlexAdvancedFeature);
                }
            }
            // use case with PE. Import the advanced features which belongs to rigid-flex to featureset with PE
            // if there are no advanced features in stackup document - don't reset featureset to initial one. User has discarded his changes
            else if (e.DesiredFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id) &&
                     e.DesiredFeatureSet.ContainsKey(FeatureDescriptors.PrintedElectronicsStackupFeature.Id) &&
                     e.InitialFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id) &&
                     (HasAdvancedFeatures() || DocumentDataProvider.ContainsRigidFlexAdvancedFeatures()))
            {
                // if we did't add PE featureset changes in e.CurrentFeatureSet on this iteration (the check is already done in if-statements above)
                // we don't need to import rigid-flex into PE. We already eliminate RF and RF2 in that case.
                if (!ShowAdvancedFeaturesDisableDialog() &&
                    e.DesiredFeatureSet.ContainsKey(FeatureDescriptors.PrintedElectronicsStackupFeature.Id))
                {
                    // On a declined dialog the technology feature reverts to one from the initial
                    // set, or to the default, and printed electronics is removed, so the switch
                    // away from advanced rigid-flex is undone.
                    actualStackupTechnologyFeature = actualStackupTechnologyFeaturesComponents
                        .FirstOrDefault(fc => e.InitialFeatureSet.ContainsKey(fc.FeatureDescriptor.Id));

                    if (actualStackupTechnologyFeature == null)
                    {
                        actualStackupTechnologyFeature = GetDefaultTechnologyFeatureSet(actualStackupTechnologyFeaturesComponents);
                    }

                    e.CurrentFeatureSet.RemoveByKey(FeatureDescriptors.PrintedElectronicsStackupFeature.Id);
                }
            }

            // when RF1 is changed to RF2 remove RF1
            else if (e.DesiredFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id) && e.InitialFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexFeature.Id))
            {
                // Switching from basic to advanced rigid-flex removes the basic feature so both
                // are not active together.
                e.CurrentFeatureSet.RemoveByKey(FeatureDescriptors.RigidFlexFeature.Id);
            }

            // replace old stackup technology feature with new one
            e.CurrentFeatureSet.AddOrReplace(actualStackupTechnologyFeature.FeatureDescriptor);

            // Every other technology feature found in the current set is removed; in the
            // no-feature case the list is empty and nothing is removed.
            foreach (var featureComponents in actualStackupTechnologyFeaturesComponents.Where(c => c != actualStackupTechnologyFeature))
                e.CurrentFeatureSet.Remove(featureComponents.FeatureDescriptor);

            // First() cannot fail here: every branch picks a FeatureComponents filtered to contain
            // at least one IStackupTechnologyComponent, and that component negotiates the rest of
            // the set.
            actualStackupTechnologyFeature.Components.OfType<IStackupTechnologyComponent>().First().NegotiateFeatureSet(e);
        }

        /// <summary>
        /// Picks an IsDefault feature first, breaking ties by the lowest Ordering; throws when the
        /// list is empty.
        /// </summary>
        private FeatureComponents GetDefaultTechnologyFeatureSet(List<FeatureComponents> stackupTechnologyFeatures)
        {
            FeatureComponents actualStackupTechnologyFeature = stackupTechnologyFeatures
                .OrderByDescending(fc => fc.FeatureDescriptor.IsDefault)
                .ThenBy(fc => fc.FeatureDescriptor.Ordering).FirstOrDefault();

            if (actualStackupTechnologyFeature == null)
                throw new Exception("There is no stackup technology feature available");

            return actualStackupTechnologyFeature;
        }

        /// <summary>
        /// Default button is No. Returns true only when a result exists and is neither No nor
        /// Cancel, so closing the dialog without an answer counts as declining.
        /// </summary>
        private  bool ShowAdvancedFeaturesDisableDialog()
        {
            var buttonCaptions = new[]
            {
                new Tuple<DialogProcessResult, string>(DialogProcessResult.Yes,
                    Resources.Messaging_Stackup_SwitchOffFlex2ModeYes),
                new Tuple<DialogProcessResult, string>(DialogProcessResult.No,
                    Resources.Messaging_Stackup_SwitchOffFlex2ModeNo)
            };

            var message =
                $"{Resources.Messaging_Stackup_SwitchOffFlex2ModeDescription1}" +
                $"{Environment.NewLine}{Resources.Messaging_Stackup_SwitchOffFlex2ModeDescription2}" +
                $"{Environment.NewLine}{Resources.Messaging_Stackup_SwitchOffFlex2ModeDescription3}";

            var dialogSwitchOffFlexContext = new DialogProcessContextEx(Resources.Messaging_Stackup_SwitchOffFlexModeTitle, message, DialogProcessResult.No, buttonCaptions);
            var confirmSwitchOffFlexProcess = InteractiveProcessFactory.CreateFor(dialogSwitchOffFlexContext);

            confirmSwitchOffFlexProcess.Run();
            var result = confirmSwitchOffFlexProcess.Context.Result;

            return result.HasValue && result != DialogProcessResult.No && result != DialogProcessResult.Cancel;
        }

        /// <summary>
        /// Advanced content means more than one branch, or any stack using
        /// EmbeddedCircuitsVisiblePads, or a positive intrusion at any of its four corners.
        /// Example: one branch, all intrusions 0 and another usage gives false.
        /// </summary>
        private bool HasAdvancedFeatures()
        {
            var stackup = Stackup;
            if (stackup.Branches.Count > 1)
                return true;

            foreach (var branch in stackup.Branches)
                foreach (var section in branch.BranchSections)
                    foreach (var stack in section.Stacks)
                    {
                        if(stack.MaterialUsage == MaterialUsage.EmbeddedCircuitsVisiblePads)
                            return true;

                        if (stack.IntrusionLeftBottom.Value > 0 || stack.IntrusionLeftTop.Value > 0 ||
                            stack.IntrusionRightBottom.Value > 0 || stack.IntrusionRightTop.Value > 0)
                            return true;
                    }

            return false;
        }

        /// <summary>
        /// Inside one editor scope it sends a message carrying a snapshot of the document context's
        /// feature set and the manager's active values. Only afterwards does it synchronize the
        /// document's set with the active one and complete the scope.
        /// </summary>
        private void OnFeatureSetChanging(object sender, EventArgs e)
        {
            using (var editorScope = DataSource.BeginDocumentEditorScope())
            {
                var oldFeatureSet = FeatureSetManager.ActiveFeatureSet;
                var newFeatureSet = editorScope.DocumentDataContext.FeatureSet;

                Messenger?.Send(new FeaturesToggledMessage(this, DocumentId, newFeatureSet.ToList(), oldFeatureSet.Values.ToList()));

                newFeatureSet.SynchronizeWith(oldFeatureSet);
                editorScope.Complete();
            }
        }

        /// <summary>
        /// Every feature is visible by default; in single-layer mode printed electronics, basic
        /// rigid-flex and drill span are hidden.
        /// </summary>
        private void OnFeatureVisibleCheck(object sender, FeatureVisibleEventArgs e)
        {
            e.IsFeatureVisible = true;
            if (IsSingleLayerMode)
            {
                if (e.FeatureState.FeatureDescriptor.Id == FeatureDescriptors.PrintedElectronicsStackupFeature.Id)
                    e.IsFeatureVisible = false;

                if (e.FeatureState.FeatureDescriptor.Id == FeatureDescriptors.RigidFlexFeature.Id)
                    e.IsFeatureVisible = false;

                if (e.FeatureState.FeatureDescriptor.Id == FeatureDescriptors.DrillSpanFeatureId)
                    e.IsFeatureVisible = false;
            }
        }

        /// <summary>
        /// Takes the first technology component of the transaction's feature set. With none, the
        /// current component and services are left untouched. On a change the old services provider
        /// is unhooked, replaced and disposed only after the new one is created; with the same
        /// component its services provider is told of the new feature set.
        /// </summary>
        private void PostProcessFeatureSetChanges(IStackupDocumentDataTransactionContext documentDataTransactionContext, out bool technologyComponentChanged)
        {
            technologyComponentChanged = false;
            // Takes the first technology component across all actual features of the transaction's
            // feature set, in the dictionary's enumeration order.
            var stackupTechnologyComponent = FeatureSetManager.GetActualFeatureSetComponents(documentDataTransactionContext.DocumentDataContext.FeatureSet)
                .Values
                .SelectMany(fc => fc.Components)
                .OfType<IStackupTechnologyComponent>()
                .FirstOrDefault();

            if (stackupTechnologyComponent == null)
            {
                technologyComponentChanged = false;
                return;
            }

            if (TechnologyComponent != stackupTechnologyComponent)
            {
                // The old provider's handler is detached before the swap so its later
                // notifications no longer reach this document.
                if (DocumentServices != null)
                    DocumentServices.DocumentServicesChanged -= OnDocumentServicesProviderServicesChanged;

                IStackupDocumentServicesProvider oldDocumentServicesProvider = DocumentServices;
                DocumentServices = null;
                TechnologyComponent = stackupTechnologyComponent;
                technologyComponentChanged = true;
                // DefaultMaterialLibrary is assigned before CreateDocumentServicesProvider
                // receives this document, so the new provider can already read it through
                // IStackupDocumentInternal.
                DefaultMaterialLibrary = TechnologyComponent?.DefaultMaterials ??
                                         DocumentContainer.Resolve<IEntityLibrary>("DefaultMaterialLibrary");
                DocumentServices = TechnologyComponent?.CreateDocumentServicesProvider(this);
                if (DocumentServices != null)
                    DocumentServices.DocumentServicesChanged += OnDocumentServicesProviderServicesChanged;
                oldDocumentServicesProvider?.Dispose();
            }
            else
                DocumentServices?.OnFeatureSetChanged();
        }

        #endregion

        /// <summary>
        /// One automation scope object is created per document and kept for its lifetime.
        /// </summary>
        public DocumentAutomationScope AutomationScope { get; } = new DocumentAutomationScope();

        /// <summary>
        /// One-way switch; nothing in this class sets IsReadOnly back to false.
        /// </summary>
        public void SetReadOnlyMode()
        {
            IsReadOnly = true;
        }

        public event EventHandler TechnologyComponentChanged;

        /// <summary>
        /// Notifies direct subscribers first, then broadcasts through the messenger when one was
        /// resolved.
        /// </summary>
        private void OnTechnologyComponentChanged()
        {
            TechnologyComponentChanged?.Invoke(this, EventArgs.Empty);

            Messenger?.Send(new StackupTechnologyChangedMessage(this, DocumentId));
        }

        /// <summary>
        /// Relays a services provider change as this document's own DocumentServicesChanged event
        /// and message.
        /// </summary>
        private void OnDocumentServicesProviderServicesChanged(object sender, EventArgs e)
        {
            OnDocumentServicesChanged();
        }

        public event EventHandler DocumentServicesChanged;

        private void OnDocumentServicesChanged()
        {
            DocumentServicesChanged?.Invoke(this, EventArgs.Empty);

            Messenger?.Send(new DocumentServicesChangedMessage(this, DocumentId));
        }

        private void DocumentDataProvider_DocumentFileNameChangedEvent(object sender, EventArgs e)
        {
            DocumentFileName = DocumentDataProvider.DocumentFileName;
        }

        private void DocumentDataProvider_DocumentNameChangedEvent(object sender, EventArgs e)
        {
            DocumentName = DocumentDataProvider.DocumentName;
        }

        /// <summary>
        /// The external factory overrides the internal one for this document's dialogs and is also
        /// handed to the data provider.
        /// </summary>
        private void SetExternalInteractiveProcessFactory(IInteractiveProcessFactory interactiveProcessFactory)
        {
            ExternalInteractiveProcessFactory = interactiveProcessFactory;
            if (DocumentDataProvider != null)
                DocumentDataProvider.InteractiveProcessFactory = interactiveProcessFactory;
        }

        #region Procedures of document setup

        /// <summary>
        /// Inside a loading scope it assigns a new id, then opens an editor scope with a fresh
        /// revision id and a UTC date, loads the embedded template and completes. Work done within
        /// it therefore sees IsLoadingNewDocumentData as true.
        /// </summary>
        private void SetupDefaultDocument()
        {
            using (LoadingNewDocumentDataScopeManager.NewScope())
            {
                DocumentId = Guid.NewGuid();

                // RequiresNew asks for a separate transaction instead of joining an ambient one.
                using (var editorScope = DataSource.BeginDocumentEditorScope(options: TransactionScopeOption.RequiresNew))
                {
                    editorScope.DocumentDataContext.RevisionId = Guid.NewGuid();
                    editorScope.DocumentDataContext.RevisionDate = DateTime.UtcNow;

                    DocumentEditor.LoadDocumentTemplate(
                        ResourceUriHelper.CreateAltPackResourceUri(Assembly.GetExecutingAssembly(),
                            "Melnotro.LayerStackManager.Templates.DefaultDocumentTemplate.lsx"), true);
                    editorScope.Complete();
                }
            }
        }

        /// <summary>
        /// Without provider data it falls back to an empty document. Otherwise it copies the ids
        /// from the data and hands the data to the editor for loading.
        /// </summary>
        private void SetupDocument()
        {
            if (DocumentDataProvider.DocumentData == null)
            {
                SetupEmptyDocument();
                return;
            }

            DocumentId = DocumentDataProvider.DocumentData.DocumentId;

            VaultGuid = DocumentDataProvider.DocumentData.VaultGuid;
            VaultItemGuid = DocumentDataProvider.DocumentData.VaultItemGuid;
            VaultRevisionGuid = DocumentDataProvider.DocumentData.VaultRevisionGuid;

            // A stored id of Guid.Empty is replaced by a new Guid, so the schema source Uri and
            // messages always carry a non-empty document id.
            if (DocumentId.Equals(Guid.Empty))
                DocumentId = Guid.NewGuid();

            DocumentEditor.LoadDocumentData(DocumentDataProvider.DocumentData, true);
        }

        /// <summary>
        /// Like SetupDefaultDocument but with no template: it restores the default feature set and
        /// sets a new revision inside one editor scope, all within the loading scope.
        /// </summary>
        private void SetupEmptyDocument()
        {
            using (LoadingNewDocumentDataScopeManager.NewScope())
            {
                DocumentId = Guid.NewGuid();
                using (var editorScope = DataSource.BeginDocumentEditorScope(options: TransactionScopeOption.RequiresNew))
                {
                    FeatureSetManager.RestoreDefaultFeatureSet();
                    editorScope.DocumentDataContext.RevisionId = Guid.NewGuid();
                    editorScope.DocumentDataContext.RevisionDate = DateTime.UtcNow;
                    editorScope.Complete();
                }
            }
        }

        #endregion


        #region Procedures of work with Schema
        /// <summary>
        /// Commits pending schema edits back to their sources as soon as HasChanges turns true.
        /// This is skipped during a rebuild, and the commit flag keeps RebuildLayerSchema from
        /// running while the commit is in progress.
        /// </summary>
        private void LayerSchemaDataSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!rebuildingLayerSchema && e.PropertyName == nameof(LayerSchemaDataSource.HasChanges) && LayerSchemaDataSource.HasChanges)
            {
                commitingLayerSchemaChanges = true;
                try
                {
                    LayerSchemaDataSource.CommitChangesToSources();
                }
                finally
                {
                    commitingLayerSchemaChanges = false;
                }
            }
        }

        /// <summary>
        /// Skipped while schema changes are being committed. Sources are the technology component's
        /// schema sources followed by this document itself, set under a suppress-undo scope so the
        /// rebuild never enters the undo history.
        /// </summary>
        public void RebuildLayerSchema()
        {
            if (!commitingLayerSchemaChanges)
            {
                rebuildingLayerSchema = true;
                try
                {
                    List<ISourceDefinition> layerSchemaSources = new List<ISourceDefinition>();

                    var definitionsForTechnologySchema = TechnologyComponent?.LayerSchemaProvider?.GetLayerSchemaSources();

                    if (definitionsForTechnologySchema != null)
                        layerSchemaSources.AddRange(definitionsForTechnologySchema);
                    layerSchemaSources.Add(this);

                    using (var suppressUndoScope = new SuppressUndoTransactionScope())
                    {
                        LayerSchemaDataSource.SetSources(layerSchemaSources);

                        if (MaterialLibrary != null)
                        {
                            // The resolved material library takes precedence;
                            // DefaultMaterialLibrary is used only when none was resolved.
                            ExtendLayerSchemaWithMaterialProperties(MaterialLibrary.Library);
                        }
                        else
                        {
                            ExtendLayerSchemaWithMaterialProperties(DefaultMaterialLibrary);
                        }

                        // Clears HasChanges so properties added during the rebuild are not
                        // committed back by LayerSchemaDataSource_PropertyChanged.
                        LayerSchemaDataSource.ResetChanges();
                        suppressUndoScope.Complete();
                    }
                }
                finally
                {
                    rebuildingLayerSchema = false;
                }
            }
        }

        /// <summary>
        /// Reassigns each Layer's Type from the current schema by TypeId in both stacks and stack
        /// templates; layers of other types are left unchanged.
        /// </summary>
        public void RebuildLayerTypes()
        {
            foreach (var stack in Stackup.Stacks)
            {
                foreach (Layer layer in stack.Layers.OfType<Layer>())
                {
                    layer.Type = LayerSchemaDataSource.GetTypeMetadata(layer.TypeId);
                }
            }
            foreach (var stack in Stackup.StackTemplates)
            {
                foreach (Layer layer in stack.Layers.OfType<Layer>())
                {
                    layer.Type = LayerSchemaDataSource.GetTypeMetadata(layer.TypeId);
                }
            }
        }

        /// <summary>
        /// Does nothing without a schema extension provider. Each layer type extension with a
        /// material reference property pulls that material type's properties and those of its
        /// derived types into the layer type.
        /// </summary>
        private void ExtendLayerSchemaWithMaterialProperties(IEntityLibrary materialLibrary)
        {
            if (TechnologyComponent?.LayerSchemaExtensionProvider == null)
                return;

            foreach (var layerExtension in TechnologyComponent.LayerSchemaExtensionProvider.GetAllLayerTypeExtensions())
            {
                var layerType = LayerSchemaDataSource.GetTypeMetadata(layerExtension.LayerTypeId);
                if (layerType == null)
                    continue;

                // The material type is taken from the ExtensibleTypeId of the layer's material
                // reference property; layer types without that property are skipped.
                Guid? materialRefId = layerType.DefaultProperties.Dictionary
                    .GetOrDefault(layerExtension.MaterialRefPropertyName)?.ExtensibleTypeId;

                if (materialRefId.HasValue == false)
                    continue;

                List<ITypeMetadata> materialTypes = new List<ITypeMetadata>();
                
                var materialTypeMetadata = materialLibrary.GetTypeMetadata(materialRefId.Value);

                if (materialTypeMetadata == null)
                    continue;
                
                materialTypes.Add(materialTypeMetadata);
                materialTypes.AddRange(materialLibrary.GetDerivedTypes(materialRefId.Value));

                // Properties are grouped by name and the first occurrence is kept; the base
                // material type is added before its derived types, so its definition wins.
                foreach (var materialProperty in materialTypes.SelectMany(t => t.DefaultProperties)
                             .GroupBy(p => p.Id.Name).Select(pg => pg.First()).ToList())
                {
                    // Properties already covered by an explicit material property map are not
                    // imported again.
                    if (layerExtension.MaterialPropertyMaps.Dictionary.GetOrDefault(materialProperty.Id.Name) != null)
                    {
                        continue;
                    }

                    var importedPropertyDefinition = MaterialSchemaMapper.Map<PropertyDefinition>(materialProperty);
                    // A property with the same PropertyName is never added twice. Example: on a
                    // display name clash, "Thickness" is added as "Material Thickness" and is
                    // always marked optional.
                    if (!layerType.DefaultProperties.ContainsKey(importedPropertyDefinition.PropertyName))
                    {
                        if (layerType.Properties.Any(p => string.Equals(p.ActualDisplayName, importedPropertyDefinition.ActualDisplayName)))
                            importedPropertyDefinition.DisplayName = (LString)"Material " + importedPropertyDefinition.DisplayName;
                        importedPropertyDefinition.IsOptional = true;
                        LayerSchemaDataSource.AddTypeProperty(layerType.Id, importedPropertyDefinition, layerType.Source);
                    }
                }
            }
        }
        #endregion

        #region IStackupDocument
        ILayerStackManager IStackupDocument.LayerStackManager => LsmComponent;
        IStackupDocumentDataProvider IStackupDocument.DocumentDataProvider => DocumentDataProvider;
        ITypeMetadataProvider IStackupDocument.LayerSchema => LayerSchemaDataSource;
        IStackup IStackupDocument.Stackup => DataSource.Stackup;
        /// <summary>
        /// Null until a technology component has created a services provider.
        /// </summary>
        IStackupInfoService IStackupDocument.StackupInfoService => DocumentServices?.StackupInfoService;
        IStackupDocumentEditor IStackupDocument.DocumentEditor => DocumentEditor;
        /// <summary>
        /// Through the interface, read-only status comes from the document editor, not from the
        /// IsReadOnly property set in the constructor.
        /// </summary>
        bool IStackupDocument.IsReadOnly => DocumentEditor.IsReadOnly;
        bool IStackupDocument.HasChanges => HasChanges;
        #endregion IStackupDocument

        #region IStackupDocumentData
        /// <summary>
        /// Document data is read from the data source, so this DocumentId is the data source's
        /// value, separate from the public DocumentId property assigned during setup.
        /// </summary>
        Version IStackupDocumentData.Version => ((IStackupDocumentData) DataSource).Version;
        Guid IStackupDocumentData.DocumentId => ((IStackupDocumentData) DataSource).DocumentId;
        Guid IStackupDocumentData.RevisionId => ((IStackupDocumentData) DataSource).RevisionId;
        DateTime IStackupDocumentData.RevisionDate => ((IStackupDocumentData) DataSource).RevisionDate;
        IEnumerable<IFeatureDescriptor> IStackupDocumentData.FeatureSet => ((IStackupDocumentData) DataSource).FeatureSet;
        IEnumerable<ITypeExtensionMetadata> IStackupDocumentData.LayerTypeExtensions => ((IStackupDocumentData) DataSource).LayerTypeExtensions;
        IStackupData IStackupDocumentData.Stackup => DataSource.Stackup;
        #endregion IStackupDocumentData

        #region IStackupDocumentInternal
        IDIContainer IStackupDocumentInternal.GetDocumentContainer() => DocumentContainer;
        IFeatureSetManager IStackupDocumentInternal.FeatureSetManager => FeatureSetManager;
        /// <summary>
        /// Built from the data source's feature set, not from the manager's active feature set.
        /// </summary>
        IReadOnlyDictionary<Guid, FeatureComponents> IStackupDocumentInternal.GetActualFeatureSetComponents() => FeatureSetManager.GetActualFeatureSetComponents(((IStackupDocumentData)DataSource).FeatureSet);
        
        IMaterialLibrary IStackupDocumentInternal.MaterialLibrary => MaterialLibrary;
        IImpedanceCalculatorComponent IStackupDocumentInternal.ImpedanceCalculatorComponent => ImpedanceCalculatorComponent;
        
        IStackupTechnologyComponent IStackupDocumentInternal.TechnologyComponent => TechnologyComponent;
        IEntityLibrary IStackupDocumentInternal.DefaultMaterialLibrary => DefaultMaterialLibrary;
        IStackupDocumentServicesProvider IStackupDocumentInternal.DocumentServices => DocumentServices;
        IStackupDocumentEditorInternal IStackupDocumentInternal.DocumentEditor => DocumentEditor;

        IEditorScope IStackupDocumentInternal.BeginEditorScope(object context) => DataSource.BeginEditorScope(context);

        bool IStackupDocumentInternal.IsLoadingNewDocumentData => IsLoadingNewDocumentData;

        IMapper IStackupDocumentInternal.ApiToModelMapper => DataSource.ApiToModelMapper;
        
        void IStackupDocumentInternal.SetExternalInteractiveProcessFactory(IInteractiveProcessFactory interactiveProcessFactory) => SetExternalInteractiveProcessFactory(interactiveProcessFactory);
        IInteractiveProcessFactory IStackupDocumentInternal.InteractiveProcessFactory => InteractiveProcessFactory;
        #endregion IStackupDocumentInternal

        #region ISourceDefinition
        /// <summary>
        /// A fixed name; the Uri below is what distinguishes one document's schema source from
        /// another's.
        /// </summary>
        string ISourceDefinition.Name => "StackupDocumentLayerSchema";

        Uri ISourceDefinition.Uri => new Uri("stackup://" + DocumentId.ToString("N"));

        /// <summary>
        /// The document's schema source always accepts edits, regardless of the document's own
        /// read-only state.
        /// </summary>
        bool ISourceDefinition.IsReadOnly => false;
        #endregion ISourceDefinition

        #region IServiceClient
        /// <summary>
        /// This document serves as a client of its layer type extension service; it is always
        /// active and activation does nothing.
        /// </summary>
        IExtensibleLibraryService IServiceClient.Service => LayerTypeExtensionService;
        void IServiceClient.Activate()
        {
        }

        void IServiceClient.Deactivate()
        {
        }

        bool IServiceClient.IsActive => true;
        #endregion IServiceClient
        #region ILinkedObjectsProvider
        /// <summary>
        /// Forwards to the technology component when it implements ILinkedObjectsProvider;
        /// otherwise, including before any component exists, the result is null.
        /// </summary>
        IReadOnlyDictionary<string, object> ILinkedObjectsProvider.GetLinkedObjectsForType(Guid typeId)
        {
            return (TechnologyComponent as ILinkedObjectsProvider)?.GetLinkedObjectsForType(typeId);
        }

        IReadOnlyDictionary<string, object> ILinkedObjectsProvider.GetLinkedObjectsForProperty(PropertyId propertyId)
        {
            return (TechnologyComponent as ILinkedObjectsProvider)?.GetLinkedObjectsForProperty(propertyId);
        }
        #endregion

        /// <summary>
        /// Filled from the provider's document data in SetupDocument; default and empty documents
        /// leave them null.
        /// </summary>
        public string VaultGuid { get; set; }
        public string VaultItemGuid { get; set; }
        public string VaultRevisionGuid { get; set; }

        /// <summary>
        /// These flags break the loop between LayerSchemaDataSource_PropertyChanged and
        /// RebuildLayerSchema, each of which would otherwise trigger the other.
        /// </summary>
        private bool commitingLayerSchemaChanges;
        private bool rebuildingLayerSchema;
    }
}
