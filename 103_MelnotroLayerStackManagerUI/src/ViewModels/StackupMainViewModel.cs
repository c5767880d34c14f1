/*
 * View model behind a document's stackup grid. It keeps the grid's selected layer in step with the
 * owning document view model, and offers commands to delete a layer, change its material and
 * insert new layers. Each edit goes through UpdateSource and the document's LayerEditor. Messenger
 * subscriptions and the validation override feed an integration service resolved from the
 * document's container; that service receives the document id and a board entity built from the
 * selected stack. For printed electronics documents, the insert position chosen in the UI is
 * remapped around the PE layers before the editor is asked.
 */
using DevExpress.Xpf.Grid;
using Melnotro.Controls.Wpf;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.UI;
using Melnotro.Infrastructure.Validation;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Editors;
using Melnotro.LayerStackManager.Integrations;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Components;
using Melnotro.LayerStackManager.UI.Integrations;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.LayerStackManager.UI.ViewModels.Abstracts;
using Melnotro.LayerStackManager.UI.ViewModels.Stackup;
using Melnotro.LayerStackManager.UI.Views;
using Melnotro.LayerStackManager.UI.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.LayerStackManager.UI.Properties;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// Passes itself as the IIntegrationDataSource argument to both IntegrationService.Notify and
    /// ConstructEntityAdapter.
    /// </summary>
    public class StackupMainViewModel : DocumentViewChildViewModelBase, IIntegrationDataSource
    {
        public const string CViewId = "Stackup";
        public const string CViewDisplayName = "Stackup";
        /// <summary>
        /// Used instead of CViewDisplayName whenever IsPrintedType is true.
        /// </summary>
        public const string CViewPrintedElectronicsDisplayName = "Printed Electronics Stackup";
        public const string CGridSettingsKey = "StackupGrid";

        #region Fields

        /// <summary>
        /// Row id from the grid; once set with a value, it is combined with the selected stack id
        /// to form SelectedLayerId.
        /// </summary>
        private Guid? selectedEntityId;
        private LayerId? selectedLayerId;
        /// <summary>
        /// Cache for IntegrationService: it is overwritten on every getter call where the service
        /// is registered, and otherwise keeps its last value, which is null if it was never
        /// resolved.
        /// </summary>
        private IIntegrationService integrationService = null;

        /// <summary>
        /// Non-null only while an insert is in progress: StartAddingLayers creates it, and setting
        /// IsAddingInProgress to false clears it.
        /// </summary>
        private InsertLayersSettingsViewModel insertSettings;
        private ICommand removeSelectedItemCommand;
        private ICommand modifySelectedItemCommand;
        private ICommand startAddingCommand;
        private ICommand addLayersCommand;
        private bool isAddingInProgress = false;
        /// <summary>
        /// Signal and Plane are the only types that enable the dielectric option; together with
        /// isolationLayerTypes they also enable the layer count choice.
        /// </summary>
        private InsertLayerTypes[] electricalLayerTypes = new InsertLayerTypes[] { InsertLayerTypes.Signal, InsertLayerTypes.Plane };
        private InsertLayerTypes[] isolationLayerTypes = new InsertLayerTypes[] { InsertLayerTypes.Core, InsertLayerTypes.Prepreg };

        #endregion


        #region Constructors

        public StackupMainViewModel(DocumentViewModelBase documentViewModel) : base(documentViewModel)
        {
            // Seeds the grid selection from the document view model so the view opens on the layer
            // already selected there.
            SelectedLayerId = documentViewModel.SelectedLayerId;
        }

        #endregion


        #region Methods

        protected override void OnAfterInitialized()
        {
            base.OnAfterInitialized();

            // The properties panel source is only built in dialog mode; in any other mode
            // PropertiesPanelViewModels stays null, which is why DisposeCore uses a
            // null-conditional call.
            if (DocumentViewModel.IsDialogMode)
            {
                PropertiesPanelViewModels = new ViewModelsSource(Messenger, this, "PropertiesPanel");
                PropertiesPanelViewModels.UpdateCollection();
            }
        }

        protected override void DisposeCore()
        {
            PropertiesPanelViewModels?.Dispose();

            base.DisposeCore();
        }

        protected override void OnLayoutServiceChanged()
        {
            base.OnLayoutServiceChanged();

            // Raised here so that bindings read ViewDisplayName again, since its value depends on
            // IsPrintedType.
            OnPropertyChanged(nameof(ViewDisplayName));
        }

        #endregion


        #region Properties

        public override string ViewId
        {
            get { return CViewId; }
        }

        public override string ViewDisplayName
        {
            get
            {
                if (IsPrintedType)
                    return CViewPrintedElectronicsDisplayName;

                return CViewDisplayName;
            }
        }

        public string GridSettingsKey
        {
            get { return CGridSettingsKey; }
        }

        /// <summary>
        /// Makes subscriber view settings valid, even if default - e.g. on the first open
        /// </summary>
        protected override Type RequiredSettingsType => typeof(StackupMainViewSettings);

        /// <summary>
        /// Returns empty settings instance, that subscriber is ok with
        /// </summary>
        protected override object CreateDefaultSettings() => new StackupMainViewSettings();

        /// <summary>
        /// When given a value while a stack is selected, this derives SelectedLayerId; a null
        /// value, or no selected stack, leaves SelectedLayerId as it was.
        /// </summary>
        public Guid? SelectedEntityId
        {
            get { return selectedEntityId; }
            set { SetAndNotify(ref selectedEntityId, value, () => OnSelectedEntityIdChanged()); }
        }

        /// <summary>
        /// Every change is written back to DocumentViewModel.SelectedLayerId. The remove and
        /// material commands read its Value, so their CanExecute checks require HasValue first.
        /// </summary>
        public LayerId? SelectedLayerId
        {
            get { return selectedLayerId; }
            set { SetAndNotify(ref selectedLayerId, value, () => OnSelectedLayerIdChanged()); }
        }


        public ViewModelsSource PropertiesPanelViewModels { get; private set; }

        /// <summary>
        /// Evaluates to false when Document is null.
        /// </summary>
        public bool ShowAdditionalLayers => ((IStackupDocument)Document)?.IsRigidFlex2 ?? false;

        #endregion


        #region EventHandling

        private void OnSelectedEntityIdChanged()
        {
            if (SelectedEntityId.HasValue)
            {
                if (DocumentViewModel.SelectedStackId.HasValue)
                {
                    // Example: entity id E with selected stack S gives LayerId(E, S), which then
                    // flows to the document view model through the SelectedLayerId setter.
                    SelectedLayerId = new LayerId(SelectedEntityId.Value, DocumentViewModel.SelectedStackId.Value);
                }                
            }
        }

        private void OnSelectedLayerIdChanged()
        {
            DocumentViewModel.SelectedLayerId = SelectedLayerId;
        }

        #endregion

        #region Messages

        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();
            
            // Selection messages are handled on their own because they also move the grid
            // selection; the other five message types only trigger a notification.
            Messenger.Register<SelectedLayerChangedMessage>(this, OnSelectedLayerChangedMessage);
            Messenger.Register<SelectedStackChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Register<FeatureSetChangedMessage>(this, OnNotifyIntegrationServicesRequired);

            Messenger.Register<LayerStackChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Register<StackupChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Register<LayerChangedMessage>(this, OnNotifyIntegrationServicesRequired);
        }

        /// <summary>
        /// Must unregister exactly the same six message and handler pairs as SubscribeMessenger, or
        /// a handler stays registered after this view model unsubscribes.
        /// </summary>
        protected override void UnsubscribeMessenger()
        {
            base.UnsubscribeMessenger();

            Messenger.Unregister<SelectedLayerChangedMessage>(this, OnSelectedLayerChangedMessage);
            Messenger.Unregister<SelectedStackChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Unregister<FeatureSetChangedMessage>(this, OnNotifyIntegrationServicesRequired);

            Messenger.Unregister<LayerStackChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Unregister<StackupChangedMessage>(this, OnNotifyIntegrationServicesRequired);
            Messenger.Unregister<LayerChangedMessage>(this, OnNotifyIntegrationServicesRequired);
        }

        /// <summary>
        /// Select corresponding row when user select layer in Layout Editor
        /// </summary>
        private void OnSelectedLayerChangedMessage(SelectedLayerChangedMessage message)
        {
            // Messages belonging to other open documents are ignored.
            if (message.DocumentId != Document.DocumentId)
                return;

            SelectedLayerId = message.SelectedLayerId;
            NotifyIntegrationServices();
        }

        #endregion


        /// <summary>
        /// The service is looked up in the document container on every access, and
        /// NotifyIntegrationServices reads this property three times per call.
        /// </summary>
        public IIntegrationService IntegrationService
        {
            get
            {
                var container = Document.GetDocumentContainer();
                
                if (container.IsRegistered(typeof(IIntegrationService)))
                    integrationService = container.Resolve<IIntegrationService>();
                    
                return integrationService;
            }
        }

        /// <summary>
        /// Send a Notification to Layout editor. Before send, need to check the message of Document. If it is the same document 
        /// which current IIntegrationView is belonged to , then send the notification to Layout editor.
        /// </summary>
        /// <param name="obj">A message that may require the Layout editor to be notified</param>
        private void OnNotifyIntegrationServicesRequired<T>(T obj)
        {
            // Messages deriving from DocumentMessageBase are filtered by document id; any other
            // message always triggers a notification.
            if(obj is DocumentMessageBase messageWithDocumentId)
            {
                if (messageWithDocumentId.DocumentId == Document.DocumentId)
                {
                    NotifyIntegrationServices();
                }

                return;
            }

            NotifyIntegrationServices();
        }

        /// <summary>
        /// Send notification to Layout editor.
        /// If viewId is not null, then invoke hub's notification to update the status of current IIntegrationView. 
        /// Build a entity, and then invoke hub's notification to transmit the data entity back to Layout editor.
        /// </summary>
        public void NotifyIntegrationServices(string viewId = null)
        {
            // Read-only documents never send notifications, not even the view status update.
            if (((IStackupDocument)Document).IsReadOnly)
                return;

            // The status update for viewId is sent only when a view id is supplied, and it goes
            // out before the validation notification, which is always attempted. With no service,
            // both calls do nothing.
            if (viewId is not null)
                IntegrationService?.Notify(this, Document.DocumentId, viewId);

            // The entity describes the whole board for the currently selected stack, with this
            // view model as its data source.
            var entity = IntegrationService?.ConstructEntityAdapter(ObjectType.EntityBoard, (IStackupDocument)Document, DocumentViewModel.SelectedStack, this);
            IntegrationService?.Notify(this, Document.DocumentId, NotificationType.ValidationChanged, entity);
        }

        #region Validation

        /// <summary>
        /// Appends one combined error, with no target, to the base result when the document has
        /// errors on the selected stack or its layers; otherwise the base result is returned
        /// unchanged.
        /// </summary>
        protected override ValidationResult GetOverallValidationResult()
        {
            IList<ValidationAnnotation> validationAnnotations = GetAffectedCurrentStackAnnotations();

            ValidationResult result = base.GetOverallValidationResult();

            if (validationAnnotations.Any())
            {
                string message = Helper.ConstructLayerErrorMessage(validationAnnotations);
                result.Annotations.Add(new ValidationAnnotation(null, null, message, ValidationSeverity.Error));
            }

            return result;
        }

        private IList<ValidationAnnotation> GetAffectedCurrentStackAnnotations()
        {
            var result = new List<ValidationAnnotation>();

            // Only errors are read from the document's validation result; an annotation is kept
            // when its target is a layer of the selected stack or the selected stack itself.
            foreach (var validationAnnotation in Document.ValidationResult.Errors)
            {
                if (validationAnnotation.Target is ILayer layer && layer.LayerId.StackId == DocumentViewModel.SelectedStackId)
                        result.Add(validationAnnotation);

                if (validationAnnotation.Target is ILayerStack stack && stack.Id == DocumentViewModel.SelectedStackId)
                        result.Add(validationAnnotation);
            }

            return result;
        }

        #endregion


        #region Add

        public InsertLayersSettingsViewModel InsertSettings 
        { 
            get => insertSettings;
            // The handler is detached from the outgoing instance before the swap and attached to
            // the new one, so only the current settings raise CanInsert notifications.
            set
            {
                if (insertSettings != null)
                    InsertSettings.PropertyChanged -= OnInsertSettingsChanged;

                SetAndNotify(ref insertSettings, value);
                
                if (insertSettings != null)
                    InsertSettings.PropertyChanged += OnInsertSettingsChanged;
            }
        }
        
        /// <summary>
        /// Every CanInsert property depends on the insert settings (layer type and position), so
        /// any change to the settings raises all of them along with CanSelectLayerCount.
        /// </summary>
        void OnInsertSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(() => CanInsertPlating);
            NotifyPropertyChanged(() => CanInsertSurfaceFinish);
            NotifyPropertyChanged(() => CanInsertSignal);
            NotifyPropertyChanged(() => CanInsertPlane);
            NotifyPropertyChanged(() => CanInsertCore);
            NotifyPropertyChanged(() => CanInsertPrepreg);
            NotifyPropertyChanged(() => CanInsertCoverlay);
            NotifyPropertyChanged(() => CanInsertAdhesive);
            NotifyPropertyChanged(() => CanInsertStiffener);
            NotifyPropertyChanged(() => CanInsertMisc);
            NotifyPropertyChanged(() => CanInsertOverlay);
            NotifyPropertyChanged(() => CanInsertSolderMask);
            NotifyPropertyChanged(() => CanInsertMarking);
            NotifyPropertyChanged(() => CanInsertConductive);
            NotifyPropertyChanged(() => CanInsertNonConductive);
            NotifyPropertyChanged(() => CanInsertDielectric);
            NotifyPropertyChanged(() => CanSelectLayerCount);
        }

        #endregion


        #region Remove

        public ICommand RemoveSelectedItemCommand
        {
            get
            {
                return removeSelectedItemCommand ??= new SimpleCommand(RemoveSelectedItem, CanRemoveSelectedItem);
            }
        }
        
        void RemoveSelectedItem()
        {
            UpdateSource("Delete layer", () =>
            {
                // Value is read without a check; CanRemoveSelectedItem returns false when nothing
                // is selected. The configuration callback turns on ForceCorrection in the
                // transmission line editor settings for this deletion only.
                Document.DocumentEditor?.LayerEditor?.DeleteLayer(SelectedLayerId.Value, (config) =>
                {                    
                    config.TransmissionLineEditorSettings.ForceCorrection = true;
                });                
            });
        }

        bool CanRemoveSelectedItem()
        {
            bool canExecute = false;

            // Without a selection, or without an editor, the result is false because of the ==
            // true comparison. Any exception thrown by the check is caught by the barrier, and the
            // result is set to false.
            UIService.ExceptionBarrier(() => canExecute = SelectedLayerId.HasValue 
                                                                ? Document.DocumentEditor?.LayerEditor?.CanDeleteLayer(SelectedLayerId.Value) == true
                                                                : false, "DeleteLayerCanExecute", this, ex =>
            {
                canExecute = false;
            });

            return canExecute;
        }

        #endregion


        #region Materials

        public ICommand ModifySelectedItemCommand
        {
            get
            {
                return modifySelectedItemCommand ??= new Melnotro.Infrastructure.Wpf.Commands.SimpleCommand(ModifySelectedItem, CanModifySelectedItem);
            }
        }

        /// <summary>
        /// Finds the layer's type, reads from the type's schema extension the name of its material
        /// reference property, and uses that property's ExtensibleTypeId to choose which library
        /// entity type the dialog offers. The chosen entity's Id is then written to the layer.
        /// </summary>
        private void ModifySelectedItem()
        {
            UpdateSource("Edit layer material", () =>
            {
                var stackup = ((IStackupDocument)Document).Stackup;
                var layerId = SelectedLayerId.Value;
                var layer = stackup.GetLayer(layerId);
                // If the material library is not an IEntityLibraryUIProvider, this is null, no
                // dialog opens and nothing is edited.
                var materialProvider = Document.MaterialLibrary as IEntityLibraryUIProvider;
                var entityMetadata = layer.Type;
                var materialPropertyName = entityMetadata.GetSchemaExtension().MaterialRefPropertyName;
                var materialProperty = entityMetadata.DefaultProperties.GetByKey(materialPropertyName);
                var extensibleTypeId = materialProperty.ExtensibleTypeId;

                // A material property without an extensible type id gives no dialog, so the layer
                // is left unchanged.
                if (extensibleTypeId != null)
                {
                    var result = materialProvider?.SelectEntityDialog(extensibleTypeId.Value, UIService);

                    // A null result, for example when the dialog is cancelled, leaves the material
                    // unchanged.
                    if (result != null)
                        Document.DocumentEditor?.LayerEditor?.EditLayerMaterialProperty(SelectedLayerId.Value, result.Value.Id);
                }
            });
        }

        private bool CanModifySelectedItem()
        {
            bool canExecute = false;

            // Mirrors CanRemoveSelectedItem: no selection, no editor or an exception all give
            // false.
            UIService.ExceptionBarrier(() => canExecute = SelectedLayerId.HasValue
                                                                ? Document.DocumentEditor?.LayerEditor?.CanEditLayerMaterialProperty(SelectedLayerId.Value) == true
                                                                : false, "EditMaterialCanExecute", this, ex =>
            {
                canExecute = false;
            });

            return canExecute;
        }
        #endregion


        #region Insert

        public ICommand StartAddingCommand 
        {
            get
            {
                // Created without a CanExecute delegate, so starting an insert is always allowed.
                return startAddingCommand ?? (startAddingCommand = new SimpleCommand(StartAddingLayers));
            }
        }

        void StartAddingLayers()
        {
            // Each start builds a fresh settings instance, which replaces (and unhooks) any
            // earlier one before the flag is raised.
            InsertSettings = new InsertLayersSettingsViewModel();
            IsAddingInProgress = true;
        }


        public ICommand AddLayersCommand
        {
            get
            {
                return addLayersCommand ??= new SimpleCommand(AddLayers, CanAddLayers);
            }
        }

        bool CanAddLayers()
        {
            if (InsertSettings == null)
                return false;

            return CanAddLayersImpl(InsertSettings.LayerType);
        }

        /// <summary>
        /// Shared by the insert command and every CanInsert property. It takes the reference layer
        /// and the above/below choice from the current selection and settings, remaps them for
        /// printed documents, then asks the editor. Any exception makes the result false.
        /// </summary>
        bool CanAddLayersImpl(InsertLayerTypes layerType)
        {
            if (InsertSettings == null)
                return false;

            // In a blank section, Signal and Plane are allowed without a selected layer or an
            // editor check; other types fall through and still need a selected layer.
            if (DocumentViewModel.IsSelectedBlankSection)
            {
                if (layerType == InsertLayerTypes.Plane || layerType == InsertLayerTypes.Signal)
                    return true;
            }

            var layerTypeId = GetLayerTypeBySettings(layerType);
            if (SelectedLayerId.HasValue == false)
                return false;

            bool canAddLayers = false;
            UIService.ExceptionBarrier(() => {

                var updatedInsertLayerId = new Guid?(SelectedLayerId.Value.Id);
                var layerStackId = SelectedLayerId.Value.StackId;
                // Above means the new layers go before the reference layer.
                var addBefore = InsertSettings.InsertLayerPosition == InsertLayerPosition.Above;
                if (IsPrintedType)
                {
                    // For printed documents, both the reference layer and addBefore may change
                    // here, and the reference can become null.
                    updatedInsertLayerId = CoercePeStackInsertOperation(
                        ((IStackupDocument)Document).Stackup,
                        updatedInsertLayerId.Value,
                        layerTypeId,
                        ref addBefore);
                }                

                // Uses the same reference and position computation as AddLayers, so that an
                // enabled command matches the insertion that is actually performed.
                canAddLayers = Document.DocumentEditor?.LayerEditor?.CanInsertDefaultLayer(layerTypeId,
                                                        layerStackId,
                                                        updatedInsertLayerId,
                                                        addBefore) == true; }, "InsertLayerAboveCanExecute", this
            , ex =>
            {

                canAddLayers = false;
            });

            return canAddLayers;
        }

        public bool CanInsertPlating => CanAddLayersImpl(InsertLayerTypes.Plating);

        public bool CanInsertSurfaceFinish => CanAddLayersImpl(InsertLayerTypes.SurfaceFinish);

        /// <summary>
        /// In a blank section this is true even when InsertSettings is null, because the
        /// short-circuit skips the check that CanAddLayersImpl makes for null settings.
        /// </summary>
        public bool CanInsertSignal => DocumentViewModel.IsSelectedBlankSection || CanAddLayersImpl(InsertLayerTypes.Signal);

        public bool CanInsertPlane => DocumentViewModel.IsSelectedBlankSection || CanAddLayersImpl(InsertLayerTypes.Plane);

        public bool CanInsertCore => CanAddLayersImpl(InsertLayerTypes.Core);

        public bool CanInsertPrepreg => CanAddLayersImpl(InsertLayerTypes.Prepreg);

        public bool CanInsertCoverlay => CanAddLayersImpl(InsertLayerTypes.Coverlay);

        public bool CanInsertAdhesive => CanAddLayersImpl(InsertLayerTypes.Adhesive);

        public bool CanInsertStiffener => CanAddLayersImpl(InsertLayerTypes.Stiffener);

        public bool CanInsertOverlay => CanAddLayersImpl(InsertLayerTypes.Overlay);

        public bool CanInsertSolderMask => CanAddLayersImpl(InsertLayerTypes.SolderMask);

        public bool CanInsertMarking => CanAddLayersImpl(InsertLayerTypes.Marking);

        public bool CanInsertConductive => CanAddLayersImpl(InsertLayerTypes.Conductive);

        public bool CanInsertNonConductive => CanAddLayersImpl(InsertLayerTypes.NonConductive);

        public bool CanInsertMisc => CanAddLayersImpl(InsertLayerTypes.Misc);

        public bool CanInsertDielectric => InsertSettings != null && electricalLayerTypes.Contains(InsertSettings.LayerType);

        /// <summary>
        /// Never true for printed documents; otherwise true only for Signal, Plane, Core and
        /// Prepreg.
        /// </summary>
        public bool CanSelectLayerCount => !IsPrintedType && InsertSettings != null && (electricalLayerTypes.Contains(InsertSettings.LayerType)
                                                                    || isolationLayerTypes.Contains(InsertSettings.LayerType));

        /// <summary>
        /// Any value not listed, including Misc, maps to MiscLayerTypeId. Coverlay, Overlay and
        /// SolderMask come from BaseLayerSchemaTypes, and Conductive and NonConductive from
        /// PELayerSchemaTypes.
        /// </summary>
        Guid GetLayerTypeBySettings(InsertLayerTypes layerType)
        {
            switch (layerType)
            {
                case InsertLayerTypes.SurfaceFinish: return StandardLayerSchemaTypes.SurfaceFinishLayerTypeId;
                case InsertLayerTypes.Signal: return StandardLayerSchemaTypes.SignalLayerTypeId;
                case InsertLayerTypes.Plane: return StandardLayerSchemaTypes.PlaneLayerTypeId;
                case InsertLayerTypes.Core: return StandardLayerSchemaTypes.CoreLayerTypeId;
                case InsertLayerTypes.Prepreg: return StandardLayerSchemaTypes.PrepregLayerTypeId;
                case InsertLayerTypes.Coverlay: return BaseLayerSchemaTypes.BikiniCoverlayLayerTypeId;
                case InsertLayerTypes.Adhesive: return StandardLayerSchemaTypes.AdhesiveLayerTypeId;
                case InsertLayerTypes.Stiffener: return StandardLayerSchemaTypes.StiffenerLayerTypeId;
                case InsertLayerTypes.Plating: return StandardLayerSchemaTypes.PlatingLayerTypeId;
                case InsertLayerTypes.Conductive: return PELayerSchemaTypes.PEConductiveLayerTypeId;
                case InsertLayerTypes.NonConductive: return PELayerSchemaTypes.PENonConductiveLayerTypeId;
                case InsertLayerTypes.Overlay: return BaseLayerSchemaTypes.OverlayLayerTypeId;
                case InsertLayerTypes.SolderMask: return BaseLayerSchemaTypes.SolderMaskLayerTypeId;
                case InsertLayerTypes.Marking: return StandardLayerSchemaTypes.MarkingLayerTypeId;
                default: return StandardLayerSchemaTypes.MiscLayerTypeId;
            }            
        }

        void AddLayers()
        {
            UpdateSource("Insert layer(s)", () =>
            {
                Guid typeId = GetLayerTypeBySettings(InsertSettings.LayerType);
                if (InsertSettings.LayerType == InsertLayerTypes.Signal)
                {
                    // Counts only layers of the default stack whose type id is exactly the signal
                    // type; plane layers do not count toward the limit.
                    int signalLayerCount = ((IStackupDocument)Document).Stackup.DefaultStack.Layers.Where(l => l.TypeId == typeId).Count();
                    // A symmetric stack doubles the requested count. Example: symmetric, 3
                    // requested and 10 existing gives 3 * 2 + 10 = 16, which is compared with
                    // Const.MaxSignalLayerCount.
                    if ((((ILayerStackData)((IStackupDocument)Document).Stackup.DefaultStack).IsSymmetric ? InsertSettings.LayersCount * 2 : InsertSettings.LayersCount) + signalLayerCount > Const.MaxSignalLayerCount)
                    {
                        MessageBox.ShowWarning(String.Format(Resources.UIAction_SignalLayersLimit, Const.MaxSignalLayerCount), "Warning");
                        // Returning here leaves only the lambda. IsAddingInProgress is still set
                        // to false afterwards, so the insert settings are discarded even when the
                        // insert is refused.
                        return;
                    } 
                }

                // The dielectric flag and the layer count apply to both insert paths below.
                var insertOptions = new InsertOptions(InsertSettings.AddDielectric, InsertSettings.LayersCount);

                if (DocumentViewModel.IsSelectedBlankSection)
                {
                    // A blank section gets a new stack that holds the layers, and the returned
                    // stack id becomes the selected stack. This path needs SelectedSectionId to
                    // have a value.
                    DocumentViewModel.SelectedStackId = Document.DocumentEditor?.LayerEditor?.InsertLayersWithStackToSection(typeId,
                                                                        DocumentViewModel.SelectedSectionId.Value, insertOptions);
                }
                else
                {
                    // Same position computation as CanAddLayersImpl; keep the two in step.
                    var updatedInsertLayerId = new Guid?(SelectedLayerId.Value.Id);
                    var layerStackId = SelectedLayerId.Value.StackId;
                    var addBefore = InsertSettings.InsertLayerPosition == InsertLayerPosition.Above;
                    if (IsPrintedType)
                    {
                        updatedInsertLayerId = CoercePeStackInsertOperation(
                            ((IStackupDocument)Document).Stackup,
                            updatedInsertLayerId.Value,
                            typeId,
                            ref addBefore);
                    }

                    Document.DocumentEditor?.LayerEditor?.BatchInsertDefaultLayer(typeId,
                                    layerStackId,
                                    updatedInsertLayerId,
                                    addBefore,
                                    insertOptions);
                }
            });

            // Ending the insert clears InsertSettings through the IsAddingInProgress setter.
            IsAddingInProgress = false;
        }

        public bool IsAddingInProgress
        {
            get => isAddingInProgress;
            set
            {
                // InsertSettings is cleared before the flag changes, so its handler is already
                // detached when listeners see the flag turn false.
                if (value == false)
                    InsertSettings = null;

                SetAndNotify(ref isAddingInProgress, value);
            }
        }

        #endregion

        /// <summary>
        /// If a new layer is being added to the Stackup with PE LayerStack already present, re-position it appropriately.
        /// May need to change insertBefore as well as the refLayerId layer to be inserted before/after.
        /// </summary>
        Guid? CoercePeStackInsertOperation(IStackup stackup, Guid refLayerId, Guid layerTypeId, ref bool insertBefore)
        {
            // Only the stackup's first stack is searched. If the reference layer is not found
            // there, or the layer type is unknown to the schema, the requested position is
            // returned unchanged.
            var layerStack = stackup.Stacks.FirstOrDefault();
            var layerType = ((IStackupDocument)Document).LayerSchema.GetTypeMetadata(layerTypeId);
            var refLayer = layerStack?.Layers.Dictionary
                .GetOrDefault(refLayerId);

            if (refLayer == null ||
                layerType == null)
            {
                // Insert the layer in the position as requested by the UI
                return refLayerId;
            }

            var isReflowLayer = refLayer.IsLayoutMain();
            var insertReflowLayer = layerType.IsLayoutMain();
            var firstPeLayer = layerStack.Layers.FirstOrDefault(l => l.IsPELayer());
            var lastPeLayer = layerStack.Layers.LastOrDefault(l => l.IsPELayer());
            // Walks from the top of the stack and keeps the last layer seen before the first PE
            // layer. Example: for layers [A, B, P1, C, P2, D], where P1 and P2 are PE layers, this
            // gives B, and it is null when P1 is the first layer.
            var penultimatePeLayer = layerStack.Layers
                .TakeWhile(l => l != firstPeLayer)
                .LastOrDefault();
            // Walks from the bottom and keeps the last layer seen before lastPeLayer, which is the
            // layer just after it. In the example [A, B, P1, C, P2, D] this gives D.
            var secondPeLayer = layerStack.Layers
                .Reverse()
                .TakeWhile(l => l != lastPeLayer)
                .LastOrDefault();

            if (isReflowLayer)
            {
                // Whenever the reference is a layout-main layer, the requested above/below choice
                // is inverted first.
                insertBefore = !insertBefore;
            }

            if (isReflowLayer && !insertReflowLayer)
            {
                // This needs to change so that the non-reflow layer is inserted beside the reflow layer on the other side of it
                if (refLayer == firstPeLayer)
                {
                    refLayer = lastPeLayer;
                    insertBefore = !insertBefore;
                }
                else if (refLayer == lastPeLayer)
                {
                    refLayer = firstPeLayer;
                    insertBefore = !insertBefore;
                }
            }
            else if (!isReflowLayer && insertReflowLayer)
            {
                // This needs to change so that the reflow layer is inserted beside the non-reflow layer on the other side of it
                if (refLayer == penultimatePeLayer && !insertBefore)
                    refLayer = lastPeLayer;
                else if (refLayer == secondPeLayer && insertBefore)
                    refLayer = firstPeLayer;
            }

            // The reference becomes null when the required first or last PE layer does not exist;
            // callers then pass a null reference id on to the editor.
            if (refLayer == null)
                return null;

            return ((IEntityDefinition)refLayer).Id;
        }
    }
}
