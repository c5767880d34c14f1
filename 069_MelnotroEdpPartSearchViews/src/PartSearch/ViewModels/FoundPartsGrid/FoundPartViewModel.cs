/*
 * Holds the state behind one row of the found-parts grid. It wraps a ManufacturerPart and builds
 * from it the child view models that the row's brief, parameters, alternatives, datasheets,
 * lifecycle and supply panels bind to. Supply data comes from one loader task per CreateSupplyInfo
 * call, and the supplier links list and the supply summary share it. Picking a preview source
 * starts its revision loader, refreshes the previews and re-checks placement, which in turn drives
 * placing, dragging and the part request actions. The heavier loads start only once the row is
 * active, and settings messages rebuild the supply view models.
 */
#nullable disable

using Melnotro.Common.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.PartSearch.Engine.Interfaces.ModelPreviews;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.Common.A365Exposure;
using Melnotro.Edp.PartSearch.Views.Common.DragDrop;
using Melnotro.Edp.PartSearch.Views.Common.Infrastructure;
using Melnotro.Edp.PartSearch.Views.Common.Messages;
using Melnotro.Edp.PartSearch.Views.PartSearch.Alternatives.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch.Options.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch.Parameters.ViewModels;
using Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.View.PartRequest.ViewModels;
using Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.CommonTemplates;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;
using Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.States;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.Edp.Search.Common.View.ViewModels.Common.Dto;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using Melnotro.Edp.Search.Common.View.ViewModels.Details.Dto;
using Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;
using Melnotro.Edp.Search.Common.View.ViewModels.Parameters;
using ParametersViewModel = Melnotro.Edp.PartSearch.Views.PartSearch.Parameters.ViewModels.ParametersViewModel;
using SharedAppearanceViewModel = Melnotro.Edp.PartSearch.Views.PartSearch.Options.ViewModels.SharedAppearanceViewModel;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Category;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Supply;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Alternatives;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Providers;
using Melnotro.Edp.UI.Interfaces;
using Melnotro.SupplyChain.Views;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.Helpers;
using Melnotro.SupplyChain.Views.Properties;
using Melnotro.SupplyChain.Views.Services;
using Melnotro.SupplyChain.Views.ViewModels;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using DevExpress.Mvvm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid
{
    /// <summary>
    /// Besides property notification, the row raises grid events (RowSelectAcquired,
    /// RowExpandAcquired) and serves its own lazily built service container. The highlight service
    /// is read from that container.
    /// </summary>
    public class FoundPartViewModel : NotifyPropertyChangedBase, IGridEventSource, ISelectedPinsHost, IPreviewSourceSelectable, ISupportServices
    {
        #region Constants

        /// <summary>
        /// nameof yields the plain property names. SaveOrDownloadPart compares them, ignoring case,
        /// with each available command's SystemName.
        /// </summary>
        private const string AcquireCommandName = nameof(PartRequestCommandsViewModel.AcquireCommand);
        private const string DownloadCommandName = nameof(PartRequestCommandsViewModel.DownloadCommand);
        private const string PackagingKey = "Packaging";
        /// <summary>
        /// Vault GUID of the content-vault preview source. It is used both as the component
        /// descriptor's VaultGuid and as the source's SourceGuid, so the vault-availability and
        /// placement checks run against this vault.
        /// </summary>
        private const string ManagedContentVaultId = "B7D15EC3-160A-466F-A46C-7801FE6295A7";

        #endregion

        #region Static Fields

        /// <summary>
        /// Static services are resolved once for the type, and every row shares them.
        /// </summary>
        private static readonly IComponentPlacer ComponentPlacer = ServiceFactory.Instance.GetComponentPlacer();
        private static readonly IPreviewViewModelManager PreviewViewModelManager = ServiceFactory.Instance.GetPreviewViewModelManager();
        private static readonly ISupplierLinksPresentationManager PresentationManager = ServiceFactory.Instance.GetSupplierLinksPresentationManager();
        private static readonly IPartSearchComponentService ComponentService = ServiceFactory.Instance.GetComponentService();
        private static readonly IVaultHelper VaultHelper = SupplyChainEntry.Instance.VaultHelper;
        private static readonly IDxpHelper DxpHelper = ServiceFactory.Instance.GetDxpHelper();

        #endregion

        #region Instance Fields

        /// <summary>
        /// Taken from the interaction context in the constructor. It stays null without a context,
        /// which hides the panel.
        /// </summary>
        private A365ExposureViewModel a365ExposureViewModel;
        private IServiceContainer serviceContainer;

        /// <summary>
        /// Builds the content-vault preview source once per row, on first read. The value is null
        /// when the part is not in the content vault.
        /// </summary>
        private readonly Lazy<PreviewSourceViewModel> contentVaultPreviewSource;
        /// <summary>
        /// Evaluated on every read of IsQualifiedModelsEnabledSupported. A null delegate reads as
        /// false.
        /// </summary>
        private readonly Func<bool> qualifiedModelsEnabledSupported;
        /// <summary>
        /// Filled by PreLoadRevisionsInfo and handed to placement as LastRevisionInfo. It is set to
        /// null when that fetch throws.
        /// </summary>
        private IRevisionInfo selectedPreviewRevisionInfo;
        private PreviewSourceViewModel selectedPreviewSource;
        /// <summary>
        /// Empty footprint and symbol previews, shown by OnNoPreviewSource when no real source is
        /// selected.
        /// </summary>
        private PreviewSourceViewModel noPreviewSource;
        private bool isActive;
        private int selectedParamModelInfoTabIndex;
        private PartRequestStateViewModel partRequestViewModel;
        private IPartRequestCommand[] availableCommands;
        private bool isSupplyInfoVisible;
        private PartSupplierLinksViewModel supplyInfo;
        private SupplySummaryViewModel supplySummary;
        /// <summary>
        /// Nullable, so the first CanPlaceCommandChanged call always differs from the stored state
        /// and updates the actions.
        /// </summary>
        private bool? isPlacementPrevState;

        #endregion

        #region Properties

        public A365ExposureViewModel A365ExposurePanel
        {
            get => a365ExposureViewModel;
            // Both names are notified because IsA365ExposurePanelVisible is derived from this
            // value.
            set => SetAndNotifyChangedProperties(ref a365ExposureViewModel, value, nameof(A365ExposurePanel), nameof(IsA365ExposurePanelVisible));
        }

        public bool IsA365ExposurePanelVisible => A365ExposurePanel != null;

        private static IAlternativesSearch AlternativesManager => SupplyChainEntry.Instance.PartManager;

        /// <summary>
        /// Created on first access and tied to this row. Later reads return the same container.
        /// </summary>
        protected IServiceContainer ServiceContainer => serviceContainer ?? (serviceContainer = new ServiceContainer(this));

        IServiceContainer ISupportServices.ServiceContainer => ServiceContainer;

        private IHighlightService HighlightService => ServiceContainer.GetService<IHighlightService>();

        /// <summary>
        /// The null check covers rows built with the protected parameterless constructor, where the
        /// Lazy is never created. Value itself may also be null.
        /// </summary>
        private PreviewSourceViewModel ContentVaultPreviewSource => contentVaultPreviewSource?.Value;

        public PreviewSourceViewModel SelectedPreviewSource
        {
            get => selectedPreviewSource;
            set => Set(ref selectedPreviewSource, value);
        }

        public PreviewSourceViewModel NoPreviewSource
        {
            get => noPreviewSource;
            set => Set(ref noPreviewSource, value);
        }

        /// <summary>
        /// Indexer used to read a parameter by key. It returns null when the part has no parameter
        /// collection, and an empty string when the key is absent.
        /// </summary>
        public string this[string key] => GetParameterValue(key);

        public bool IsActive
        {
            get => isActive;
            // The setter passes StartBackgroundLoad as its follow-up action. That method returns
            // at once while the row is inactive, unless the caller forces it.
            set => UnconditionalSetAndRun(ref isActive, value, StartBackgroundLoad, nameof(IsActive));
        }

        /// <summary>
        /// Plain part rows are never the last row. A derived row can override this.
        /// </summary>
        public virtual bool IsLastRow => false;

        public ManufacturerPart Data { get; }

        public RelayCommand<string> OpenDatasheetCommand { get; }

        public Melnotro.Controls.Wpf.AsyncCommand PlaceCommand { get; }

        public ICommand StartComponentDragDropCommand { get; }

        public ICommand StartDatasheetsDragDropCommand { get; }

        public ICommand StartParametersDragDropCommand { get; }

        public ICommand ToggleSupplyInfoCommand { get; }

        public ICommand LoadAlternativesCommand { get; }

        public ICommand NavigateToPartCommand { get; }

        public ICommand CopyToClipboardCommand { get; }

        public ICommand SendReportCommand { get; set; }

        public ICommand SaveOrDownloadPartCommand { get; set; }

        public virtual ReportIssueLinkViewModel ReportIssueLinkViewModel { get; private set; }

        public ComponentBriefViewModel ComponentBrief { get; }

        public PartExtraDataViewModel ExtraDataHandler { get; }

        public ModelInfoViewModel ModelInfo { get; private set; }

        public bool IsQualifiedModelsEnabledSupported => qualifiedModelsEnabledSupported?.Invoke() ?? false;

        public int SelectedParamModelInfoTabIndex
        {
            get => selectedParamModelInfoTabIndex;
            set => Set(ref selectedParamModelInfoTabIndex, value);
        }

        public ParametersViewModel Parameters { get; }

        public PartAlternativesViewModel Alternatives { get; }

        public DatasheetsViewModel Datasheets { get; }

        public LifecycleStatusLoaderViewModel LifecycleStatus { get; private set; }

        /// <summary>
        /// Each read asks the image cache for ImageUri. It passes a callback that raises
        /// PropertyChanged for Photo on the context's dispatcher, so the binding reads the property
        /// again from the UI thread.
        /// </summary>
        public ImageSource Photo => CachedImages.FromUrlAsync(ImageUri, () => ParentContext.Dispatcher.Invoke(() => OnPropertyChanged(nameof(Photo))));

        public string PhotoTooltip { get; }

        public PartRequestStateViewModel PartRequestViewModel
        {
            get => partRequestViewModel;
            set => Set(ref partRequestViewModel, value);
        }

        public IPartRequestCommand[] AvailableCommands
        {
            get => availableCommands;
            set => Set(ref availableCommands, value);
        }

        public bool IsSupplyInfoVisible
        {
            get => isSupplyInfoVisible;
            set => Set(ref isSupplyInfoVisible, value);
        }

        public PartSupplierLinksViewModel SupplyInfo
        {
            get => supplyInfo;
            set => Set(ref supplyInfo, value);
        }

        public SupplySummaryViewModel SupplySummary
        {
            get => supplySummary;
            set => Set(ref supplySummary, value);
        }

        /// <summary>
        /// A new list is built on every read. OnNavigateOptionsChanged raises the change for this
        /// property.
        /// </summary>
        public List<NavigateOption> NavigateToPartOptions => GetNavigateOptions().ToList();

        public decimal? SupplySummaryPriceValue => SupplySummary?.UnitPrice;

        public string CategoryName => Data?.Category?.Name;

        public bool ExistsInContentVault => Data.ExistsInContentVault();

        public bool IsFeedbackSystemAvailable => SupplyChainEntry.Instance.PartManager.IsFeedBackSystemAvailable;

        public bool IsConnectedToServer => ServerStateHelper.IsServerConnected();

        public bool IsCurrentServerWorkspace => ServerStateHelper.IsConnectionToWorkspace();

        /// <summary>
        /// Custom parts are recognised by a provider named "ODBC", compared without case. A missing
        /// provider gives false, because string.Equals with a null argument returns false.
        /// </summary>
        public bool IsCustomPart => string.Equals(Data?.ProviderInfo?.Name, "ODBC", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Set to true in OnAlternativesLoaded and back to false when the extra-data handler
        /// reports its parameters were reset.
        /// </summary>
        public bool AlternativesFetched { get; set; }

        /// <summary>The part this one is compared with in the compare view (each points to the other).</summary>
        public FoundPartViewModel ComparedPart { get; set; }

        /// <summary>Whether the part offers any request command (the menu shows them then).</summary>
        public bool AreCommandsVisible => AvailableCommands?.Length > 0;

        // Export operation models
        public ExportOperationViewModel ExportOperation { get; }

        /// <summary>
        /// Like ExportOperation, looked up by operation kind in the context. It is null when the
        /// context has no entry for that kind.
        /// </summary>
        public ExportOperationViewModel ExportWithParametersOperation { get; }

        public ExportOperationViewModel ExportItemToLibOperation { get; }

        public Uri ImageUri { get; }

        internal PartSearchInteractionContext ParentContext { get; }

        /// <summary>
        /// These shortcuts dereference ParentContext, so they need a row built with a context.
        /// </summary>
        internal IBusyIndicator BusyIndicator => ParentContext.BusyIndicator;

        internal DragDropManager DragDropManager => ParentContext.DragDropManager;

        internal bool IsSupplierLinksSelectable => ParentContext.IsSupplierLinksSelectable;

        /// <summary>
        /// Invoked on every CreateSupplyInfo call. Each call yields a fresh task that both supply
        /// view models then share.
        /// </summary>
        internal Func<Task<SupplierData>> SupplierDataLoader { get; }

        /// <summary>
        /// Null until a part request state view model is assigned.
        /// </summary>
        internal PartRequestCommandsViewModel ActionCommands => PartRequestViewModel?.Commands;

        #endregion

        #region Constructors

        /// <summary>A row with no part of its own (the grid's last row).</summary>
        protected FoundPartViewModel()
        {
        }

        /// <summary>
        /// A found part's row: its details, parameters, alternatives, datasheets and supply data
        /// (loaded through supplierDataLoader, shared by the supplier links and the summary).
        /// </summary>
        public FoundPartViewModel(ManufacturerPart data, PartSearchInteractionContext context, Func<Task<SupplierData>> supplierDataLoader,
            Func<bool> qualifiedModelsEnabledSupported)
        {
            // The data and context are stored first, because the command and loader setup below
            // reads them through properties.
            Data = data;
            ParentContext = context;
            SupplierDataLoader = supplierDataLoader;
            this.qualifiedModelsEnabledSupported = qualifiedModelsEnabledSupported;

            // ImageUri stays null when ImageUrl is null or not an absolute URL. Uri.TryCreate
            // returns false in both cases.
            if (Uri.TryCreate(data.ImageUrl, UriKind.Absolute, out var uri))
            {
                ImageUri = uri;
            }
            // Computed from ImageUri, which may be null here.
            PhotoTooltip = DatasheetTooltipHelper.GetTooltip(ImageUri);

            OpenDatasheetCommand = new RelayCommand<string>(NavigateDatasheetUrl, CanOpenDatasheet);
            // Its can-execute check is IsPlacementPossible. OnPreviewSourceChanged and
            // OnNoPreviewSource raise its re-evaluation when the selected source changes.
            PlaceCommand = new Melnotro.Controls.Wpf.AsyncCommand(PlaceComponentAsync, IsPlacementPossible);
            StartComponentDragDropCommand = new RelayCommand<MouseButtonEventArgs>(StartComponentDragDrop);
            StartDatasheetsDragDropCommand = new RelayCommand<MouseButtonEventArgs>(StartDatasheetsDragDrop);
            StartParametersDragDropCommand = new RelayCommand<MouseButtonEventArgs>(StartParametersDragDrop);
            ToggleSupplyInfoCommand = new RelayCommand<RowData>(ToggleSupplyInfo);
            LoadAlternativesCommand = new RelayCommand(StartLoadAlternatives);
            NavigateToPartCommand = new RelayCommand<string>(NavigateToPart);
            CopyToClipboardCommand = new RelayCommand(CopyToClipboard);
            SendReportCommand = new RelayCommand(SendReportCommandExecute);
            SaveOrDownloadPartCommand = new RelayCommand(SaveOrDownloadPart);

            // Each operation is null when there is no context or the context has no operation of
            // that kind.
            ExportOperation = GetExportOperation(OperationKind.ExportSupplierLinks);
            ExportWithParametersOperation = GetExportOperation(OperationKind.ExportSupplierLinksWithParameters);
            ExportItemToLibOperation = GetExportOperation(OperationKind.ExportItemToLib);
            A365ExposurePanel = context?.A365ExposureViewModel;

            // The same handler is passed to Parameters and Alternatives, so extra data loaded for
            // one is visible to the other. These subscriptions keep the navigate options,
            // lifecycles and AlternativesFetched in step with it.
            ExtraDataHandler = new PartExtraDataViewModel(data.Manufacturer, data.PartNumber, false);
            ExtraDataHandler.OverviewUrlChanged += OnNavigateOptionsChanged;
            ExtraDataHandler.LifecyclesChanged += OnLifecyclesLoaded;
            ExtraDataHandler.PartExtraParametersReset += OnAlternativesCleared;
            // Without a context an empty parameter grouping is used, so the parameters view still
            // gets a grouping.
            Parameters = new ParametersViewModel(data, context?.ParameterGrouping ?? ParameterGrouping.CreateEmpty(), StartParametersDragDropCommand, SharedAppearanceViewModel.Instance, ExtraDataHandler);
            Alternatives = new PartAlternativesViewModel(GetAlternativesAsync, LoadAlternativesCommand, ExtraDataHandler);
            Alternatives.Loaded += OnAlternativesLoaded;
            // An empty list stands in for missing datasheet URLs.
            Datasheets = new DatasheetsViewModel(data.DatasheetUrls ?? new List<string>());
            LifecycleStatus = new LifecycleStatusLoaderViewModel(new LifecycleStatusDto { Id = data.LifecycleStatusId, Lifecycles = data.Lifecycles });

            // Deferred so the vault lookups run only when a preview source is first requested.
            contentVaultPreviewSource = new Lazy<PreviewSourceViewModel>(GetContentVaultPreviewSource);
            // Without a loader, SupplyInfo and SupplySummary stay null and the brief gets a null
            // summary loader.
            if (supplierDataLoader != null)
            {
                CreateSupplyInfo();
            }

            // The brief is built after CreateSupplyInfo so it captures the current SupplySummary.
            // Any later replacement of the summary must also reassign SupplySummaryLoader, as
            // TryAddMergedSupplierData and the settings handler do. Packaging values are joined
            // with a comma, so Tape and Reel become "Tape, Reel".
            ComponentBrief = new UnmanagedComponentBriefViewModel(new ComponentBriefDto
            {
                PhotoLoader = new PhotoLoaderViewModel(ImageUri),
                PartNumber = data.PartNumber,
                Manufacturer = data.Manufacturer,
                ShowManufacturer = true,
                Description = data.Description,
                Packaging = data.Packaging == null ? null : string.Join(", ", data.Packaging),
                LifecycleStatusLoader = LifecycleStatus,
                SupplySummaryLoader = SupplySummary,
                PreviewSourcesLoader = new PreviewSourcesLoaderViewModel(GetPreviewSources, this),
                NavigateToPartCommand = NavigateToPartCommand,
                DatasheetsLoader = Datasheets,
                OpenDatasheetCommand = OpenDatasheetCommand,
            });
            // An empty source is created per row, so OnNoPreviewSource always has previews to
            // show.
            NoPreviewSource = GetEmptyPreviewSource();

            // The subscription exists only when the context has a messenger. Rows without a
            // context never react to settings changes.
            context?.MvvmMessenger?.Register<SearchSettingsUpdatedMessage>(this, OnSearchSettingsUpdatedMessage);
            // Computing commands needs the context's command factory, so rows without a context
            // get none and AreCommandsVisible is false.
            if (context != null)
            {
                UpdateAvailableCommands();
            }
        }

        /// <summary>
        /// A row for a part known only by its manufacturer, part number and description (the
        /// compare view's parts that a search did not find): no context and no supply data.
        /// </summary>
        public static FoundPartViewModel CreateWithBlankAttributes(GuidId id, string manufacturer, string partNumber, string description)
            => new FoundPartViewModel(
                new ManufacturerPart { Id = id.Value, Manufacturer = manufacturer, PartNumber = partNumber, Description = description, Parameters = new List<Parameter>() },
                null, null, null);

        /// <summary>
        /// Returns null when the context or its operations map is missing, or when the map has no
        /// entry for kind.
        /// </summary>
        private ExportOperationViewModel GetExportOperation(OperationKind kind)
            => ParentContext?.ExportOperations != null && ParentContext.ExportOperations.TryGetValue(kind, out var operation) ? operation : null;

        #endregion

        #region Events

        /// <summary>
        /// RowSelectAcquired is raised by SelectRow, and RowExpandAcquired by ToggleSupplyInfo with
        /// the row handle and the current visibility.
        /// </summary>
        public event EventHandler<RowEventArgs> RowSelectAcquired;
        public event EventHandler<RowExpandEventArgs> RowExpandAcquired;

        #endregion

        #region ISelectedPinsHost

        /// <summary>
        /// Each row keeps its own collection of selected pins.
        /// </summary>
        ObservableCollectionEx<string> ISelectedPinsHost.SelectedPins { get; } = new ObservableCollectionEx<string>();

        #endregion

        #region Supply methods

        /// <summary>
        /// The merge runs synchronously on the UI thread, because it changes SupplyInfo's items.
        /// The presentations and summary status are then computed on the calling thread, and the
        /// new summary is installed back on the UI thread. Requires SupplyInfo, so the row must
        /// have been built with a supplier data loader.
        /// </summary>
        public void TryAddMergedSupplierData(List<ManufacturerPart> partsForMerge, PartSearchSettingsViewModel partSearchSettings, bool isCustomParts)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(
                () => SupplyInfo.TryAddMergedSupplierData(partsForMerge, partSearchSettings, isCustomParts)
            );

            var supplierLinkPresentations = 
                SupplyInfo.SupplyItems
                    .Select(item => item.Presentation)
                    .ToList();

            // The summary status follows the presentation options from the current search
            // settings.
            var presentationOptions = partSearchSettings.SearchSettings.PresentationOptions;
            SummaryStatus summaryStatus = 
                PresentationManager.GetSummaryStatus(supplierLinkPresentations, presentationOptions);

            System.Windows.Application.Current.Dispatcher.Invoke(
                () =>
                {
                    // The summary is built from an already computed DTO rather than a loader. The
                    // brief is pointed at it, because it still holds the previous summary.
                    SupplySummary = new SupplySummaryViewModel(GetSupplySummary(summaryStatus));
                    ComponentBrief.SupplySummaryLoader = SupplySummary;
                }
            );
        }

        #endregion

        #region IPreviewSourcesProvider

        /// <summary>
        /// Previews are created with no details and no callbacks, and no simulation model is set.
        /// OnNoPreviewSource therefore guards that member with a null check.
        /// </summary>
        private static PreviewSourceViewModel GetEmptyPreviewSource()
            => new PreviewSourceViewModel(new PreviewSourceDto
            {
                Footprints = (FootprintsPreviewViewModel)PreviewViewModelManager.CreateFootprintsPreviewViewModel(null, null, null, null, SharedAppearanceViewModel.Instance),
                Symbol = (SymbolPreviewViewModel)PreviewViewModelManager.CreateSymbolPreviewViewModel(null, null, null, null, SharedAppearanceViewModel.Instance),
            });

        private static Task<ComponentDetails> GetDetailsImplAsync(ComponentDescriptor component)
            => ComponentService.GetDetailsAsync(component);

        /// <summary>
        /// Awaits the shared details. Null details give null revision info rather than an
        /// exception.
        /// </summary>
        private static async Task<RevisionInfoDto> GetRevisionInfoAsync(AsyncLazy<ComponentDetails> getDetailsAsync)
            => (await getDetailsAsync)?.RevisionInfo;

        /// <summary>
        /// Awaits the supplier data task that the links list also uses, so the summary never
        /// triggers a second fetch.
        /// </summary>
        private static async Task<SupplySummaryDto> GetSupplySummaryAsync(Task<SupplierData> supplierDataLoader)
        {
            var supplierPartsStatus = (await supplierDataLoader.ConfigureAwait(false)).Summary;
            return GetSupplySummary(supplierPartsStatus);
        }

        /// <summary>
        /// A missing unit price gives a null UnitPrice. Otherwise its Amount is passed through
        /// Convert.ToDecimal. The stock, price and minimal order quantity statuses are copied
        /// unchanged.
        /// </summary>
        private static SupplySummaryDto GetSupplySummary(SummaryStatus status)
        {
            var unitPrice = status.UnitPrice;
            var supplySummaryDto = new SupplySummaryDto
            {
                StockStatus = status.TotalAvailableQuantityStatus,
                UnitPrice = unitPrice == null ? (decimal?)null : Convert.ToDecimal(unitPrice.Value.Amount),
                UnitPriceStatus = status.UnitPriceStatus,
                MinimalOrderQuantity = status.MinimalOrderQuantityStatus
            };
            return supplySummaryDto;
        }

        /// <summary>
        /// Marshalled to the UI thread. The model info is updated and announced before the
        /// manufacturer datasheet is added to the datasheet list.
        /// </summary>
        public void SetModelInfo(Edp.SupplyChain.Contracts.Dto.ModelInfo modelInfo)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(
                () =>
                {
                    ModelInfo.SetModelInfo(modelInfo);
                    RaisePropertyChanged(nameof(ModelInfo));
                    Datasheets.AddManufacturerDatasheet(modelInfo);
                });
        }

        #endregion

        #region Pre-Alease Commands Actions / PartRequest/Acquire/Submit Commands 

        /// <summary>
        /// Depends on both the part and the context's command factory, and requires a context.
        /// </summary>
        private void UpdateAvailableCommands()
            => AvailableCommands = PartRequestStateViewModelFactory.GetAvailableCommands(Data, ParentContext.CommandFactory);

        /// <summary>
        /// The report view model is created on first use and reused afterwards. Its delegate reads
        /// Data when the report is sent.
        /// </summary>
        private void SendReportCommandExecute()
        {
            if (ReportIssueLinkViewModel == null)
            {
                ReportIssueLinkViewModel = new ReportIssueLinkViewModel(() => Data, () => string.Empty, false);
            }

            ReportIssueLinkViewModel.SendReportCommand.Execute(null);
        }

        /// <summary>
        /// Queued at Background priority, so it runs after pending UI work. The Acquire command is
        /// used when connected to a server, otherwise Download. Nothing happens when the matching
        /// command is missing or not Allowed. The row is passed as the command parameter.
        /// </summary>
        private void SaveOrDownloadPart()
        {
            System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    ICommand command = null;
                    string commandName = IsConnectedToServer ? AcquireCommandName : DownloadCommandName;
                    var availableCommand = AvailableCommands.FirstOrDefault(avCommand =>
                            avCommand.SystemName.Equals(commandName, StringComparison.InvariantCultureIgnoreCase));

                    if (availableCommand != null && availableCommand.Allowed)
                    {
                        command = availableCommand.Command;
                    }

                    if (command != null)
                    {
                        command.Execute(this);
                    }
                },
                System.Windows.Threading.DispatcherPriority.Background
            );
        }

        #endregion

        #region Part Details / Preview methods

        public void SelectRow(int rowHandle)
        {
            RowSelectAcquired?.Invoke(this, new RowEventArgs(rowHandle));
        }

        /// <summary>
        /// Passing true loads even for an inactive row. The order is preview sources, then supply
        /// summary, then visible parameters, then the highlight, which is queued on the dispatcher.
        /// </summary>
        public void StartBackgroundLoad(bool dontCheckIfActive = false)
        {
            if (!IsActive && !dontCheckIfActive)
            {
                return;
            }

            // Start loading extra data on the background
            ComponentBrief.PreviewSourcesLoader.Start();
            ComponentBrief.SupplySummaryLoader.Start();
            Parameters.UpdateVisibleParameters(false);
            DoHighlight();
        }

        /// <summary>
        /// Links and summary load one after another. Both await the same supplier data task, so the
        /// second load does not fetch again.
        /// </summary>
        public async Task LoadSupplierLinks(CallbackSynchronizer synchronizer)
        {
            await SupplyInfo.LoadAsync(null).ConfigureAwait(false);
            await SupplySummary.LoadAsync(null).ConfigureAwait(false);
        }

        /// <summary>
        /// Expects a non-null source; OnNoPreviewSource covers the empty case. Removing the handler
        /// before adding it keeps a single subscription when the same source is selected again. The
        /// revision loader is then started, the previews refreshed, and placement re-evaluated.
        /// </summary>
        public void OnPreviewSourceChanged(PreviewSourceViewModel newSource)
        {
            SelectedPreviewSource = newSource;
            SelectedPreviewSource.RevisionInfoLoader.Loaded -= RevisionInfoLoaderOnLoaded;
            SelectedPreviewSource.RevisionInfoLoader.Loaded += RevisionInfoLoaderOnLoaded;
            SelectedPreviewSource.RevisionInfoLoader.Start();
            UpdateModelPreviews();
            PlaceCommand.RaiseCanExecuteChanged();
        }

        private void RevisionInfoLoaderOnLoaded(object sender, EventArgs e)
        {
            PreLoadRevisionsInfo();
        }

        /// <summary>
        /// The revision info is prefetched only when a selected source with a loader exists,
        /// placement is possible, and the source's vault is available. Any exception from the fetch
        /// leaves the field null, so placement proceeds without it.
        /// </summary>
        private async void PreLoadRevisionsInfo()
        {
            if (SelectedPreviewSource != null &&
                SelectedPreviewSource.RevisionInfoLoader != null &&
                IsPlacementPossible() &&
                ComponentService.IsVaultAvailable(SelectedPreviewSource.SourceGuid))
            {
                try
                {
                    selectedPreviewRevisionInfo =
                        await ComponentService.GetItemRevisionInfo(SelectedPreviewSource.RevisionInfoLoader.RevisionGuid, SelectedPreviewSource.SourceGuid);
                }
                catch (Exception)
                {
                    selectedPreviewRevisionInfo = null;
                }
            }
        }

        /// <summary>
        /// Only previews configured as visible are shown. The method is also handed to each preview
        /// view model as its refresh callback.
        /// </summary>
        private void UpdateModelPreviews()
        {
            if (SelectedPreviewSource.Footprints.IsConfiguredVisible)
            {
                SelectedPreviewSource.Footprints.Show();
            }

            if (SelectedPreviewSource.Symbol.IsConfiguredVisible)
            {
                SelectedPreviewSource.Symbol.Show();
            }

            if (SelectedPreviewSource.SimulationModel.IsConfiguredVisible)
            {
                SelectedPreviewSource.SimulationModel.Show();
            }
        }

        /// <summary>
        /// Footprints and symbol are always shown here. The simulation model may be absent on the
        /// empty source.
        /// </summary>
        public void OnNoPreviewSource()
        {
            NoPreviewSource.Footprints.Show();
            NoPreviewSource.Symbol.Show();
            NoPreviewSource.SimulationModel?.Show();
            PlaceCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Reacts to a change in placement possibility only. For example, stored null with current
        /// false updates the actions and stores false; a later false does nothing until it turns
        /// true.
        /// </summary>
        public void CanPlaceCommandChanged(object sender, EventArgs e)
        {
            var currentState = IsPlacementPossible();

            if (isPlacementPrevState != currentState)
            {
                UpdatePartRequestActions(true);
                isPlacementPrevState = currentState;
            }
        }

        /// <summary>
        /// Default actions are updated only when asked, using the current server connection state.
        /// </summary>
        internal void UpdatePartRequestActions(bool updateDefaultActions = false)
        {
            PartRequestViewModel?.UpdateActions();

            if (updateDefaultActions)
            {
                PartRequestViewModel?.UpdateDefaultActions(IsConnectedToServer);
            }
        }

        /// <summary>
        /// The commands are recomputed before the actions are updated. PropertyChanged is raised
        /// for PartRequestViewModel even though the reference is the same, so bindings read it
        /// again.
        /// </summary>
        internal void UpdateActionsAndCommands()
        {
            UpdateAvailableCommands();
            PartRequestViewModel?.UpdateActions();
            PartRequestViewModel?.UpdateDefaultActions(IsConnectedToServer);
            OnPropertyChanged(nameof(PartRequestViewModel));
        }

        /// <summary>
        /// Returns null until the selected source has a revision GUID. Otherwise it builds a
        /// revision descriptor with the chosen symbol index, the footprint GUID, and whatever
        /// revision info PreLoadRevisionsInfo last stored.
        /// </summary>
        public PlacementDescriptor GetSelectedComponent()
        {
            if (SelectedPreviewSource?.RevisionInfoLoader?.RevisionGuid == null)
            {
                return null;
            }

            return new PlacementDescriptor()
            {
                Guid = SelectedPreviewSource.RevisionInfoLoader.RevisionGuid,
                Type = ComponentDescriptor.ComponentType.Revision,
                VaultGuid = SelectedPreviewSource.SourceGuid,
                SelectedSymbolIndex = SelectedPreviewSource.Symbol.SelectedIndex,
                SelectedFootprintGuid = SelectedPreviewSource.Footprints.SelectedGuid,
                LastRevisionInfo = selectedPreviewRevisionInfo
            };
        }

        /// <summary>
        /// Waits for the revision loader's task so that RevisionGuid is set before the descriptor
        /// is built.
        /// </summary>
        public async Task<PlacementDescriptor> LoadAndGetSelectedComponent()
        {
            var revisionInfoLoader = SelectedPreviewSource?.RevisionInfoLoader;
            if (revisionInfoLoader != null)
            {
                await revisionInfoLoader.GetTask();
            }

            return GetSelectedComponent();
        }

        /// <summary>
        /// Calls the loader once and gives the same task to both view models, so one fetch serves
        /// the links and the summary. Each call starts a new fetch and replaces both.
        /// </summary>
        private void CreateSupplyInfo()
        {
            var getSupplierLinksPresentationAsync = SupplierDataLoader();
            SupplyInfo = new PartSupplierLinksViewModel(getSupplierLinksPresentationAsync, this);
            SupplySummary = new SupplySummaryViewModel(() => GetSupplySummaryAsync(getSupplierLinksPresentationAsync));
        }

        /// <summary>
        /// Returns an empty result when no alternatives manager exists or the part has no id.
        /// Otherwise it sends a request built from the provider info and the part id.
        /// </summary>
        private async Task<AlternativesResult> GetAlternativesAsync()
        {
            if (AlternativesManager == null || string.IsNullOrEmpty(Data.Id))
            {
                return AlternativesResult.Empty;
            }

            var request = AlternativesRequest.Create(Data.ProviderInfo, Data.Id, 10);

            return await AlternativesManager.GetAlternativesAsync(request)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// One AsyncLazy of details is shared by the footprints, symbol, simulation and revision
        /// loaders, so the component details are fetched at most once. Simulation previews come
        /// from those details only when the context option is on; otherwise they are an already
        /// completed empty list.
        /// </summary>
        private PreviewSourceViewModel GetContentVaultPreviewSource()
        {
            if (!Data.ExistsInContentVault())
            {
                return null;
            }

            var contentVaultComponent = new ComponentDescriptor
            {
                Type = ComponentDescriptor.ComponentType.Item,
                Guid = Data.GetContentVaultItemGiud(),
                VaultGuid = ManagedContentVaultId
            };

            // The item descriptor uses the part's content-vault item GUID inside the managed
            // content vault.
            var getDetailsAsync = new AsyncLazy<ComponentDetails>(() => GetDetailsImplAsync(contentVaultComponent));

            var footprintsVM = (FootprintsPreviewViewModel)PreviewViewModelManager.CreateFootprintsPreviewViewModel(
                getDetailsAsync, this, UpdateModelPreviews, StartComponentDragDropCommand, SharedAppearanceViewModel.Instance);

            var symbolVM = (SymbolPreviewViewModel)PreviewViewModelManager.CreateSymbolPreviewViewModel(
                getDetailsAsync, this, UpdateModelPreviews, StartComponentDragDropCommand, SharedAppearanceViewModel.Instance);

            var simulationVM = (SimModelPreviewViewModel)PreviewViewModelManager.CreateSimulationPreviewViewModel(
                new AsyncLazy<IList<SimPreview>>(
                    ParentContext.InternalOptions.ShowSimulationModelPreview
                    ? async () => (await getDetailsAsync).Simulations
                    : () => Task.FromResult<IList<SimPreview>>(new List<SimPreview>())),
                this, UpdateModelPreviews, StartComponentDragDropCommand, SharedAppearanceViewModel.Instance);

            var revisionInfoLoader = new RevisionInfoLoaderViewModel(() => GetRevisionInfoAsync(getDetailsAsync));

            // The source is marked managed and named after the vault name resolved for the same
            // GUID.
            var result = new PreviewSourceViewModel(new PreviewSourceDto
            {
                SourceName = VaultHelper.GetVaultName(ManagedContentVaultId),
                SourceGuid = ManagedContentVaultId,
                IsManaged = true,
                Footprints = footprintsVM,
                Symbol = symbolVM,
                RevisionInfoLoader = revisionInfoLoader,
                SimulationModel = simulationVM,
            });

            return result;
        }

        /// <summary>
        /// Yields zero or one source, as an already completed task.
        /// </summary>
        private Task<IEnumerable<PreviewSourceViewModel>> GetPreviewSources()
        {
            var sourcesList = new List<PreviewSourceViewModel>();

            if (ContentVaultPreviewSource != null)
            {
                sourcesList.Add(ContentVaultPreviewSource);
            }

            return Task.FromResult<IEnumerable<PreviewSourceViewModel>>(sourcesList);
        }

        /// <summary>
        /// The new loader still reuses the row's cached content-vault source, because the Lazy is
        /// not recreated. The empty source is rebuilt and the selection cleared. Loading restarts
        /// only for the active row, and actions are refreshed without the default actions.
        /// </summary>
        public void OnVaultsUpdated()
        {
            ComponentBrief.PreviewSourcesLoader =
                new PreviewSourcesLoaderViewModel(GetPreviewSources, this);

            NoPreviewSource = GetEmptyPreviewSource();
            SelectedPreviewSource = null;

            if (IsActive)
            {
                ComponentBrief.PreviewSourcesLoader.Start();
            }

            UpdatePartRequestActions();
        }

        #endregion

        #region Alternatives

        private void StartLoadAlternatives()
        {
            Alternatives.Start();
        }

        #endregion

        #region Highlighting

        /// <summary>
        /// Queued at Input priority on the context's dispatcher. Nothing happens when no highlight
        /// service is registered in the row's container.
        /// </summary>
        private void DoHighlight()
        {
            ParentContext.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, (Action)(() =>
            {
                HighlightService?.SetText(ParentContext.TextToHighlight);
            }));
        }

        #endregion

        #region Menu Actions

        /// <summary>
        /// A details URL from a non-Octopart source is used as is. An Octopart URL gets UTM source
        /// and medium parameters added. Without a details URL, one is built from the manufacturer
        /// and part number.
        /// </summary>
        private static string GetOctopartUrl(ManufacturerPart part)
        {
            if (!string.IsNullOrEmpty(part.DetailsUrl))
            {
                if (part.PartSourceType != PartSourceType.Octopart)
                {
                    return part.DetailsUrl;
                }

                const string Source = "melnotro_designer";
                const string Medium = "melnotro_designer_mps";

                return OctopartApi.AddUtmParameters(part.DetailsUrl, Source, Medium);
            }

            return OctopartApi.GetOctopartUrl(part.Manufacturer, part.PartNumber);
        }

        /// <summary>
        /// The menu option passes a null URL, which falls back to the part's details page.
        /// </summary>
        private void NavigateToPart(string navigateUrl)
        {
            PartSearchAnalytics.TrackAction(PartSearchAnalytics.ActionType.ManufacturerNavigate);

            UriUtils.NavigateUrl(navigateUrl ?? GetOctopartUrl(Data));
        }

        /// <summary>
        /// Holding either Ctrl key keeps the supplier link selection, so a Ctrl-click does not
        /// clear it.
        /// </summary>
        private bool CanResetSelection() => !Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl);
        public void ResetSelection()
        {
            if (CanResetSelection())
            {
                SupplyInfo.ClearSelection(null);
            }
        }

        #endregion

        #region Export commands actions

        /// <summary>
        /// Meant for a using block, as in PlaceComponentAsync, so the busy indicator is tied to the
        /// block's lifetime.
        /// </summary>
        private BusyScope Busy()
        {
            return new BusyScope(BusyIndicator);
        }

        /// <summary>
        /// Requires a row handle. The expand event is raised first, with the current visibility,
        /// and supplier links start loading only when visible.
        /// </summary>
        private void ToggleSupplyInfo(RowData rowData)
        {
            int rowHandle = rowData.RowHandle.Value;
            RowExpandAcquired?.Invoke(this, new RowExpandEventArgs(rowHandle, IsSupplyInfoVisible));

            if (IsSupplyInfoVisible)
            {
                SupplyInfo.Start();
            }
        }

        /// <summary>
        /// Needs a selected source, an available placement service, and placement allowed for that
        /// source's vault.
        /// </summary>
        private bool IsPlacementPossible() =>
            (SelectedPreviewSource != null) &&
            ComponentPlacer.IsServiceAvailable() &&
            ComponentPlacer.IsPlacementPossible(SelectedPreviewSource.SourceGuid);

        /// <summary>
        /// ConfigureAwait(true) keeps each continuation on the UI thread, where the view models are
        /// read. The start time is taken before the revision load and stored on the descriptor. A
        /// missing loader, descriptor or placement info ends quietly, while any exception is shown
        /// to the user.
        /// </summary>
        private async Task PlaceComponentAsync()
        {
            try
            {
                var revisionLoader = SelectedPreviewSource?.RevisionInfoLoader;
                if (revisionLoader == null)
                {
                    return;
                }

                using (Busy())
                {
                    var startTime = DateTime.Now;
                    await revisionLoader.LoadAsync(null)
                        .ConfigureAwait(true);

                    var descriptor = GetSelectedComponent();
                    if (descriptor == null)
                    {
                        return;
                    }

                    descriptor.PlaceStartTime = startTime;
                    var placementInfo =
                        await ComponentService.GetPlacementInfoAsync(descriptor)
                            .ConfigureAwait(true);
                    if (placementInfo == null)
                    {
                        return;
                    }

                    await ComponentPlacer.PlaceAsync(placementInfo)
                        .ConfigureAwait(true);
                }
            }
            catch (Exception e)
            {
                e.ShowException();
            }
        }

        /// <summary>
        /// An empty path opens the part's own datasheet URL instead.
        /// </summary>
        private void NavigateDatasheetUrl(string path)
        {
            PartSearchAnalytics.TrackAction(PartSearchAnalytics.ActionType.DatasheetClick);
            UriUtils.NavigateUrl(!string.IsNullOrEmpty(path) ? path : this.Data.GetDatasheetUrl());
        }

        /// <summary>
        /// The descriptor is taken at mouse-down and may be null when no revision is selected.
        /// </summary>
        private void StartComponentDragDrop(MouseButtonEventArgs eventArgs)
        {
            var info = new ComponentDragDropInfo
            {
                EventArgs = eventArgs,
                Source = new ComponentDragDropSource(BusyIndicator, null, GetSelectedComponent())
            };
            DragDropManager.LeftMouseButtonDown(info);
        }

        /// <summary>
        /// The selection is copied at mouse-down, so the drag image and URIs reflect it even if the
        /// selection changes later.
        /// </summary>
        private void StartDatasheetsDragDrop(MouseButtonEventArgs eventArgs)
        {
            if (!Datasheets.SelectedItems.Any())
            {
                return;
            }

            var datasheetsInfoItems = Datasheets.SelectedItems
                .Select(x => new {
                    AbsoluteUri = x.Uri.AbsoluteUri,
                    DisplayName = x.DisplayName})
                .ToList();

            var info = new DatasheetsDragDropInfo
            {
                EventArgs = eventArgs,
                Source = new DatasheetsDragDropSource(BusyIndicator, () =>
                        {
                            var datasheetsNames = datasheetsInfoItems.Select(d => d.DisplayName).ToList();
                            return new DatasheetsDragDropPainter().DrawDragImage(datasheetsNames);
                        },
                        datasheetsInfoItems.Select(d => d.AbsoluteUri))
            };

            DragDropManager.LeftMouseButtonDown(info);
        }

        private void StartParametersDragDrop(MouseButtonEventArgs eventArgs)
        {
            if (!Parameters.SelectedItems.Any())
            {
                return;
            }

            // Keys are parameter names; two selected parameters with the same Name make
            // ToDictionary throw ArgumentException.
            var nameValuePairs = Parameters.SelectedItems.ToDictionary(item => item.Name, item => item.Value);
            Func<System.Drawing.Bitmap> drawDragImage = () => new ParametersDragDropPainter().DrawDragImage(nameValuePairs);
            var info = new ParametersDragDropInfo
            {
                EventArgs = eventArgs,
                Source = new ParametersDragDropSource(BusyIndicator, drawDragImage, nameValuePairs)
            };
            DragDropManager.LeftMouseButtonDown(info);
        }

        #endregion

        #region Open Datasheet

        /// <summary>
        /// The path is ignored. The command is enabled whenever the part has a datasheet.
        /// </summary>
        private bool CanOpenDatasheet(string path)
        {
            return Data.HasDatasheet();
        }

        #endregion

        #region Actions for copy components 

        private void CopyToClipboard()
        {
            // Copies the part number and then the manufacturer, separated by a space, so part X1
            // from maker M gives "X1 M".
            Clipboard.SetDataObject($"{Data.PartNumber} {Data.Manufacturer}");
        }

        #endregion

        #region Message Handlers

        /// <summary>
        /// Only presentation option changes rebuild supply data. A new loader task is created and
        /// both loads restart, and the brief is pointed at the new summary.
        /// </summary>
        private void OnSearchSettingsUpdatedMessage(SearchSettingsUpdatedMessage msg)
        {
            if (msg.PresentationOptionsUpdated)
            {
                CreateSupplyInfo();
                SupplyInfo.Start();
                ComponentBrief.SupplySummaryLoader = SupplySummary;
                SupplySummary.Start();
            }
        }

        private string GetParameterValue(string key)
        {
            if (Data.Parameters == null)
            {
                return null;
            }

            return Data.Parameters.TryGetValue(key, out var value) ? value : string.Empty;
        }

        #endregion

        #region Navigate to part menu item

        /// <summary>
        /// A single option with a null URL, so NavigateToPart falls back to the details URL.
        /// </summary>
        private List<NavigateOption> GetNavigateOptions()
        {
            return new List<NavigateOption>
            {
                new NavigateOption(Strings.OpenInOctopart, null, NavigateToPartCommand),
            };
        }

        private void OnAlternativesCleared(object o, EventArgs e)
        {
            AlternativesFetched = false;
        }

        private void OnNavigateOptionsChanged(object o, EventArgs e)
        {
            RaisePropertyChanged(nameof(NavigateToPartOptions));
        }

        /// <summary>
        /// async void; the lifecycles are initialized after the flag is set, and OnLifecyclesLoaded
        /// then copies them into the status view.
        /// </summary>
        private async void OnAlternativesLoaded(object o, EventArgs e)
        {
            AlternativesFetched = true;
            await Parameters.ExtraData.InitializeLifecycles();
        }

        private void OnLifecyclesLoaded(object o, EventArgs e)
        {
            // A new collection is built from the extra data each time, replacing the previous
            // list.
            LifecycleStatus.LifecycleStatusView.Lifecycles = new ObservableCollection<ProviderPartLifecycleInfo>(Parameters.ExtraData.Lifecycles);
        }

        #endregion
    }
}
