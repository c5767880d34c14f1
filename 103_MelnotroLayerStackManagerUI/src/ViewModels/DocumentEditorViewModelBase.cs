namespace Melnotro.LayerStackManager.UI.ViewModels
{
    using Abstracts;
    using Melnotro.Data.Dimensional;
    using Melnotro.Data.Dimensional.Collections;
    using Melnotro.Data.Dimensional.Wpf;
    using Melnotro.ExtensibleLibraries;
    using Melnotro.ExtensibleLibraries.Wpf;
    using Melnotro.Infrastructure;
    using Melnotro.Infrastructure.Collections;
    using Melnotro.Infrastructure.Composition;
    using Melnotro.Infrastructure.Extensions;
    using Melnotro.Infrastructure.Features;
    using Melnotro.Infrastructure.Interactivity;
    using Melnotro.Infrastructure.Provider;
    using Melnotro.Infrastructure.Wpf;
    using Melnotro.Infrastructure.Wpf.Commands;
    using Melnotro.Infrastructure.Wpf.Dialogs;
    using Melnotro.LayerStackManager.Abstractions;
    using Melnotro.LayerStackManager.Component.Configuration;
    using Melnotro.LayerStackManager.Compound;
    using Melnotro.LayerStackManager.DataModel.Documents;
    using Melnotro.LayerStackManager.Implementation.DataSource;
    using Melnotro.LayerStackManager.LayerSchema;
    using Melnotro.LayerStackManager.Messages;
    using Melnotro.LayerStackManager.Services;
    using Melnotro.LayerStackManager.UI.Messages;
    using Melnotro.LayerStackManager.UI.Properties;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Transactions;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Melnotro.ImpedanceCalculator.Abstractions;
    using Melnotro.LayerStackManager.Implementation.Formats.Constraints;
    using System.IO;
    using System.Windows;
    using Melnotro.MaterialLibrary.Abstractions;
    using Melnotro.LayerStackManager.UI.Utils;

    /// <summary>
    /// Provides a base class for Document Editor view models.
    /// </summary>
    public abstract class DocumentEditorViewModelBase
        : DocumentViewModelBase,
         IStackupData
    {
        /// <summary>
        /// Holds an instance of necessary external propeties that
        /// help LSM to recognize Melnotro environment.
        /// </summary>
        private ILayerStackExternalFeaturesProvider externalFeaturesProvider;

        /// <summary>
        /// Gets or sets a value indicating whether to use realistic ratio.
        /// </summary>
        private bool realisticRatio;

        /// <summary>
        /// Holds the type of the presented stackup document.
        /// </summary>
        private StackupType type;

        /// <summary>
        /// The roughness model type
        /// </summary>
        private RoughnessModelType roughnessModelType;

        /// <summary>
        /// The roughness factor model sr
        /// </summary>
        private LengthValue roughnessFactorModelSr;

        /// <summary>
        /// The roughness factor model rf
        /// </summary>
        private RelativePercentValue roughnessFactorModelRf;

        /// <summary>
        /// The copper resistance
        /// </summary>
        private ElectricResistanceValue copperResistance;

        /// <summary>
        /// The via plating thickness
        /// </summary>
        private LengthValue viaPlatingThickness;

        /// <summary>
        /// The ambient temperature
        /// </summary>
        private TemperatureValue ambientTemperature;

        /// <summary>
        /// The temperature rise
        /// </summary>
        private TemperatureValue temperatureRise;

        /// <summary>
        /// Gets or sets a value indicating whether you can add any layer or not.
        /// </summary>
        private bool canAddAnyLayer;

        /// <summary>
        /// Gets or sets a value indicating whether you can edit library compliance or not.
        /// </summary>
        private bool canEditLibraryCompliance;

        /// <summary>
        /// Gets or sets a value indicating whether you can edit symmetric or not.
        /// </summary>
        private bool canEditIsSymmetric;

        /// <summary>
        /// Gets or sets the LayerStacks view model source.
        /// </summary>
        private SingleViewModelSource layerStacksViewModelSource;

        /// <summary>
        /// Gets or sets the LayerStacks view model.
        /// </summary>
        private IViewModel layerStacks;

        /// <summary>
        /// Gets or sets the LayerStackSummary view model source.
        /// </summary>
        private SingleViewModelSource layerStackSummaryViewModelSource;

        /// <summary>
        /// Gets or sets the LayerStackSummary view model.
        /// </summary>
        private IViewModel layerStackSummary;

        /// <summary>
        /// Holds the actual selected document part.
        /// </summary>
        private IViewModel selectedDocumentPart;

        /// <summary>
        /// Gets or sets the commands that request or execute activity which affects
        /// the Stackup (User Actions.
        /// </summary>
        private ICommandProxyManager commandProxy;

        /// <summary>
        /// Gets the StackupTemplates
        /// </summary>
        public ObservableList<IStackupTemplate> StackupTemplates { get; } = new();

        /// <summary>
        /// Gets the AddLayerItems
        /// </summary>
        public ObservableList<AddLayerItem> AddLayerItems { get; } = new();

        /// <summary>
        /// The measurement unit ids.
        /// </summary>
        private string[] defaultMeasurementUnits = { "mil", "in", "um", "mm" };

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentEditorViewModelBase"/> class.
        /// </summary>
        /// <param name="documentUIContainer">The document UI container.</param>
        public DocumentEditorViewModelBase(IDIContainer documentUIContainer)
            : base(documentUIContainer)
        {
            this.externalFeaturesProvider =
                documentUIContainer.TryResolve<ILayerStackExternalFeaturesProvider>();
        }

        /// <inheritdoc />
        protected override void InitializeCore()
        {
            base.InitializeCore();

            // Called before UpdateFromDataSource to initialize commands
            this.InitializeCommands();
        }

        /// <inheritdoc />
        protected override void OnAfterInitialized()
        {
            base.OnAfterInitialized();
            // PCB library documents use the "LibraryMain" layout; all others use "Main".
            if (this.Document?.DocumentDataProvider?.IsPcbLibrary == true)
            {
                this.SelectedDocumentPart = null; // any
                this.DocumentParts = this.CreateLayoutViewModelsSource(
                    "LibraryMain",
                    () => this.SelectedDocumentPart,
                    part =>
                    {
                        this.SelectedDocumentPart = (IViewModel)part;
                    });
            }
            else
            {
                this.SelectedDocumentPart = null; // any
                this.DocumentParts = this.CreateLayoutViewModelsSource(
                    "Main",
                    () => this.SelectedDocumentPart,
                    part =>
                    {
                        this.SelectedDocumentPart = (IViewModel)part;
                    });
            }

            // The parts collection is filled before the stack selection and default view are
            // applied, so those steps can find their views.
            this.DocumentParts.UpdateCollection();
            this.layerStacksViewModelSource = this.CreateSingleLayoutViewModelSource(
                "LayerStacks",
                lsvm =>
                {
                    this.LayerStacks = (IViewModel)lsvm;
                });
            // The footer summary view exists only in dialog mode, so LayerStackSummary and its
            // source stay null otherwise; DisposeCore tolerates that with a null-conditional call.
            if (this.IsDialogMode)
            {
                // add secondary view (bottom part inside dialogbox)
                this.layerStackSummaryViewModelSource = this.CreateSingleLayoutViewModelSource(
                    "LayerGridFooter",
                    lsvm =>
                    {
                        this.LayerStackSummary = (IViewModel)lsvm;
                    });
            }

            this.EnsureStackSelected();
            this.SetDefaultView();

            // check if document data is modified in notify handler, which will be triggered async
            if (this.Document?.DocumentDataProvider?.IsDataOutdated == true)
            {
                // call ui action to avoid document to become dirty state
                if (((IStackupDocument)this.Document)?.Stackup?.TransmissionLines?.Count > 0)
                {
                    (Application.Current as Application)?.Dispatcher?.BeginInvoke(DispatcherPriority.ApplicationIdle,
                        new Action(() =>
                    {
                        this.UIService.DialogService.ShowConfirmation("Your Impedance Profiles are out of date. All profiles will be updated.",
                        new[] { DialogButton.OK }, DialogButton.OK);
                        // Recalculation runs inside an editor scope and only takes effect when
                        // Complete is reached; an exception before it leaves the scope
                        // uncompleted.
                        using (IEditorScope scope = this.Document.BeginEditorScope(TransmissionCalculationType.Force))
                        {
                            Document?.DocumentServices?.TransmissionLineCalculator?.PostProcessDataChanges(scope);
                            scope.Complete();
                        }

                        ((IStackupDocument)this.Document).DocumentDataProvider.IsDataOutdated = false;
                    }));
                    return;
                }
            }

            ((IStackupDocument)this.Document).DocumentDataProvider.IsDataOutdated = false;
        }

        /// <inheritdoc />
        protected override void DisposeCore()
        {
            this.layerStacksViewModelSource?.Dispose();
            this.layerStackSummaryViewModelSource?.Dispose();
            // DocumentParts is assumed set by OnAfterInitialized; disposing before that point
            // would throw.
            this.DocumentParts.Dispose();
            base.DisposeCore();
        }

        /// <summary>
        /// Gets the current stackup data associated with the document.
        /// </summary>
        private IStackup Stackup => ((IStackupDocument)this.Document).Stackup;

        /// <summary>
        /// Gets or sets a value indicating whether to use realistic ratio.
        /// </summary>
        public bool RealisticRatio
        {
            get => this.realisticRatio;
            set => this.SetAndNotify(ref this.realisticRatio, value, nameof(this.RealisticRatio), this.UpdateSourceStackup);
        }

        /// <summary>
        /// Gets or sets the type of the presented stackup document.
        /// </summary>
        public StackupType Type
        {
            get => this.type;
            private set
            {
                this.SetAndNotify(ref this.type, value);
                this.OnPropertyChanged("IsPrintedStackupType");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is symmetric.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is symmetric; otherwise, <c>false</c>.
        /// </value>
        public bool IsSymmetric => ((IStackupData)this.Stackup)?.IsSymmetric ?? false;

        /// <summary>
        /// Gets a value indicating whether this instance is printed stackup type.
        /// </summary>
        public bool IsPrintedStackupType => this.Type == StackupType.Printed;

        /// <summary>
        /// Gets or sets the type of the roughness model.
        /// </summary>
        /// <value>
        /// The type of the roughness model.
        /// </value>
        public RoughnessModelType RoughnessModelType
        {
            get => this.roughnessModelType;
            set => this.SetAndNotify(ref this.roughnessModelType, value, nameof(this.RoughnessModelType), this.UpdateSourceStackup);
        }

        /// <summary>
        /// Gets or sets the roughness factor SR.
        /// </summary>
        public LengthValue RoughnessFactorModelSR
        {
            get => this.roughnessFactorModelSr;
            set => this.SetAndNotify(ref this.roughnessFactorModelSr, value, nameof(this.RoughnessFactorModelSR), this.UpdateSourceStackup);
        }

        /// <summary>
        /// Gets or sets the roughness factor RF.
        /// </summary>
        public RelativePercentValue RoughnessFactorModelRF
        {
            get => this.roughnessFactorModelRf;
            set => this.SetAndNotify(ref this.roughnessFactorModelRf, value, nameof(this.RoughnessFactorModelRF), this.UpdateSourceStackup);
        }

        /// <summary>
        /// Gets or sets the copper resistance.
        /// </summary>
        /// <value>
        /// The copper resistance.
        /// </value>
        public ElectricResistanceValue CopperResistance
        {
            get => this.copperResistance;
            set => this.SetAndNotify(ref this.copperResistance, value, nameof(this.CopperResistance), this.UpdateSourceStackup);
        }

        /// <summary>
        /// Gets or sets the via plating thickness.
        /// </summary>
        /// <value>
        /// The via plating thickness.
        /// </value>
        public LengthValue ViaPlatingThickness
        {
            get => this.viaPlatingThickness;
            set => this.SetAndNotify(ref this.viaPlatingThickness, value, nameof(this.ViaPlatingThickness), this.UpdateSourceStackup);
        }

        /// <summary>
        /// Gets or sets the ambient temperature.
        /// </summary>
        /// <value>
        /// The ambient temperature.
        /// </value>
        public TemperatureValue AmbientTemperature
        {
            get => this.ambientTemperature;
            set => this.SetAndNotify(ref this.ambientTemperature, value, nameof(this.AmbientTemperature), this.UpdateSourceStackup);
        }

        /// <summary>
        /// Gets or sets the temperature rise.
        /// </summary>
        /// <value>
        /// The temperature rise.
        /// </value>
        public TemperatureValue TemperatureRise
        {
            get => this.temperatureRise;
            set => this.SetAndNotify(ref this.temperatureRise, value, nameof(this.TemperatureRise), this.UpdateSourceStackup);
        }

        /// <summary>
        /// <see cref="IStackupData.Stacks"/>
        /// </summary>
        IReadOnlyHashedList<Guid, ILayerStackData> IStackupData.Stacks => null;

        /// <summary>
        /// <see cref="IStackupData.ImpedanceProfiles"/>
        /// </summary>
        IReadOnlyHashedList<Guid, IImpedanceProfileData> IStackupData.ImpedanceProfiles => null;

        /// <summary>
        /// <see cref="IStackupData.Branches"/>
        /// </summary>
        IReadOnlyHashedList<Guid, IBranchData> IStackupData.Branches => null;

        /// <summary>
        /// <see cref="IStackupData.StackTemplates"/>
        /// </summary>
        IReadOnlyHashedList<Guid, ILayerStackData> IStackupData.StackTemplates => null;

        /// <summary>
        /// <see cref="IStackupData.TransmissionLines"/>
        /// </summary>
        IReadOnlyHashedCollection<TransmissionLineId, ITransmissionLineData> IStackupData.TransmissionLines => null;

        /// <summary>
        /// Gets a value indicating whether you can add any layer or not.
        /// </summary>
        public bool CanAddAnyLayer
        {
            get => this.canAddAnyLayer;
            private set => this.SetAndNotify(ref this.canAddAnyLayer, value);
        }

        /// <summary>
        /// Gets a value indicating whether you can edit library compliance or not.
        /// </summary>
        public bool CanEditLibraryCompliance
        {
            get => this.canEditLibraryCompliance;
            private set => this.SetAndNotify(ref this.canEditLibraryCompliance, value);
        }

        /// <summary>
        /// Gets a value indicating whether you can edit is symmetric or not.
        /// </summary>
        public bool CanEditIsSymmetric
        {
            get => this.canEditIsSymmetric;
            private set => this.SetAndNotify(ref this.canEditIsSymmetric, value);
        }

        /// <summary>
        /// Gets the document parts view model source.
        /// </summary>
        public ViewModelsSource DocumentParts { get; private set; }

        /// <summary>
        /// Gets or sets the layer stacks view model.
        /// </summary>
        public IViewModel LayerStacks
        {
            get => this.layerStacks;
            set => this.SetAndNotify(ref this.layerStacks, value, nameof(this.LayerStacks), this.OnLayerStacksViewModelChanged);
        }

        /// <summary>
        /// Gets or sets the layer stack summary view model.
        /// Dialog view also include this element
        /// </summary>
        public IViewModel LayerStackSummary
        {
            get => this.layerStackSummary;
            set => this.SetAndNotify(ref this.layerStackSummary, value);
        }

        /// <summary>
        /// Gets or sets the selected stack index.
        /// </summary>
        public int? SelectedStackIndex { get; set; }

        /// <summary>
        /// Called when LayerStacksViewModel changes.
        /// </summary>
        private void OnLayerStacksViewModelChanged()
        {
            // Reselects a stack only when the stacks view is cleared, so the document never keeps
            // a stale or empty selection.
            if (this.LayerStacks == null)
            {
                this.EnsureStackSelected();
            }
        }

        /// <summary>
        /// Ensures any valid stack is selected.
        /// </summary>
        private void EnsureStackSelected()
        {
            // Not necessary for Dual Stack (it always will have at least one visible stack)
            if (this.Document.FeatureSetManager?.ActiveFeatureSet
                .ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id) == true)
            {
                return;
            }

            // Ensure Stackup document has valid selected stack id
            if (!(this.SelectedStackId.HasValue) ||
                 !this.Document.Stackup.Stacks.ContainsKey(this.SelectedStackId.Value))
            {
                if (!this.SelectedStackIndex.HasValue)
                {
                    // On an empty stack list the id becomes null and the index is looked up with
                    // Guid.Empty, so the stored index reflects whatever IndexByKey reports for an
                    // absent key.
                    this.SelectedStackId = ((IStackupDocument)this.Document).Stackup.Stacks.FirstOrDefault()?.Id;
                    this.SelectedStackIndex = ((IStackupDocument)this.Document).Stackup.Stacks.IndexByKey(this.SelectedStackId ?? Guid.Empty);
                    return;
                }

                // Stepping back from index 0 gives -1, which fails the range check below and drops
                // through to selecting the first stack.
                this.SelectedStackIndex = this.SelectedStackIndex.Value - 1;
                if (this.SelectedStackIndex.Value >= 0 && this.SelectedStackIndex.Value < ((IStackupDocument)this.Document).Stackup.Stacks.Count)
                {
                    this.SelectedStackId = this.Document.Stackup.Stacks[this.SelectedStackIndex.Value]?.Id;
                    return;
                }

                // Reached when the stepped-back index is out of range; an empty stack list leaves
                // the id null here.
                this.SelectedStackId = ((IStackupDocument)this.Document).Stackup.Stacks.FirstOrDefault()?.Id; // select first one
            }
        }

        /// <summary>
        /// Gets or sets the selected document part.
        /// Document properties area presents available selected body
        /// of the document. [PART]
        /// </summary>
        public IViewModel SelectedDocumentPart
        {
            get
            {
                return this.selectedDocumentPart;
            }

            set
            {
                this.SetAndNotify(ref this.selectedDocumentPart, value, nameof(this.SelectedDocumentPart), this.OnSelectedDocumentPartChanged);
            }
        }

        /// <summary>
        /// Updates view Id on local change.
        /// </summary>
        private void OnSelectedDocumentPartChanged()
        {
            this.SelectedDocumentPartViewId = this.SelectedDocumentPart?.ViewId;
        }

        /// <inheritdoc />
        protected override void OnSelectedDocumentPartViewIdChanged()
        {
            base.OnSelectedDocumentPartViewIdChanged();
            // An empty or null view id clears the part selection; otherwise the first part with a
            // matching ViewId is chosen, or null if none matches.
            if (!string.IsNullOrEmpty(this.SelectedDocumentPartViewId))
            {
                this.SelectedDocumentPart = this.DocumentParts
                    .Cast<IViewModel>().Where(s => s.ViewId == this.SelectedDocumentPartViewId)
                    .FirstOrDefault();
            }
            else
            {
                this.SelectedDocumentPart = null; // any
            }
        }

        /// <inheritdoc />
        protected override void OnSelectedStackIdChanged()
        {
            base.OnSelectedStackIdChanged();
            if (this.SelectedStackId.HasValue)
            {
                // Keeps the index in step with the id so EnsureStackSelected can fall back by
                // position later.
                this.SelectedStackIndex = ((IStackupDocument)this.Document).Stackup.Stacks.IndexByKey(this.SelectedStackId.Value);
            }
            // Available layer types depend on the selected stack, so the add-layer list and its
            // ribbon command are rebuilt on every stack change.
            this.UpdateAddLayerItemsFromSource();
        }

        /// <inheritdoc />
        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();
            this.Messenger.Register<StackupDocumentAggregatedMessage>(this, this.OnStackupDocumentAggregatedMessage);
            this.Messenger.Register<ActiveDocumentChanged>(this, this.OnActiveDocumentChangedMessage);
            this.Messenger.Register<FeatureSetChangedMessage>(this, this.OnFeatureSetChangedMessage);
        }

        /// <inheritdoc />
        protected override void UnsubscribeMessenger()
        {
            base.UnsubscribeMessenger();
            this.Messenger.Unregister<StackupDocumentAggregatedMessage>(this, this.OnStackupDocumentAggregatedMessage);
            this.Messenger.Unregister<ActiveDocumentChanged>(this, this.OnActiveDocumentChangedMessage);
            this.Messenger.Unregister<FeatureSetChangedMessage>(this, this.OnFeatureSetChangedMessage);
        }

        /// <summary>
        /// Notifies the integration services of the selected document part when this document becomes active.
        /// </summary>
        /// <param name="message">The active document changed message.</param>
        private void OnActiveDocumentChangedMessage(ActiveDocumentChanged message)
        {
            // Messages carry a document id; every open editor receives them, so foreign documents
            // are ignored.
            if (message.DocumentId != this.Document.DocumentId)
            {
                return;
            }

            (this.DocumentParts.Cast<IViewModel>().FirstOrDefault(s => s.ViewId == this.SelectedDocumentPartViewId) as IIntegrationDataSource)?
                .NotifyIntegrationServices(this.SelectedDocumentPartViewId);
        }

        private void OnStackupDocumentAggregatedMessage(StackupDocumentAggregatedMessage message)
        {
            if (message.DocumentId != this.Document.DocumentId)
            {
                return;
            }

            if (message.GetMessages<StackupChangedMessage>().Any())
            {
                this.UpdateStackupFromSource();
            }

            // A change to the stack collection can remove the selected stack, so the selection is
            // revalidated.
            if (message.GetMessages<LayerStackCollectionChangedMessage>().Any())
            {
                this.EnsureStackSelected();
            }
        }

        /// <inheritdoc />
        protected override void UpdateFromSourceCore(bool initializing)
        {
            base.UpdateFromSourceCore(initializing);
            this.UpdateAddLayerItemsFromSource();
            this.UpdateStackupFromSource();
            // Capability flags follow which editors the document exposes; a missing StackupEditor
            // disables both compliance and symmetry editing.
            this.CanAddAnyLayer = this.Document.DocumentEditor?.LayerEditor != null;
            this.CanEditLibraryCompliance = this.Document.DocumentEditor?.StackupEditor != null;
            this.CanEditIsSymmetric = this.Document.DocumentEditor?.StackupEditor != null;
            this.UpdatePresetsFromSource();
        }

        /// <summary>
        /// Updates the dropdown items of LayerStack Presets
        /// </summary>
        private void UpdatePresetsFromSource()
        {
            using (this.NewUpdateFromSourceScope())
            {
                // Only templates whose printed flag matches the current stackup type are offered,
                // so Type must be refreshed before this call.
                this.StackupTemplates.SynchronizeWith(this.LsmComponent.GetStackupTemplates()
                    .Where(x => x.IsPrinted == this.IsPrintedStackupType));
            }

            // The ribbon command is unregistered before re-registering because its state
            // dictionary is built once from the current template list and would otherwise be
            // stale.
            if (this.CommandProxy?.IsCommandRegistred("OpenPresetCommand") == true)
            {
                this.CommandProxy?.UnRegisterCommand("OpenPresetCommand");
            }

            this.CommandProxy?.RegisterCommand(
                "OpenPresetCommand",
                new RelayCommand<int>(this.OpenPresetCommand, this.CanOpenPresetCommandState),
                this.GetStackupTemplatesCommandState());
        }

        /// <summary>
        /// Updates the AddLayerItems from source.
        /// </summary>
        private void UpdateAddLayerItemsFromSource()
        {
            using (this.NewUpdateFromSourceScope())
            {
                this.AddLayerItems.Clear();

                // A null entry is inserted between groups as a separator; none precedes the first
                // group. Example: groups of 2 and 3 types give five items and one null, six
                // entries.
                bool first = true;
                foreach (IGrouping<string, ITypeMetadata> grouping in Helper.GetAvailableLayerTypeGroups(this.Document, this.SelectedStackId))
                {
                    if (!first)
                    {
                        this.AddLayerItems.Add(null);
                    }

                    first = false;

                    foreach (ITypeMetadata layerType in grouping)
                    {
                        this.AddLayerItems.Add(new AddLayerItem(this, layerType));
                    }
                }
            }

            // Re-registered after each rebuild so the ribbon names match the new list; indices
            // refer to AvailableAddLayers, which skips the null separators.
            if (this.CommandProxy?.IsCommandRegistred("LayerAdd") == true)
            {
                this.CommandProxy?.UnRegisterCommand("LayerAdd");
            }

            this.CommandProxy?.RegisterCommand(
                "LayerAdd",
                new RelayCommand<int>(this.LayerAddCommand, this.CanLayerAddCommandState),
                this.GetLayerAddCommandState());
        }

        /// <summary>
        /// Updates the stackup from source.
        /// </summary>
        private void UpdateStackupFromSource()
        {
            using (this.NewUpdateFromSourceScope())
            {
                this.Type = this.Stackup.Type;
                IStackupData stackupData = (IStackupData)this.Stackup;
                this.RealisticRatio = stackupData.RealisticRatio;
                this.RoughnessModelType = stackupData.RoughnessModelType;
                this.RoughnessFactorModelSR = stackupData.RoughnessFactorModelSR;
                this.RoughnessFactorModelRF = stackupData.RoughnessFactorModelRF;
                this.CopperResistance = stackupData.CopperResistance;
                this.ViaPlatingThickness = stackupData.ViaPlatingThickness;
                this.AmbientTemperature = stackupData.AmbientTemperature;
                this.TemperatureRise = stackupData.TemperatureRise;
            }
        }

        /// <summary>
        /// Updates the source stackup.
        /// </summary>
        private void UpdateSourceStackup()
        {
            // Every stackup property setter routes here, sending this whole view model to
            // UpdateStackup as IStackupData, which is why the collection members of that interface
            // return null.
            this.UpdateSource(
                string.Format(
                    Resources.UIAction_ChangeStackupProperty),
                () => this.Document.DocumentServices.StackupEditor.UpdateStackup(this));
        }

        /// <summary>
        /// Commits the changes.
        /// </summary>
        /// <param name="settingsOnly">OK button to call only settings source</param>
        protected void CommitChanges(bool settingsOnly = false)
        {
            // Document save and settings commit share one ambient transaction so both finish or,
            // when supported by the participants, neither does.
            using (TransactionScope scope = new TransactionScope())
            {
                // settingsOnly skips the document save but still commits table settings.
                if (!settingsOnly)
                {
                    ((IStackupDocument)this.Document).Save();
                }

                this.SettingsDataSource.CommitChanges();
                scope.Complete();
            }
        }

        /// <summary>
        /// Prepares to close.
        /// </summary>
        /// <returns> true if ready to close. </returns>
        public bool PrepareToClose()
        {
            bool canClose = false;
            // canClose stays false if the barrier catches an exception during commit, keeping the
            // editor open.
            this.UIService.ExceptionBarrier(() =>
            {
                // Without pending changes no prompt is shown and only settings are committed.
                bool applyChanges = ((IStackupDocument)this.Document).HasChanges;
                if (applyChanges)
                {
                    DialogResult result = this.UIService.DialogService.ShowConfirmation(
                        "Apply changes?",
                        DialogButtons.YesNoCancel,
                        DialogButton.Yes);

                    // Cancel keeps the editor open and leaves DocumentEditorDialogResult
                    // unchanged.
                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    else
                    {
                        this.DocumentEditorDialogResult = result;
                    }

                    // Choosing No still closes, but commits settings only and discards document
                    // edits.
                    if (result == DialogResult.No)
                    {
                        applyChanges = false;
                    }
                }

                this.CommitChanges(!applyChanges);
                canClose = true;
            });

            return canClose;
        }

        /// <summary>
        /// Gets the document editor dialog result if any.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        public DialogResult? DocumentEditorDialogResult { get; private set; }

        /// <summary>
        /// Dispatches close request event.
        /// </summary>
        public event EventHandler CloseEvent;

        /// <summary>
        /// Dispatches next closing request event.
        /// </summary>
        protected void OnCloseEvent()
        {
            this.CloseEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Initializes the commands.
        /// </summary>
        protected virtual void InitializeCommands()
        {
            this.LoadTemplateCommand = new RelayCommand<IStackupTemplate>(this.LoadTemplateExecute, this.LoadTemplateCanExecute);
            this.OpenSettingsCommand = new SimpleCommand(this.OpenSettingsExecuted, this.OpenSettingsCanExecute);
            this.AddLayerCommand = new RelayCommand<Guid?>(this.AddLayerExecuted, this.AddLayerCanExecute);
            this.DeleteLayerCommand = new SimpleCommand(this.DeleteLayerExecuted, this.DeleteLayerCanExecute);
            this.MoveLayerUpCommand = new SimpleCommand(this.MoveLayerUpExecuted, this.MoveLayerUpCanExecute);
            this.MoveLayerDownCommand = new SimpleCommand(this.MoveLayerDownExecuted, this.MoveLayerDownCanExecute);
            this.SaveCommand = new SimpleCommand(this.SaveExecuted, this.SaveCanExecute);
            this.LoadTemplateFromFileCommand = new SimpleCommand(this.LoadTemplateFromFileExecuted, this.LoadTemplateFromFileCanExecute);
            this.SaveCopyToFileCommand = new SimpleCommand(this.SaveCopyToFileExecuted, this.SaveCopyToFileCanExecute);
            this.SaveAsCommand = new SimpleCommand(this.SaveAsExecuted, this.SaveAsCanExecute);
            this.ShowLayerStackVisualizationCommand = new SimpleCommand(this.OpenVisualizationExecuted, this.CanOpenVisualizationExecute);
            this.ExportCsvCommand = new SimpleCommand(this.ExportCsvExecuted, this.ExportCsvCanExecute);
            this.ExportToSimbeorCommand = new SimpleCommand(this.ExportToSimbeorExecuted, this.ExportToSimbeorCanExecute);
            this.OpenMaterialLibraryCommand = new SimpleCommand(this.OpenMaterialLibraryExecuted, this.CanOpenMaterialLibraryExecute);

            // programatic commands
            this.SaveCopyToFileSilentCommand = new Melnotro.Controls.Wpf.RelayCommand<object>(this.SaveCopyToFileSilentExecuted, this.SaveCopyToFileSilentCanExecute);
            // Registration uses the command properties assigned above, so it must run last.
            this.RegisterCommands();
        }

        /// <summary>
        /// Gets the UI actions proxy.
        /// </summary>
        public ICommandProxyManager CommandProxy => this.commandProxy ??= this.DocumentUIContainer?
            .TryResolve<ICommandProxyManager>();

        /// <summary>
        /// Registers the commands.
        /// </summary>
        private void RegisterCommands()
        {
            this.CommandProxy?.RegisterCommand("ExportCsv", this.ExportCsvCommand);
            this.CommandProxy?.RegisterCommand("ExportToSimbeor", this.ExportToSimbeorCommand);
            this.CommandProxy?.RegisterCommand("EditTableSettings", this.OpenSettingsCommand);
            this.CommandProxy?.RegisterCommand("OpenMaterialLibrary", this.OpenMaterialLibraryCommand);
            this.CommandProxy?.RegisterCommand("LayerUp", this.MoveLayerUpCommand);
            this.CommandProxy?.RegisterCommand("LayerDown", this.MoveLayerDownCommand);
            this.CommandProxy?.RegisterCommand("LayerDelete", this.DeleteLayerCommand);
            this.CommandProxy?.RegisterCommand("Save", this.SaveCommand);
            this.CommandProxy?.RegisterCommand("SaveToFile", this.SaveCopyToFileCommand);
            this.CommandProxy?.RegisterCommand("OpenFromFile", this.LoadTemplateFromFileCommand);
            this.CommandProxy?.RegisterCommand("SaveToFileSilent", this.SaveCopyToFileSilentCommand);
            this.CommandProxy?.RegisterCommand(
                "EnableFeature",
                new RelayCommand<int>(this.EnableFeature, this.CanEnableFeatureCommandState),
                this.GetFeaturesState());
            this.CommandProxy?.RegisterCommand("ChangeMeasurementUnits",
                new RelayCommand<int>(this.ChangeMeasurementUnits, this.ChangeMeasurementUnitsCommandState),
                this.GetChangeMeasurementUnitsState());
        }

        /// <summary>
        /// Called to update ribbon feature state and available options.
        /// </summary>
        /// <param name="obj">The feature set changed message.</param>
        private void OnFeatureSetChangedMessage(FeatureSetChangedMessage obj)
        {
            // Feature availability changes with the feature set, so the ribbon state is rebuilt
            // from the current visible features.
            if (this.CommandProxy?.IsCommandRegistred("EnableFeature") == true)
            {
                this.CommandProxy?.UnRegisterCommand("EnableFeature");
            }

            this.CommandProxy?.RegisterCommand(
                "EnableFeature",
                new RelayCommand<int>(this.EnableFeature, this.CanEnableFeatureCommandState),
                this.GetFeaturesState());
            this.UpdateNavigationFromSource();
        }

        /// <summary>
        /// Gets the state of the change measurement units.
        /// </summary>
        /// <returns>The command state.</returns>
        private Dictionary<string, object> GetChangeMeasurementUnitsState()
        {
            var commandState = new Dictionary<string, object>();

            List<string> optionNames = new ();
            List<Func<bool>> activated = new ();

            foreach (var unit in this.defaultMeasurementUnits)
            {
                optionNames.Add(unit);
                // Each option gets a lazy check evaluated by the ribbon, so the highlighted unit
                // follows later preference changes; the loop variable is captured per iteration.
                Func<bool> func = () =>
                    {
                        IDimUnit unitHelper = DimUnitRepository.UnitsByDimension[Dimension.Length].FirstOrDefault(x1 => x1.Designator == unit);
                        // Without document preferences the comparison uses as-is default
                        // preferences, so an option is active only when that default names the
                        // same unit id.
                        DimUnitPreferences dimUnitPreferences = ((IStackupDocument)this.Document).DimPreferences != null
                           ? new DimPreferences(((IStackupDocument)this.Document).DimPreferences).UnitPreferences.Dictionary.GetOrDefault(Dimension.Length)
                           : DimPreferences.CreateAsIsUnitAutoPrecisionPreferences().UnitPreferences.Dictionary.GetOrDefault(Dimension.Length);

                        // An unknown designator or missing length preference leaves the option
                        // inactive rather than failing.
                        return dimUnitPreferences != null && unitHelper != null && (dimUnitPreferences.DimUnitId == unitHelper.Id);
                    };

                activated.Add(func);
            }

            commandState.Add("activated", activated);
            commandState.Add("names", optionNames);
            return commandState;
        }

        /// <summary>
        /// Determines whether the measurement units can be changed.
        /// </summary>
        /// <param name="obj"> The index. </param>
        private bool ChangeMeasurementUnitsCommandState(int obj) => true;

        /// <summary>
        /// Changes the measurement units.
        /// </summary>
        /// <param name="index">The index.</param>
        private void ChangeMeasurementUnits(int index)
        {
            // The index comes from the ribbon and must lie in 0..3, matching the "names" list
            // order; other values throw.
            string unit = this.defaultMeasurementUnits[index];
            this.ChangeUnitSystem(unit);
        }

        /// <summary>
        /// Feature States of visible features.
        /// </summary>
        public List<IFeatureState> VisibleFeatureStates => this.FeatureSetManager?.Features?.Values
            .Where(fd => !fd.FeatureDescriptor.IsHidden && fd.IsAvailable)
            .OrderBy(fd => fd.FeatureDescriptor.Ordering)
            .ToList();

        /// <summary>
        /// Gets the command state for features.
        /// </summary>
        /// <returns>The command state.</returns>
        private Dictionary<string, object> GetFeaturesState()
        {
            // VisibleFeatureStates builds a new list on each access, and null means no feature
            // manager or features, in which case no state is returned.
            if (this.VisibleFeatureStates != null)
            {
                var commandState = new Dictionary<string, object>();

                List<string> optionNames = new ();
                List<Func<bool>> activated = new ();

                foreach (var feature in this.VisibleFeatureStates)
                {
                    optionNames.Add(feature.FeatureDescriptor.DisplayName);
                    Func<bool> func = () =>
                        {
                            return this.FeatureSetManager.ActiveFeatureSet.ContainsKey(feature.FeatureDescriptor.Id);
                        };

                    activated.Add(func);
                }

                commandState.Add("names", optionNames);
                commandState.Add("activated", activated);
                return commandState;
            }

            return null;
        }

        /// <summary>
        /// Gets the state of the can enable feature command.
        /// </summary>
        /// <param name="featureIndex">The feature identifier.</param>
        /// <returns>Ribbon visibility of feature buttons.</returns>
        private bool CanEnableFeatureCommandState(int featureIndex)
        {
            // The index addresses the filtered, ordered visible list, so it must match the "names"
            // order built in GetFeaturesState.
            if (featureIndex < this.VisibleFeatureStates.Count && featureIndex >= 0)
            {
                if (!this.VisibleFeatureStates[featureIndex].IsAvailable)
                {
                    return false;
                }

                // Features can never be toggled on PCB library documents.
                if (this.Document.DocumentDataProvider?.IsPcbLibrary == true)
                {
                    return false;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Enables the feature command.
        /// </summary>
        /// <param name="featureIndex">Index of the feature.</param>
        private void EnableFeature(int featureIndex)
        {
            if (this.VisibleFeatureStates != null)
            {
                var feature = this.VisibleFeatureStates[featureIndex];
                // The undo action name is chosen from the current state before the toggle, so it
                // describes the change about to be made.
                var actionName = this.FeatureSetManager.ActiveFeatureSet
                    .ContainsKey(feature.FeatureDescriptor.Id) ?
                    "Disable feature " + feature.FeatureDescriptor.DisplayName :
                    "Enable feature " + feature.FeatureDescriptor.DisplayName;
                this.UpdateSource(actionName, () => this.FeatureSetManager.ToggleFeature(feature.FeatureDescriptor.Id));
            }
        }

        /// <summary>
        /// Avaialble Add Layer of feature indexes.
        /// </summary>
        public List<AddLayerItem> AvailableAddLayers => this.AddLayerItems
              ?.Where(x => x is not null).ToList() ?? new List<AddLayerItem>();

        /// <summary>
        /// Gets the state of the layer add command.
        /// </summary>
        /// <returns>The command state.</returns>
        private Dictionary<string, object> GetLayerAddCommandState()
        {
            var commandState = new Dictionary<string, object>();

            List<string> optionNames = new ();

            foreach (var layerAdd in this.AvailableAddLayers)
            {
                optionNames.Add(layerAdd?.LayerType?.ActualDisplayName);
            }

            commandState.Add("names", optionNames);
            return commandState;
        }

        /// <summary>
        /// Enables the feature command.
        /// </summary>
        /// <param name="layerIndex">The feature identifier.</param>
        /// <returns>Ribbon visibility of feature buttons.</returns>
        private bool CanLayerAddCommandState(int layerIndex)
        {
            // Out-of-range or null entries report disabled; otherwise the decision is delegated to
            // AddLayerCommand for the type id.
            if (layerIndex < this.AvailableAddLayers.Count && layerIndex >= 0)
            {
                var item = this.AvailableAddLayers[layerIndex]?.LayerType;
                if (item is not null)
                {
                    return this.AddLayerCommand.CanExecute(item.Id);
                }
            }

            return false;
        }

        /// <summary>
        /// Enables the feature command.
        /// </summary>
        /// <param name="layerIndex">Index of the feature.</param>
        private void LayerAddCommand(int layerIndex)
        {
            if (layerIndex < this.AvailableAddLayers.Count && layerIndex >= 0)
            {
                var item = this.AvailableAddLayers[layerIndex]?.LayerType;
                if (item is null)
                {
                    return;
                }

                this.AddLayerCommand.Execute(item.Id);
            }
        }

        /// <summary>
        /// Gets names of the templates.
        /// </summary>
        /// <returns>System.Collections.Generic.List&lt;System.String&gt;.</returns>
        public Dictionary<string, object> GetStackupTemplatesCommandState()
        {
            var commandState = new Dictionary<string, object>();

            List<string> optionNames = new ();
            List<bool> visibilityOfTemplates = new ();

            // Single-layer templates stay hidden unless the external provider enables single-layer
            // mode, and always for PCB libraries; a missing provider hides them.
            bool isSingleLayerAllowed = !this.Document.DocumentDataProvider.IsPcbLibrary &&
                this.externalFeaturesProvider?.IsSingleLayerModeEnabled() == true;

            foreach (var stackupTemplate in this.StackupTemplates)
            {
                optionNames.Add(stackupTemplate.DisplayName);
                // One visibility flag per template, in the same order as the names list.
                visibilityOfTemplates.Add(!stackupTemplate.IsSingleLayer || isSingleLayerAllowed);
            }

            commandState.Add("names", optionNames);
            commandState.Add("visibility", visibilityOfTemplates);
            return commandState;
        }

        /// <summary>
        /// Determines whether this instance can execute command.
        /// </summary>
        /// <param name="templateIndex">The feature identifier.</param>
        /// <returns>Determines this command buttons active state in dashboard.</returns>
        private bool CanOpenPresetCommandState(int templateIndex)
        {
            // The bounds check runs first so the indexer is never reached with a bad index.
            return templateIndex < this.StackupTemplates.Count
                        && templateIndex >= 0 &&
                this.LoadTemplateCommand.CanExecute(this.StackupTemplates[templateIndex]);
        }

        /// <summary>
        /// Opens the selected preset command.
        /// </summary>
        /// <param name="templateIndex">Index of the template.</param>
        private void OpenPresetCommand(int templateIndex)
        {
            // No bounds check here; callers are expected to pass only indices enabled by
            // CanOpenPresetCommandState.
            var selectedTemplate = this.StackupTemplates[templateIndex];
            this.LoadTemplateCommand.Execute(selectedTemplate);
            this.SetDefaultView();
        }

        /// <summary>
        /// Coerces the move operation.
        /// </summary>
        /// <param name="insertBefore">if set to <c>true</c> [insert before].</param>
        /// <returns>The coerced direction.</returns>
        private bool CoerceMoveOperation(bool insertBefore)
        {
            // Need to flip the direction for IS_MAIN layers when ReverseMainLayers is true
            if (this.ReverseMainLayers && this.SelectedLayer is not null &&
                    this.SelectedLayer.IsLayoutMain())
            {
                return !insertBefore;
            }

            return insertBefore;
        }

        /// <summary>
        /// Gets silent save the document command
        /// </summary>
        public ICommand SaveCopyToFileSilentCommand { get; private set; }

        /// <summary>
        /// Executes the silent save the document command.
        /// </summary>
        /// <param name="path">The path.</param>
        private void SaveCopyToFileSilentExecuted(object path)
        {
            var pathStr = path as string;
            // Null, non-string or empty paths are ignored without error.
            if (string.IsNullOrEmpty(pathStr))
            {
                return;
            }

            this.UIService.ExceptionBarrier(() =>
            {
                IInteractiveProcessFactory interactiveFactory = this.DocumentUIContainer.Resolve<IInteractiveProcessFactory>();
                // The copy is written from the open document: neither read-only nor a new one.
                var fileProvider = this.LsmComponent.CreateStackupDocumentDataFileProvider(
                    interactiveFactory,
                    isReadOnly: false,
                    createNewDocument: false,
                    ((IStackupDocument)this.Document).DocumentFileName, default);

                fileProvider.SaveCopy((IStackupDocumentData)this.Document, pathStr);
            });
        }

        /// <summary>
        /// Determines whether this instance can execute silent save the document command.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>Whether the command can execute.</returns>
        private bool SaveCopyToFileSilentCanExecute(object path)
        {
            return true;
        }

        /// <summary>
        /// Gets load template command.
        /// </summary>
        public ICommand LoadTemplateCommand { get; private set; }

        /// <summary>
        /// Executes load template command.
        /// </summary>
        /// <param name="stackupTemplate">The stackup template.</param>
        private void LoadTemplateExecute(IStackupTemplate stackupTemplate)
        {
            this.UpdateSource(
                string.Format(Resources.UIAction_LoadStackupTemplate, stackupTemplate.DisplayName),
                () =>
                {
                    // Loading a template replaces the document content inside the undoable action,
                    // and the default view is reset afterwards.
                    this.Document.DocumentEditor.LoadDocumentTemplate(stackupTemplate.Uri);
                    this.SetDefaultView();
                });
        }

        /// <summary>
        /// Determines whether this instance can execute load template command.
        /// </summary>
        /// <param name="stackupTemplate">The stackup template.</param>
        /// <returns>
        ///   <c>true</c> if this instance can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool LoadTemplateCanExecute(IStackupTemplate stackupTemplate)
        {
            return stackupTemplate != null;
        }

        /// <summary>
        /// Gets load template from file command.
        /// </summary>
        public ICommand LoadTemplateFromFileCommand { get; private set; }

        /// <summary>
        /// Executes load template from file command.
        /// </summary>
        private void LoadTemplateFromFileExecuted()
        {
            this.UpdateSource("Load Template", () =>
            {
                if (this.Document.DocumentDataProvider is IFileStackupDocumentDataProvider fileProvider)
                {
                    // Load(null) is given no path; a null result is treated as cancellation and
                    // leaves the document unchanged.
                    IStackupDocumentData document = fileProvider.Load(null);

                    if (document != null)
                    {
                        this.Document.DocumentEditor.LoadDocumentTemplate(document);
                        this.SetDefaultView();
                    }
                }
            });
        }

        /// <summary>
        /// Determines whether this instance [can execute load template from file command] can execute.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can execute load template from file command] can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool LoadTemplateFromFileCanExecute()
        {
            return this.Document.DocumentEditor != null &&
                this.Document.DocumentDataProvider is IFileStackupDocumentDataProvider;
        }

        /// <summary>
        /// Gets open settings command.
        /// </summary>
        public ICommand OpenSettingsCommand { get; private set; }

        /// <summary>
        /// Executes open settings command.
        /// </summary>
        private void OpenSettingsExecuted()
        {
            this.UIService.ExceptionBarrier(() =>
            {
                // Settings dialog content is disposed when the window closes via the final
                // callback.
                this.UIService.DialogService.ShowDialog("Select columns", null, DialogButtons.OKCancel, null, null, wnd =>
                {
                    wnd.Window.SizeToContent = System.Windows.SizeToContent.Manual;
                    wnd.Window.Width = 430;
                    wnd.Window.MinWidth = 430;
                    wnd.Window.Height = 600;
                    UIDimPreferences.SetDimPreferences(wnd.Window, this.Document.DimPreferences);
                    Melnotro.Controls.Wpf.Help.SetServerName(wnd.Window, "LayerStackManager");
                    Melnotro.Controls.Wpf.Help.SetName(wnd.Window, "DocumentSettings");
                    var uiService = wnd.WindowContainer.Resolve<IUIService>();
                    wnd.Content = uiService.ViewModelFactory.Create<DocumentSettingsDialogViewModel>(
                        new CtorParameterOverride("settingsBasePath", this.FullSettingsPath),
                        new CtorParameterOverride("selectedDocumentPartViewId", this.SelectedDocumentPartViewId ?? string.Empty));
                },
                wnd => (wnd.Content as IDisposable)?.Dispose());
            });
        }

        /// <summary>
        /// Determines whether this instance [can execute open settings command] can execute.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can execute open settings command] can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool OpenSettingsCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Gets the open material library command.
        /// </summary>
        public ICommand OpenMaterialLibraryCommand { get; private set; }

        /// <summary>
        /// Gets the open material library executed.
        /// </summary>
        private void OpenMaterialLibraryExecuted()
        {
            this.UIService.ExceptionBarrier(() =>
            {
                if (this.Document?.MaterialLibrary?.ShowDialog() == true)
                {
                    // After the library dialog is accepted, layer schema and types are rebuilt
                    // before integration services are told, so they see updated materials.
                    this.Document?.RebuildLayerSchema();
                    this.Document?.RebuildLayerTypes();

                    (this.DocumentParts.Cast<IViewModel>().FirstOrDefault(s => s.ViewId == this.SelectedDocumentPartViewId) as IIntegrationDataSource)?
                        .NotifyIntegrationServices(this.SelectedDocumentPartViewId);
                }
            });
        }

        /// <summary>
        /// Gets a value indicating whether this instance can open material library.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can open material library; otherwise, <c>false</c>.
        /// </returns>
        private bool CanOpenMaterialLibraryExecute()
            => this.Document?.MaterialLibrary != null && !(this.Document.DocumentDataProvider?.IsPcbLibrary ?? false);

        /// <summary>
        /// Gets open visualization command.
        /// </summary>
        public ICommand ShowLayerStackVisualizationCommand { get; private set; }

        /// <summary>
        /// Executes open visualization command.
        /// </summary>
        private void OpenVisualizationExecuted()
        {
            this.UIService.ExceptionBarrier(() =>
            {
                this.ThreeDVisualizationComponent?.ShowDialog(this.DocumentUIContainer);
            });
        }

        /// <summary>
        /// Determines whether this instance [can execute open visualization command] can execute.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can execute open visualization command] can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool CanOpenVisualizationExecute()
        {
            return this.ThreeDVisualizationComponent is not null &&
                !this.IsPrintedStackupType;
        }

        /// <summary>
        /// Gets add layer command.
        /// </summary>
        public ICommand AddLayerCommand { get; private set; }

        /// <summary>
        /// Executes add layer command.
        /// </summary>
        /// <param name="layerTypeId">The layer type identifier.</param>
        private void AddLayerExecuted(Guid? layerTypeId)
        {
            this.UpdateSource("Add layer",
                () => this.Document.DocumentEditor?.LayerEditor?.IntelliAddLayer(layerTypeId.Value, this.SelectedStackId.Value, this.SelectedLayerId?.Id));
        }

        /// <summary>
        /// Determines whether this instance can execute add layer command.
        /// </summary>
        /// <param name="layerTypeId">The layer type identifier.</param>
        /// <returns>
        ///   <c>true</c> if this instance can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool AddLayerCanExecute(Guid? layerTypeId)
        {
            bool canExecute = false;
            // Any exception while evaluating reports the command as disabled instead of surfacing.
            this.UIService.ExceptionBarrier(() =>
            {
                canExecute = layerTypeId.HasValue &&
                    this.SelectedStackId.HasValue
                    && this.Document.DocumentEditor?.LayerEditor?.CanIntelliAddLayer(
                    layerTypeId.Value, this.SelectedStackId.Value,
                        this.SelectedLayerId?.Id) == true;
            },
                "AddLayerCanExecute",
                this,
                ex => canExecute = false);
            return canExecute;
        }

        /// <summary>
        /// Gets delete layer command.
        /// </summary>
        public ICommand DeleteLayerCommand { get; private set; }

        /// <summary>
        /// Executes delete layer command.
        /// </summary>
        private void DeleteLayerExecuted()
        {
            this.UpdateSource("Delete layer", () => this.Document.DocumentEditor?.LayerEditor?.DeleteLayer(
                this.SelectedLayerId.Value, config => config.TransmissionLineEditorSettings.ForceCorrection = true));
        }

        /// <summary>
        /// Determines whether this instance can execute delete layer command.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool DeleteLayerCanExecute()
        {
            bool canExecute = false;
            this.UIService.ExceptionBarrier(() =>
            {
                canExecute = this.SelectedLayerId.HasValue
                            && this.Document.DocumentEditor
                            ?.LayerEditor?.CanDeleteLayer(this.SelectedLayerId.Value) == true;
            },
                "DeleteLayerCanExecute",
                this,
                ex => canExecute = false);

            return canExecute;
        }

        /// <summary>
        /// Gets move layer up command.
        /// </summary>
        public ICommand MoveLayerUpCommand { get; private set; }

        /// <summary>
        /// Executes move layer up command.
        /// </summary>
        private void MoveLayerUpExecuted()
        {
            this.UpdateSource("Move Layer Up", () =>
            {
                // When ReverseMainLayers is enabled (by default, TRUE), the direction of icons changes
                if (this.CoerceMoveOperation(insertBefore: true))
                {
                    this.Document.DocumentEditor?.LayerEditor?.IntelliMoveLayerUp(this.SelectedLayerId.Value);
                }
                else
                {
                    this.Document.DocumentEditor?.LayerEditor?.IntelliMoveLayerDown(this.SelectedLayerId.Value);
                }
            });
        }

        /// <summary>
        /// Determines whether this instance can execute move layer up command.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool MoveLayerUpCanExecute()
        {
            bool canExecute = false;
            this.UIService.ExceptionBarrier(() =>
            {
                // When ReverseMainLayers is enabled (by default, TRUE), the direction of icons changes
                if (this.CoerceMoveOperation(insertBefore: true))
                {
                    canExecute = this.SelectedLayerId.HasValue
                            && this.Document.DocumentEditor
                            ?.LayerEditor?.CanIntelliMoveLayerUp(this.SelectedLayerId.Value) == true;
                }
                else
                {
                    canExecute = this.SelectedLayerId.HasValue
                                && this.Document.DocumentEditor
                                ?.LayerEditor?.CanIntelliMoveLayerDown(this.SelectedLayerId.Value) == true;
                }
            },
                "MoveLayerUpCanExecute",
                this,
                ex => canExecute = false);
            return canExecute;
        }

        /// <summary>
        /// Gets move layer down command.
        /// </summary>
        public ICommand MoveLayerDownCommand { get; private set; }

        /// <summary>
        /// Executes move layer down command.
        /// </summary>
        private void MoveLayerDownExecuted()
        {
            this.UpdateSource("Move Layer Down", () =>
            {
                // When ReverseMainLayers is enabled (by default, TRUE), the direction of icons changes
                if (this.CoerceMoveOperation(insertBefore: false))
                {
                    this.Document.DocumentEditor?.LayerEditor?.IntelliMoveLayerUp(this.SelectedLayerId.Value);
                }
                else
                {
                    this.Document.DocumentEditor?.LayerEditor?.IntelliMoveLayerDown(this.SelectedLayerId.Value);
                }
            });
        }

        /// <summary>
        /// Determines whether this instance can execute move layer down command.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool MoveLayerDownCanExecute()
        {
            bool canExecute = false;
            this.UIService.ExceptionBarrier(() =>
            {
                // When ReverseMainLayers is enabled (by default, TRUE), the direction of icons changes
                if (this.CoerceMoveOperation(insertBefore: false))
                {
                    canExecute = this.SelectedLayerId.HasValue
                            && this.Document.DocumentEditor
                            ?.LayerEditor?.CanIntelliMoveLayerUp(this.SelectedLayerId.Value) == true;
                }
                else
                {
                    canExecute = this.SelectedLayerId.HasValue
                                && this.Document.DocumentEditor
                                ?.LayerEditor?.CanIntelliMoveLayerDown(this.SelectedLayerId.Value) == true;
                }
            },
                "MoveLayerDownCanExecute",
                this,
                ex => canExecute = false);
            return canExecute;
        }

        /// <summary>
        /// Gets save command.
        /// </summary>
        public ICommand SaveCommand { get; private set; }

        /// <summary>
        /// Executes save command.
        /// </summary>
        private void SaveExecuted()
        {
            this.UIService.ExceptionBarrier(() =>
            {
                // save only if there are changes in stackup document
                if (((IStackupDocument)this.Document).HasChanges ||
                    this.Document?.DocumentDataProvider?.IsFeatureSetOutdated == true)
                {
                    this.CommitChanges();
                    // A successful save raises CloseEvent, and the outdated-feature flag is
                    // cleared only after commit succeeds.
                    this.OnCloseEvent();
                    if (this.Document?.DocumentDataProvider is not null)
                    {
                        this.Document.DocumentDataProvider.IsFeatureSetOutdated = false;
                    }
                }
            });
        }

        /// <summary>
        /// Determines whether this instance can execute save command.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can execute the save command; otherwise, <c>false</c>.
        /// </returns>
        private bool SaveCanExecute()
        {
            return ((IStackupDocument)this.Document).HasChanges;
        }

        /// <summary>
        /// Gets the save copy to file command.
        /// </summary>
        public ICommand SaveCopyToFileCommand { get; private set; }

        /// <summary>
        /// Executes the save copy to file command.
        /// </summary>
        private void SaveCopyToFileExecuted()
        {
            this.UIService.ExceptionBarrier(() =>
            {
                if (this.Document.DocumentDataProvider is IFileStackupDocumentDataProvider fileProvider)
                {
                    fileProvider.SaveCopy((IStackupDocumentData)this.Document);
                }
            });
        }

        /// <summary>
        /// Determines whether this instance [can execute save copy to file command] can execute.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can execute save copy to file command] can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool SaveCopyToFileCanExecute()
        {
            return this.Document.DocumentDataProvider is IFileStackupDocumentDataProvider;
        }

        /// <summary>
        /// Gets save copy to file command.
        /// </summary>
        public ICommand SaveAsCommand { get; private set; }

        /// <summary>
        /// Executes save copy to file command
        /// </summary>
        private void SaveAsExecuted()
        {
            this.UIService.ExceptionBarrier(() =>
            {
                ((IFileStackupDocumentDataProvider)this.Document.DocumentDataProvider).SaveAs((IStackupDocumentData)this.Document);
            });
        }

        /// <summary>
        /// Determines whether this instance [can execute save as command] can execute.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can execute save as command] can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool SaveAsCanExecute()
        {
            return this.Document.DocumentDataProvider is IFileStackupDocumentDataProvider;
        }

        /// <summary>
        /// Gets export CSV command.
        /// </summary>
        public ICommand ExportCsvCommand { get; private set; }

        /// <summary>
        /// Executes export CSV command.
        /// </summary>
        private void ExportCsvExecuted()
        {
            this.UIService.ExceptionBarrier(() =>
            {
                var dialog = new SaveFileDialog
                {
                    Filter = "CSV Files|*.csv",
                    FileName = Path.ChangeExtension(this.Document.DocumentName, ".csv")
                };

                if (dialog.ShowDialog() == true)
                {
                    // Export uses the document's display units, so values follow the current unit
                    // preferences.
                    this.LsmComponent.ExportDocument((IStackupDocument)this.Document, dialog.FileName, DocumentExportFormat.Csv, this.Document.DimPreferences);
                }
            });
        }

        /// <summary>
        /// Determines whether this instance [can execute export CSV command] can execute.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can execute export CSV command] can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool ExportCsvCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Gets export to simbeor command.
        /// </summary>
        public ICommand ExportToSimbeorCommand { get; private set; }

        /// <summary>
        /// Executes export to simbeor command.
        /// </summary>
        private void ExportToSimbeorExecuted()
        {
            this.UIService.ExceptionBarrier(() =>
            {
                var dialog = new SaveFileDialog
                {
                    Filter = "Simbeor solution|*.esx",
                    FileName = Path.ChangeExtension(this.Document.DocumentName, ".esx")
                };

                if (dialog.ShowDialog() == true)
                {
                    this.LsmComponent.ExportDocument((IStackupDocument)this.Document, dialog.FileName, DocumentExportFormat.Simbeor, this.Document.DimPreferences);
                }
            });
        }

        /// <summary>
        /// Determines whether this instance [can execute export to simbeor command] can execute.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can execute export to simbeor command] can execute; otherwise, <c>false</c>.
        /// </returns>
        private bool ExportToSimbeorCanExecute() => true;

        /// <summary>
        /// Gets a value indicating whether the stackup toolbar is shown.
        /// </summary>
        public virtual bool ShowStackupToolbar => true;

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly => ((IStackupDocument)this.Document).IsReadOnly;
    }
}
