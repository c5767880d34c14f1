/*
 * View model that wraps an IActiveBomManager for one project and exposes its bill-of-materials
 * rows, parameters, options, totals, issues and variations to the UI. The manager is created
 * lazily from the project and its optional PCB document, and is recreated when the PCB reference
 * changes. Option setters write into Manager.Options, then ask the manager for a schema update or
 * a full update and signal Changing, whose callback runs Update to rebuild Items and the dependent
 * collections from Manager.Schema. Supplier data and part extra data (with health checks) are
 * fetched by two async runs, each with its own cancellation source so that a new refresh cancels
 * the older run. Failures set RefreshFailed and are filtered by OnRefreshException and a list of
 * HTTP status codes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Contracts.Common.Model;
using Melnotro.ActiveBOM.Contracts.Remote.Services.Common;
using Melnotro.ActiveBOM.Options;
using Melnotro.ActiveBOM.Server.Comments;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.ActiveBOM.Server.EdpCommon;
using Melnotro.ActiveBOM.Server.Model;
using Melnotro.ActiveBOM.Server.Validation;
using Melnotro.ActiveBOM.Solutions;
using Melnotro.ActiveBOM.Validation;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Common.UI.Utils;
using Melnotro.BOM.Export.Contracts.States;
using Melnotro.BOM.Factory;
using Melnotro.BOM.Options;
using Melnotro.BOM.Options.Link;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.Schema;
using Melnotro.BOM.SupplyChain.Model.Catalog;
using Melnotro.BOM.Validation;
using static Melnotro.BOM.WorkspaceDocumentKeeper;
using Melnotro.Controls.Wpf;
using DXP;
using RT_Workspace;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    /// <summary>
    /// Owns the Items tree built from the manager's schema. Public mutators funnel into
    /// OnCatalogChanged, OnNeedUpdate or OnOptionsChanged, and these lead back to Update through
    /// the Changing object.
    /// </summary>
    public class BillOfMaterials : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Static, so it is shared by every instance: once a DisabledNetworkActivityException or
        /// NoSuppliersInstalledException type has been shown to the user, later exceptions of that
        /// type or a subtype are swallowed without a message.
        /// </summary>
        private static readonly HashSet<Type> suppressedExceptionTypes = new HashSet<Type>();

        /// <summary>
        /// Non-system parameter definitions keyed by name. Update refills this map from
        /// Manager.Schema, and ParameterByName and Parameters expose it.
        /// </summary>
        private readonly Dictionary<string, IBomParameterDefinition> parameters;
        /// <summary>
        /// Reset by OnSourcePcbChanged so that the next access to Manager builds a manager for the
        /// new PCB document.
        /// </summary>
        private readonly ResettableLazy<IActiveBomManager> managerLazy;

        /// <summary>
        /// Belongs to the supplier-data run currently in progress; a new run replaces it, and a
        /// finished run clears it only while it is still its own.
        /// </summary>
        private CancellationTokenSource runningSupplierDataUpdateCancellation;
        /// <summary>
        /// Non-null and not completed while a supplier update is in progress, which is what
        /// IsUpdatingSupplierData tests.
        /// </summary>
        private Task<IAggregateUpdateResult> runningSupplierDataUpdate;
        /// <summary>
        /// Set to the time of the last CompileSourceDocumentsIfNeeded call and compared with the
        /// PCB's modified date to decide whether to compile again.
        /// </summary>
        private DateTime? sourceDocumentsLastModifiedDate;
        private DocumentHandle? projectHandle;

        /// <summary>
        /// Set directly from the async runs without a change notification; GetIsReady raises the
        /// RefreshFailed notification when it finds this flag set.
        /// </summary>
        private bool refreshFailed;

        /// <summary>
        /// Non-null only while an extra-data run is active; cancelling sets it to null, so
        /// IsUpdatingExtraData turns false at once.
        /// </summary>
        private CancellationTokenSource runningUpdatePartExtraDataCancellation;

        /// <summary>
        /// Wraps an existing manager: the project is null, initialization runs right away, and
        /// CreateBomManager returns this manager unchanged.
        /// </summary>
        public BillOfMaterials(ActiveBomManager source)
            : this(null, true, source)
        {
        }

        public BillOfMaterials(IProject project, bool initializeOnCreation = true) : this(project, initializeOnCreation, null)
        {
        }

        BillOfMaterials(IProject project, bool initializeOnCreation, ActiveBomManager specificManager)
        {
            // The callback handed to Changing rebuilds the view model through Update, and is
            // skipped once Dispose has set IsDisposed.
            Changing = new BeginEndUpdate<BillOfMaterials>(this, (a, b) =>
            {
                if (IsDisposed)
                {
                    return;
                }

                Update();
            });

            // Stored as a handle through SingleInstance.KeepProject; the getter resolves the
            // handle again on each read.
            Project = project;

            parameters = new Dictionary<string, IBomParameterDefinition>();
            Items = new ObservableCollectionEx<BomItem>();
            Items.CollectionChanged += (a, b) => OnPropertyChanged("Items");
            Comments = new BomCommentsController(() => Project);

            Totals = new BomTotals(this);
            Totals.Changed += (a, b) => OnPropertyChanged("Totals");


            // Starts out without engine options; LoadFromFile later fills it from
            // Manager.Options.CheckOptions.
            ValidationSettings = new BomValidationSettingsStorage(null);
            // Pushes each change of the validation settings back into the manager's check options,
            // so the engine and this storage stay in step.
            ValidationSettings.Changed += (a, b) => Manager.Options.CheckOptions.Set(ValidationSettings.AsEngineOptions);

            Issues = new BomIssueSet(this, ValidationSettings);

            // Given a delegate rather than the manager itself, so the set always reads the current
            // Manager, even after OnSourcePcbChanged has replaced it.
            Variations = new BomVariationsSet(() => Manager);

            SourcePcb = new ProjectDocumentReference(() => Project, "PCB", true)
            {
                DocFileName = ""
            };
            SourcePcb.Changed += (a, b) => OnSourcePcbChanged();

            // The factory delegate captures specificManager, so a reset during OnSourcePcbChanged
            // returns that same instance when one was passed in.
            managerLazy = new ResettableLazy<IActiveBomManager>(() => CreateBomManager(specificManager));

            // First read of Manager, which creates it. A null or empty currency falls back to USD.
            if (string.IsNullOrEmpty(Manager.Options.Currency))
            {
                Manager.Options.Currency = "USD";
            }

            // A name counts as unique only when no schema parameter definition and no custom
            // column (compared by Item1) uses it.
            ParameterNameUniqueness = new NameUniqueness(
                name =>
                Manager.Schema.ParameterDefinitions.All(p => p.Name != name)
                && Manager.Options.CustomColumns.All(c => c.Item1 != name));

            // With initializeOnCreation false, Items stays empty and Initialized stays false until
            // Update runs through a Changing callback.
            if (initializeOnCreation)
            {
                Update();
            }
        }

        public BomCommentsController Comments { get; }

        public ObservableCollectionEx<BomItem> Items { get; }
        public BomTotals Totals { get; }
        public BomIssueSet Issues { get; }
        public BomVariationsSet Variations { get; }

        internal bool IsLoadingSuppliersData { get; set; }

        /// <summary>
        /// Set true at the end of each Update, after Items and the parameter map have been filled.
        /// </summary>
        public bool Initialized { get; private set; }

        public BeginEndUpdate<BillOfMaterials> Changing { get; }

        public IProject Project
        {
            get => SingleInstance.GetProject(projectHandle);
            private set => projectHandle = SingleInstance.KeepProject(value);
        }

        public ProjectDocumentReference SourcePcb { get; }

        /// <summary>
        /// Unlike most option setters, this one and Currency raise no change notification of their
        /// own; they only call OnOptionsChanged.
        /// </summary>
        public int ProductionQuantity
        {
            get => Manager.Options.ProductionQuantity;
            set
            {
                Manager.Options.ProductionQuantity = value;
                OnOptionsChanged();
            }
        }

        public string Currency
        {
            get => Manager.Options.Currency;
            set
            {
                Manager.Options.Currency = value;
                OnOptionsChanged();
            }
        }

        public bool IncludeNotFitted
        {
            // The manager stores this option in a non-bool form; IncludeNotFittedHelper converts
            // it in both directions.
            get => IncludeNotFittedHelper.ToBool(Manager.Options.IncludeNotFitted);
            set
            {
                var val = IncludeNotFittedHelper.FromBool(value);
                // Compared in the stored form, so setting the value it already has triggers
                // neither a notification nor a schema update.
                if (Manager.Options.IncludeNotFitted == val)
                {
                    return;
                }
                Manager.Options.IncludeNotFitted = val;
                OnPropertyChanged(nameof(IncludeNotFitted));
                OnOptionsChanged();
            }
        }

        public bool IncludePcbParameters
        {
            get => Manager.Options.IncludePcbParameters;
            set
            {
                if (Manager.Options.IncludePcbParameters == value)
                {
                    return;
                }
                Manager.Options.IncludePcbParameters = value;
                OnPropertyChanged(nameof(IncludePcbParameters));
                OnOptionsChanged();
            }
        }

        public bool IncludeVaultParameters
        {
            get => Manager.Options.IncludeVaultParameters;
            set
            {
                if (Manager.Options.IncludeVaultParameters == value)
                {
                    return;
                }
                Manager.Options.IncludeVaultParameters = value;
                OnPropertyChanged(nameof(IncludeVaultParameters));
                OnOptionsChanged();
            }
        }

        public bool IncludeDatabaseParameters
        {
            get => Manager.Options.IncludeDbParameters;
            set
            {
                if (Manager.Options.IncludeDbParameters == value)
                {
                    return;
                }
                Manager.Options.IncludeDbParameters = value;
                OnPropertyChanged(nameof(IncludeDatabaseParameters));
                OnOptionsChanged();
            }
        }

        public bool IncludeDocumentParameters
        {
            get => Manager.Options.IncludeDocumentParameters;
            set
            {
                if (Manager.Options.IncludeDocumentParameters == value)
                {
                    return;
                }
                Manager.Options.IncludeDocumentParameters = value;
                OnPropertyChanged(nameof(IncludeDocumentParameters));
                OnOptionsChanged();
            }
        }

        public bool IncludeCloudParameters
        {
            get => Manager.Options.IncludeCloudParameters;
            set
            {
                if (Manager.Options.IncludeCloudParameters == value)
                {
                    return;
                }
                Manager.Options.IncludeCloudParameters = value;
                OnPropertyChanged(nameof(IncludeCloudParameters));
                OnOptionsChanged();
            }
        }

        public int SolutionsPerItem
        {
            get => Manager.Options.SolutionsPerItem;
            set
            {
                Manager.Options.SolutionsPerItem = value;
                OnPropertyChanged(nameof(SolutionsPerItem));
                OnOptionsChanged();
            }
        }

        public int SuppliersPerSolution
        {
            get => Manager.Options.SuppliersPerSolution;
            set
            {
                Manager.Options.SuppliersPerSolution = value;
                OnPropertyChanged(nameof(SuppliersPerSolution));
                OnOptionsChanged();
            }
        }

        public ActiveBomViewMode ViewMode
        {
            get => Manager.Options.ViewMode;
            set
            {
                Manager.Options.ViewMode = value;
                // Switching the view mode clears the group order, so a grouping from the previous
                // mode is not carried over.
                Manager.Options.GroupOrder.Set("");

                // The notification and the options update both run inside one Changing block.
                using (Changing.BeginEnd())
                {
                    OnPropertyChanged(nameof(ViewMode));
                    OnOptionsChanged();
                }
            }
        }

        public bool FilterOutRiskySolutions
        {
            get => Manager.Options.FilterOutRiskySolutions;
            set
            {
                Manager.Options.FilterOutRiskySolutions = value;
                OnPropertyChanged(nameof(FilterOutRiskySolutions));
                OnOptionsChanged();
            }
        }

        public DesignatorGroupingType DesignatorGrouping
        {
            get => Manager.Options.DesignatorGrouping;
            set
            {
                Manager.Options.DesignatorGrouping = value;
                OnPropertyChanged(nameof(DesignatorGrouping));
                OnOptionsChanged();
            }
        }

        public BomValidationSettingsStorage ValidationSettings { get; }

        public bool IsDisposed { get; private set; }

        public IEnumerable<Tuple<string, BomGroupParameterState>> GroupParameters
        {
            get => Manager.Options.GroupParameters;
            set
            {
                // Materialized with ToList before it is stored. The true argument asks
                // OnOptionsChanged for a full Manager.Update instead of a schema-only update.
                Manager.Options.GroupParameters.Set(value.ToList());
                OnPropertyChanged(nameof(GroupParameters));
                OnOptionsChanged(true);
            }
        }

        public IEnumerable<Tuple<string, string>> ManufacturerLinkParameters
        {
            get => Manager.Catalog.ManufacturerLinkParameters;
            set
            {
                Manager.Catalog.ManufacturerLinkParameters.Set(value.ToList());
                OnOptionsChanged();
            }
        }

        public string Filter
        {
            get => Manager.Options.Filter;
            set
            {
                Manager.Options.Filter = value;
                // Also saved per view mode, keyed by the current ViewMode, besides the active
                // filter.
                Manager.Options.Filters[ViewMode] = value;
                OnOptionsChanged();
            }
        }

        /// <summary>
        /// True while either background run is active. GetIsReady and CancelUpdatingSuppliers both
        /// check it.
        /// </summary>
        public bool IsUpdatingSuppliers => IsUpdatingSupplierData || IsUpdatingExtraData;

        public bool IsUpdatingSupplierData => runningSupplierDataUpdate != null && !runningSupplierDataUpdate.IsCompleted;

        /// <summary>
        /// Tests cancellation rather than task completion: CancelUpdatePartExtraData nulls the
        /// source, and the run's finally block clears it when the run ends.
        /// </summary>
        public bool IsUpdatingExtraData => runningUpdatePartExtraDataCancellation != null && !runningUpdatePartExtraDataCancellation.IsCancellationRequested;

        public bool RefreshFailed
        {
            get => refreshFailed;
            set => Set(ref refreshFailed, value);
        }

        /// <summary>
        /// Matches the text form "code (Name)". For example, 502 gives "502 (BadGateway)", one of
        /// the three patterns HandleHttpRequestError searches for.
        /// </summary>
        private readonly string httpMessageNotSuccessStatusCodeFormat = "{0} ({1})";

        /// <summary>
        /// FaultExceptions whose message names any of these statuses make the refresh report false
        /// instead of rethrowing.
        /// </summary>
        private readonly System.Net.HttpStatusCode[] suppressedHttpErrors = new[]
        {
            HttpStatusCode.InternalServerError,
            HttpStatusCode.BadGateway,
            HttpStatusCode.BadRequest,
            HttpStatusCode.GatewayTimeout,
            HttpStatusCode.RequestTimeout,
            HttpStatusCode.Forbidden,
            HttpStatusCode.Unauthorized
        };

        /// <summary>
        /// Returns true when the exception is handled here and false for any type not listed.
        /// Server and supply-chain errors are dropped silently when there is no connection and
        /// shown when connected; network-disabled and no-supplier errors are shown once per
        /// exception type.
        /// </summary>
        public static bool OnRefreshException(Exception e)
        {
            if (e is BomServerException || e is SupplyChainException)
            {
                if (!IsConnectedToServer())
                {
                    return true;
                }
            }
            else if (e is DisabledNetworkActivityException || e is NoSuppliersInstalledException)
            {
                // IsInstanceOfType also matches subclasses, so a recorded base type suppresses its
                // derived exceptions as well.
                if (suppressedExceptionTypes.Any(suppressed =>
                    suppressed.IsInstanceOfType(e)))
                {
                    return true;
                }

                // Recorded before the message box appears, so the next exception of this type is
                // suppressed even if the box is still open.
                suppressedExceptionTypes.Add(e.GetType());
            }
            else
            {
                return false;
            }

            // The refresh may finish away from the UI thread, so the message box is shown
            // synchronously through the application dispatcher.
            Application.Current.Dispatcher.Invoke(new Func<MessageBoxResult>(() => Melnotro.Controls.Wpf.MessageBox.Show(
                e.Message, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning)));

            return true;
        }

        /// <summary>
        /// Returns false together with a status text while a run is active or after a failed
        /// refresh; otherwise it returns true and sets comment to null. An active run is checked
        /// first, so it hides a failure.
        /// </summary>
        public bool GetIsReady(out string comment)
        {
            if (IsUpdatingSuppliers)
            {
                comment = "🌐 Loading data...";
                return false;
            }

            // Raises the notification that the async runs skipped when they set the field
            // directly.
            if (refreshFailed)
            {
                OnPropertyChanged("RefreshFailed");
                comment = "Failed to pull data";
                return false;
            }

            comment = null;
            return true;
        }

        public NameUniqueness ParameterNameUniqueness { get; }

        /// <summary>
        /// Cancels a supplier run in progress, then starts a new one for the whole manager, since a
        /// null item list means all items.
        /// </summary>
        public async Task<bool> RefreshSuppliersAsync()
        {
            CancelUpdatingSuppliers();

            return await UpdatingSuppliersAsync(null);
        }

        /// <summary>
        /// Runs without forceRefresh, so the provider may keep data it already holds.
        /// </summary>
        public async Task<bool> RefreshPartExtraDataAsync()
        {
            CancelUpdatePartExtraData();
            return await UpdatePartExtraDataAsync(false);
        }

        /// <summary>
        /// A full refresh: clears the failure flag, updates the manager, cancels both runs, then
        /// starts the supplier and extra-data runs together and waits for both. A null items
        /// argument refreshes every item; any other sequence is reused as a list or copied into
        /// one.
        /// </summary>
        public async Task RefreshAsync(IEnumerable<BomItem> items = null)
        {
            RefreshFailed = false;
            OnNeedUpdate();

            CancelRefresh();

            var tasks = new List<Task<bool>>
                {
                    UpdatingSuppliersAsync(items as IList<BomItem> ?? items?.ToList()),
                    UpdatePartExtraDataAsync(true)
                };
            // ConfigureAwait(true) resumes on the captured context, which is normally the UI
            // thread.
            await Task.WhenAll(tasks).ConfigureAwait(true);
        }

        /// <summary>
        /// True only when the cell value is null or the provider's "not available" placeholder, the
        /// field has a provider alias, and an extra-data run is active.
        /// </summary>
        internal bool IsLoadingExtraData(string filedName, object value)
        {
            if (value != null && !value.ToString().Equals(Manager.Catalog.PartExtraDataProvider.ValueNotAvailablePlaceholderString))
            {
                return false;
            }

            if (string.IsNullOrEmpty(Manager.Catalog.PartExtraDataProvider.GetParameterAlias(filedName)))
            {
                return false;
            }

            return IsUpdatingExtraData;
        }

        /// <summary>
        /// Cancels the supplier run only when IsUpdatingSuppliers is true, while the extra-data run
        /// is cancelled unconditionally.
        /// </summary>
        private void CancelRefresh()
        {
            CancelUpdatingSuppliers();
            CancelUpdatePartExtraData();
        }

        public IEnumerable<IBomParameterDefinition> Parameters => ParameterByName.Values;

        public IReadOnlyDictionary<string, IBomParameterDefinition> ParameterByName => parameters;

        public IEnumerable<string> Variants => Manager.Repository.Variants;

        public event EventHandler Loaded;

        public event EventHandler Changed;

        public event EventHandler OuterDataArrived;

        public event EventHandler Modified;

        /// <summary>
        /// Reading this property first creates the manager through CreateBomManager; after
        /// OnSourcePcbChanged resets the lazy value, the next read creates it again.
        /// </summary>
        public IActiveBomManager Manager => managerLazy.Value;

        /// <summary>
        /// Gets a fresh GUID id and a numbered default name, then is inserted with a zero-quantity
        /// instance. See ApplyDefaultsTo.
        /// </summary>
        public BomItem AddNewCustomItem()
        {
            var catalogItem = CreateCatalogItem(BomItemType.Custom);

            ApplyDefaultsTo(catalogItem, "Custom item", BomItemType.Custom);

            return InsertItem(catalogItem.AsActiveBom());
        }

        public BomItem AddNewCustomRow()
        {
            var catalogItem = CreateCatalogItem(BomItemType.Extra_Row);

            ApplyDefaultsTo(catalogItem, "Custom row", BomItemType.Extra_Row);

            return InsertItem(catalogItem.AsActiveBom());
        }

        /// <summary>
        /// Attaches a new vault-backed alternate to the parent's catalog item and loads its
        /// supplier data synchronously. It returns the matching row from the flattened Items, or
        /// null when no row refers to the new catalog item.
        /// </summary>
        public BomItem AddAlternateItem(BomItem parentItem, string vaultGuid, string itemGuid, string revisionGuid)
        {
            var catalogItem = Manager.Catalog.Factory.CreateAlternateItem(parentItem.CatalogItem);

            // The UniqueId is derived from the vault item and revision GUIDs, so the same revision
            // always maps to the same id, which GetCatalogItemWithSameAlternate and
            // GetFirstMatchingAlternateItem rely on.
            catalogItem.SetVaultGuids(vaultGuid, itemGuid, revisionGuid);
            catalogItem.UniqueId = Manager.Catalog.UniqueIdForVaultComponent(itemGuid, revisionGuid);

            parentItem.CatalogItem.AlternateItems.Add(catalogItem);

            using (LongOperation.BeginEnd())
            {
                catalogItem.UpdateSupplierData();
            }

            OnCatalogChanged();

            // Searched with BomExtensions.Flatten, so nested child rows are included as well as
            // top-level ones.
            return BomExtensions.Flatten(Items)
                                .Where(i => i.Component.CatalogItem == catalogItem)
                                .ToList()
                                .FirstOrDefault();
        }

        /// <summary>
        /// Lazy query over the catalog: it runs when enumerated and compares ids case-insensitively
        /// against the id derived from the given GUIDs.
        /// </summary>
        public IEnumerable<IActiveBomCatalogItem> GetCatalogItemWithSameAlternate(string itemGuid,
            string revisionGuid)
        {
            var uniqueId = Manager.Catalog.UniqueIdForVaultComponent(itemGuid, revisionGuid);
            return Manager.Catalog.Items.Where(s =>
                s.AlternateItems.Any(c => c.UniqueId.Equals(uniqueId, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Searches every catalog item's alternates and returns the first whose id matches
        /// case-insensitively, or null when none does.
        /// </summary>
        public IBomCatalogItem GetFirstMatchingAlternateItem(
            string itemGuid,
            string revisionGuid)
        {
            var uniqueId = Manager.Catalog.UniqueIdForVaultComponent(itemGuid, revisionGuid);
            return Manager.Catalog.Items
                .SelectMany(item => item.AlternateItems)
                .FirstOrDefault(alt => string.Equals(alt.UniqueId, uniqueId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Numbered with the "Custom item" prefix, but the count only includes Vault items. The
        /// GUID id set by CreateCatalogItem is then replaced by the vault-derived id.
        /// </summary>
        public BomItem AddNewVaultItem(string vaultGuid, string itemGuid, string revisionGuid)
        {
            var catalogItem = CreateCatalogItem(BomItemType.Vault);

            ApplyDefaultsTo(catalogItem, "Custom item", BomItemType.Vault);

            catalogItem.SetVaultGuids(vaultGuid, itemGuid, revisionGuid);
            catalogItem.UniqueId = Manager.Catalog.UniqueIdForVaultComponent(itemGuid, revisionGuid);

            return InsertItem(catalogItem);
        }

        /// <summary>
        /// Everything runs inside one Changing block: the item is added, the schema is refreshed,
        /// an instance is created if requested, supplier data is optionally fetched, and the
        /// manager is fully updated.
        /// </summary>
        internal BomItem InsertItem(IActiveBomCatalogItem catalogItem, bool createInstance = true,
            bool updateSupplierData = false)
        {
            using (Changing.BeginEnd())
            {
                Manager.Catalog.Items.Add(catalogItem);

                OnCatalogChanged();

                if (createInstance)
                {
                    // The new instance gets quantity 0, so the first later InstantiateItem call
                    // reuses it instead of adding a second one.
                    InstantiateItem(catalogItem, true);
                }

                if (updateSupplierData)
                {
                    using (LongOperation.BeginEnd())
                    {
                        catalogItem.UpdateSupplierData();
                        // Raised here because supplier data was fetched synchronously, outside the
                        // async supplier run that usually raises it.
                        OuterDataArrived?.Invoke(this, EventArgs.Empty);
                    }
                }

                OnNeedUpdate();
            }

            // This lookup runs after the Changing block has closed and searches Items as they
            // stand at that point; it returns null when no row holds the catalog item.
            return BomExtensions.Flatten(Items).Where(i => i.Component.CatalogItem == catalogItem).ToList()
                .FirstOrDefault();
        }

        internal void NotifyItemChanged(BomItem item)
        {
            OnCatalogChanged();
        }

        /// <summary>
        /// A manager passed to the constructor is returned as it is and gets no
        /// OptionsPropertyChanged subscription. Otherwise the factory builds a manager for the
        /// project alone, or for the project together with its PCB document when one is set.
        /// </summary>
        private IActiveBomManager CreateBomManager(ActiveBomManager specificManager)
        {
            if (specificManager != null)
            {
                return specificManager;
            }

            var manager = (SourcePcb.Document != null ?
                              ActiveBomManagerFactory.Instance.GetManagerForProjectPcb(Project, SourcePcb.Document) :
                              ActiveBomManagerFactory.Instance.GetManagerForProject(Project));

            manager.OptionsPropertyChanged += OnBomManagerOptionsPropertyChanged;

            return manager;
        }

        /// <summary>
        /// Only a "VisibleOrder" change reacts here, by checking whether newly visible columns need
        /// extra data that has not been loaded.
        /// </summary>
        private void OnBomManagerOptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "VisibleOrder")
            {
                UpdatePartExtraDataIfNeeded();
            }
        }

        private void OnModified()
        {
            Modified?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only custom rows can be deleted, and an alternative item only in the All view mode.
        /// </summary>
        public bool CanDeleteItem(BomItem item)
        {
            return item != null && item.IsCustom && (!item.IsAlternativeItem || ViewMode == ActiveBomViewMode.All);
        }

        //item that's going to be added
        private void ApplyDefaultsTo(IBomCatalogItem target, string prefix, BomItemType itemType)
        {
            // The number is the count of existing items of the same type plus one. With two Custom
            // items in the catalog, the new one is named "Custom item 3" in both Comment and
            // DesignItemId.
            var count = Manager.Catalog.Items.Count(c => c.ItemType == itemType);
            var name = $"{prefix} {count + 1}";
            target.Comment = name;
            target.DesignItemId = name;
        }

        private IActiveBomCatalogItem CreateCatalogItem(BomItemType itemType)
        {
            var catalogItem = Manager.Catalog.Factory.CreateItem(Manager.Catalog, itemType);

            // Each new item gets a random GUID string as its UniqueId; vault and alternate paths
            // replace it afterwards.
            catalogItem.UniqueId = Guid.NewGuid().ToString();

            return catalogItem;
        }

        /// <summary>
        /// Reuses the first instance whose quantity is 0 by setting it to 1. Only when none exists
        /// does it add a new instance, with quantity 0 or 1 depending on withZeroQuantity.
        /// </summary>
        private IActiveBomCatalogItemInstance InstantiateItem(IActiveBomCatalogItem catalogItem,
            bool withZeroQuantity = false)
        {
            // CreateInstances(item, 3) on a freshly inserted item: the first call turns the
            // zero-quantity placeholder into 1, and the next two calls add new instances with
            // quantity 1.
            var zeroQuantityItemInstance = catalogItem
                .ItemInstances
                .FirstOrDefault(i => i.Quantity == 0);

            IActiveBomCatalogItemInstance result;

            if (zeroQuantityItemInstance != null)
            {
                zeroQuantityItemInstance.Quantity = 1;
                result = zeroQuantityItemInstance;
            }
            else
            {
                result = Manager.Catalog.Factory.CreateItemInstance(catalogItem);

                result.Quantity = withZeroQuantity ? 0 : 1;

                catalogItem.ItemInstances.Add(result);
            }

            OnCatalogChanged();
            return result;
        }

        /// <summary>
        /// When columns backed by extra data become visible, every provider check that reads any of
        /// those parameters is raised to Report unless it is already at Report or Warning.
        /// </summary>
        private void EnableExtraChecksForExtraParameters(IEnumerable<IPartExtraParameterDefinition> parameters)
        {
            // Does nothing for a null or empty sequence.
            if (parameters.NullOrNothing())
            {
                return;
            }

            // Collected into a set, so each check's parameter ids can be tested with quick
            // lookups.
            var parameterIds = parameters.Select(parameter => parameter.Id).ToHashSet();

            var checksToEnable = new List<IExtraCheck>();
            foreach (var check in Manager.Catalog.PartExtraDataProvider.GetExtraChecks())
            {
                if (!check.ExtraDataParameterIds.NullOrNothing()
                    && check.ExtraDataParameterIds.Any(id => parameterIds.Contains(id)))
                {
                    checksToEnable.Add(check);
                }
            }

            if (!checksToEnable.Any())
            {
                return;
            }

            var settingsChanged = false;
            foreach (var check in checksToEnable)
            {
                // Checks already at Report or Warning keep their level; every other level is
                // replaced by Report.
                var level = ValidationSettings.GetSettings(check).Level;
                if (level is IssueLevel.Report or IssueLevel.Warning)
                {
                    continue;
                }

                ValidationSettings.Set(check.Id, BomCheckSettings.Report);
                settingsChanged = true;
            }

            // The manager is updated only when at least one setting actually changed.
            if (settingsChanged)
            {
                OnNeedUpdate();
            }
        }

        public void DeleteItems(IEnumerable<BomItem> items)
        {
            using (LongOperation.BeginEnd())
            {
                using (Changing.BeginEnd())
                {
                    // Copied to a list first, so that removing rows does not disturb the
                    // enumeration of the sequence passed in.
                    foreach (var bomItem in items.ToList())
                    {
                        bomItem.Remove();
                    }

                    OnCatalogChanged();
                }
            }
        }

        /// <summary>
        /// All instances are created inside one Changing block. onAdded receives the loop index
        /// starting at 0 and the created or reused instance.
        /// </summary>
        public void CreateInstances(BomItem bomItem, int count, Action<int, IActiveBomCatalogItemInstance> onAdded)
        {
            using (Changing.BeginEnd())
            {
                for (var i = 0; i < count; ++i)
                {
                    var instance = InstantiateItem(bomItem.Component.CatalogItem.AsActiveBom());
                    onAdded?.Invoke(i, instance);
                }
            }
        }

        /// <summary>
        /// Loads the document into the manager, then copies its check options into
        /// ValidationSettings so that the view model reflects the loaded file. Loaded is raised
        /// before OuterDataArrived.
        /// </summary>
        public void LoadFromFile(string fileName)
        {
            Manager.LoadDocument(fileName);
            ValidationSettings.AssignFrom(Manager.Options.CheckOptions);

            Loaded?.Invoke(this, EventArgs.Empty);
            OuterDataArrived?.Invoke(this, EventArgs.Empty);
        }

        public void NotifyModified()
        {
            OnModified();
        }

        public void OnVisibleColumnCollectionChanged(IEnumerable<string> oldVisibleColumns,
            IEnumerable<string> newVisibleColumns)
        {
            // Only columns that have just become visible are looked up. For old {A, B} and new {B,
            // C, D}, C and D are resolved, and any name the provider does not know is dropped.
            var extraParameters = new List<IPartExtraParameterDefinition>(
                newVisibleColumns.Except(oldVisibleColumns)
                    .Select(column => Manager.Catalog.PartExtraDataProvider.ParameterDefinitions.Find(column, true))
                    .Where(definition => definition != null));
            EnableExtraChecksForExtraParameters(extraParameters);
            OnModified();
        }

        /// <summary>
        /// Marks the document modified, then chooses between a full update and a light update of
        /// totals and issues.
        /// </summary>
        public void NotifyItemParameterChanged(BomItem bomItem, string parameter)
        {
            NotifyModified();

            // A full update is needed when the parameter is a sort key, the manager asks for an
            // update, or the row was built from an older schema version than the manager's.
            if (Manager.Options.SortOrder.Any(entry => entry.Item1 == parameter)
                || Manager.UpdateRequired
                || Manager.Schema.Version != bomItem.Component.Schema.Version)
            {
                OnNeedUpdate();
            }
            else
            {
                if (parameter == "TargetPrice")
                {
                    // A target-price change only affects totals, so Totals.Update is queued to run
                    // once the current Changing block ends.
                    Changing.InvokeOnceEnded(Totals.Update);
                }

                Issues.NotifyItemParameterChanged(bomItem, parameter);
            }
        }

        /// <summary>
        /// Full manager update, as opposed to OnCatalogChanged, which only refreshes the schema and
        /// also marks the document modified.
        /// </summary>
        public void OnNeedUpdate()
        {
            Manager.Update(true);
            Changing.OnOccurred();
        }

        public void OnCatalogChanged()
        {
            NotifyModified();
            Manager.UpdateSchema();
            Changing.OnOccurred();
        }

        /// <summary>
        /// Throws when newName already exists in the schema. Otherwise it moves the value from the
        /// old key to the new one in each catalog item that has the parameter, then refreshes the
        /// schema.
        /// </summary>
        public void RenameParameter(string currentName, string newName)
        {
            if (Manager.Schema.ParameterDefinitions.Any(def => def.Name == newName))
            {
                throw new InvalidOperationException(
                    $"Cannot rename {currentName} to {newName}. There is an existing parameter with name {newName}");
            }

            foreach (var catalogItem in Manager.Catalog.Items)
            {
                if (catalogItem.CustomParameters.TryGet(currentName, out string value))
                {
                    catalogItem.CustomParameters.Remove(currentName);
                    catalogItem.CustomParameters.Set(newName, value);
                }
            }

            OnCatalogChanged();
        }

        /// <summary>
        /// Cancels both background runs and disposes the comments controller. IsDisposed then makes
        /// the Changing callback skip Update.
        /// </summary>
        public void Dispose()
        {
            CancelRefresh();
            Comments.Dispose();
            IsDisposed = true;
        }

        /// <summary>
        /// Recompiles the PCB only when PCB parameters are included and the document was modified
        /// after the last recorded call; the call time is recorded in every case.
        /// </summary>
        public void CompileSourceDocumentsIfNeeded()
        {
            if (SourcePcb.Document != null
                && Manager.Options.IncludePcbParameters
                && Nullable.Compare(SourcePcb.Document.GetModifiedDate(), sourceDocumentsLastModifiedDate) > 0)
            {
                SourcePcb.Document.DM_Compile();
            }

            sourceDocumentsLastModifiedDate = DateTime.Now;
        }

        /// <summary>
        /// Rebuilds the view model from Manager.Schema under a LongOperation. It refills the
        /// parameter map, creates a BomItem per component, links children to their parents, and
        /// assigns only top-level rows to Items.
        /// </summary>
        private void Update()
        {
            using (LongOperation.BeginEnd())
            {
                // ToDictionary throws on a duplicate name, so non-system parameter names must be
                // unique within the schema.
                var schemaDelta = Manager.Schema.ParameterDefinitions
                    .Where(p => !p.IsSystem)
                    .ToDictionary(p => p.Name, p => p);

                parameters.Assign(schemaDelta);

                var items = Manager.Schema.Components
                    .Select(component => new BomItem(this, component))
                    .ToDictionary(item => item.Component, item => item);

                foreach (var bomItem in items.Values)
                {
                    if (bomItem.Component.Parent != null)
                    {
                        // The parent is looked up in the same dictionary, so each parent must
                        // itself be one of Manager.Schema.Components.
                        BomItem.AssignChildParentRelations(items[bomItem.Component.Parent], bomItem);
                    }
                }

                var notChildItems = Manager.Schema.Components.Where(c => c.Parent == null);

                // Items raises no change events during the bulk assignment and the dependent
                // updates, so issues, totals, variations and comments are computed against the
                // complete new list.
                using (Items.DeclareSuppressChangeEventsBlock())
                {
                    Items.AssignBulk(notChildItems.Select(c => items[c]));

                    Issues.Update();

                    Totals.Update();
                    Variations.Update();
                    Comments.Update(Manager.Schema);
                }

                Initialized = true;

                OnPropertyChanged(nameof(ParameterByName));
                OnPropertyChanged(nameof(Parameters));

                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Requests cancellation only; clearing the task and the source is left to the run's own
        /// finally block.
        /// </summary>
        private void CancelUpdatingSuppliers()
        {
            if (IsUpdatingSuppliers)
            {
                runningSupplierDataUpdateCancellation?.Cancel();
            }
        }

        /// <summary>
        /// Updates supplier data for every item (items null) or for the given rows, and returns
        /// true when the run ended normally. If the set of manufacturer parts changed, extra data
        /// is fetched again.
        /// </summary>
        private async Task<bool> UpdatingSuppliersAsync(IEnumerable<BomItem> items)
        {
            // Snapshot taken before the update, so that the part keys afterwards can be compared
            // with it.
            var oldSolutionsPartKeys = GetItemSolutionsPartKeys();

            var cancellation = new CancellationTokenSource();
            runningSupplierDataUpdateCancellation = cancellation;

            IsLoadingSuppliersData = true;

            try
            {
                // A null items argument updates the whole manager; otherwise only the catalog
                // items behind the given rows are updated.
                runningSupplierDataUpdate = items == null
                    ? Manager.UpdateSupplierDataAsync(cancellation.Token)
                    : Manager.Catalog.UpdateSupplierDataAsync(items.Select(item => item.CatalogItem), cancellation.Token);


                Changing.OnOccurred();
                OnPropertyChanged(nameof(IsUpdatingSuppliers));

                var updateResult = await runningSupplierDataUpdate.ConfigureAwait(true);

                // A failed result rethrows its first error, so it reaches the catch clauses below.
                // A failure with an empty error list continues as if it had succeeded.
                if (!updateResult.Success)
                {
                    var error = updateResult.Errors.FirstOrDefault();
                    error?.Throw();
                }

                // Checked before cancellation, so changes that already arrived still mark the
                // document modified.
                if (updateResult.ItemsChanged)
                {
                    NotifyModified();
                }

                // A cancelled run stops here and leaves the schema and extra data to the run that
                // replaced it.
                if (cancellation.IsCancellationRequested)
                {
                    return false;
                }

                Manager.UpdateSchema();

                // Extra data is keyed by manufacturer part, so a change in the solutions' parts
                // restarts the extra-data run without forceRefresh.
                if (!GetItemSolutionsPartKeys().IsEquals(oldSolutionsPartKeys))
                {
                    CancelUpdatePartExtraData();
                    await UpdatePartExtraDataAsync().ConfigureAwait(true);
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation is an expected outcome when a newer refresh replaces this one.
                return false;
            }
            catch (SupplyChainException)
            {
                // Written to the field, not the property, so no notification is raised here;
                // GetIsReady raises it later.
                refreshFailed = true;
                return false;
            }
            catch (FaultException ex)
            {
                // Suppressed HTTP statuses end the run with false; any other fault propagates to
                // the caller.
                refreshFailed = true;
                if (HandleHttpRequestError(ex))
                {
                    return false;
                }
                throw;
            }
            finally
            {
                // The task and the cancellation source are cleared only if they still belong to
                // this run, so a newer run's task and source are never dropped.
                // Compared by reference. A replaced run finishing late must not null out the
                // source of the run that cancelled it, or that run could no longer be cancelled.
                if (runningSupplierDataUpdateCancellation == cancellation)
                {
                    runningSupplierDataUpdate = null;
                    runningSupplierDataUpdateCancellation = null;
                }

                IsLoadingSuppliersData = false;

                Changing.OnOccurred();
                OnPropertyChanged(nameof(IsUpdatingSuppliers));

                // Raised however the run ends, including after cancellation or a caught failure.
                OuterDataArrived?.Invoke(this, EventArgs.Empty);
            }

            return true;
        }

        /// <summary>
        /// Gathers manufacturer part keys for the first SolutionsPerItem solutions of each
        /// component that carry manufacturer data, without duplicates. With SolutionsPerItem 2 and
        /// three components there are at most six keys.
        /// </summary>
        private IReadOnlyList<IManufacturerPartKey> GetItemSolutionsPartKeys()
        {
            List<IManufacturerPartKey> result = new List<IManufacturerPartKey>();
            foreach (var component in Manager.Schema.Components.Select(component => component.CatalogItem).Select(item => item.AsActiveBom()))
            {
                for (int i = 0; i < SolutionsPerItem; i++)
                {
                    if (component.TryGetSolution(Manager, i, out var solution) && solution.Solution.HasManufacturerData())
                    {
                        result.Add(Manager.Catalog.PartExtraDataProvider.GetManufacturerPartKey(
                            solution.Solution.Manufacturer, solution.Solution.ManufacturerPartNo));
                    }
                }
            }

            return result.Distinct().ToList();
        }

        /// <summary>
        /// Sets the field to null right after cancelling, so IsUpdatingExtraData is false even
        /// before the cancelled run finishes.
        /// </summary>
        private void CancelUpdatePartExtraData()
        {
            runningUpdatePartExtraDataCancellation?.Cancel();
            runningUpdatePartExtraDataCancellation = null;
        }

        /// <summary>
        /// Parameter names of the columns visible in the current view mode; they limit which extra
        /// data is requested.
        /// </summary>
        private IReadOnlyList<string> GetVisibleColumnsParameterIds()
        {
            return Manager.Options.VisibleColumns[Manager.Options.ViewMode].Select(c => c.ColumnParameterName).ToList();
        }

        /// <summary>
        /// Updates the health-check definitions and providers together. ConfigureAwait(false)
        /// applies only inside this method, and its caller still resumes on its own context.
        /// </summary>
        private async Task RefreshChecksProviderAsync(bool forceRefresh, CancellationToken cancellationToken)
        {
            var projectVaultGuid = Manager.Repository.ProjectVaultGUID;
            var partDataProvider = Manager.Catalog.PartExtraDataProvider;
            var updateHealthCheckDefinitionsTask = partDataProvider.UpdateHealthCheckDefinitionsAsync(
                    projectVaultGuid, forceRefresh, cancellationToken);
            var loadHealthCheckProviderTask = partDataProvider.UpdateHealthCheckProvidersAsync(projectVaultGuid,
                forceRefresh, cancellationToken);

            await Task.WhenAll(updateHealthCheckDefinitionsTask, loadHealthCheckProviderTask).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the levels from a new storage built on the manager's check options rather than
        /// from ValidationSettings. The list is materialized here.
        /// </summary>
        private IEnumerable<CheckIssueLevel> GetHealthCheckStatesOverrides()
        {
            var settings = new BomValidationSettingsStorage(Manager.Options.CheckOptions);

            return Manager.Catalog.ChecksProvider.GetAllChecks().OfType<IExtraCheck>()
                .Select(check => CheckIssueLevel.FromSettings(check, settings)).ToList();
        }

        /// <summary>
        /// Lazy query: paid checks used "if needed" whose level in ValidationSettings is Report or
        /// Warning. The caller only tests whether any exist.
        /// </summary>
        private IEnumerable<CheckIssueLevel> GetEnabledPaidChecks()
        {
            return Manager.Catalog.ChecksProvider.GetAllChecks().OfType<IExtraCheck>()
                .Where(check => check.PartPaidDataUsageMode == PartPaidDataUsageMode.IfNeeded)
                .Select(check => CheckIssueLevel.FromSettings(check, ValidationSettings))
                .Where(issueLevel => issueLevel.Level is IssueLevel.Report or IssueLevel.Warning);
        }

        /// <summary>
        /// Refreshes the checks provider, then fetches part extra data and health-check results
        /// concurrently. It returns true only when either produced changes and the schema was
        /// refreshed.
        /// </summary>
        private async Task<bool> UpdatePartExtraDataAsync(bool forceRefresh = false)
        {
            var projectVaultGuid = Manager.Repository.ProjectVaultGUID;
            var currentVaultGuid = DXP.Edms.GetDxpServerManager()?.GetEnterpriseVault()?.GetVaultGUID();
            // Nothing is fetched when neither the project nor the current server has a vault GUID.
            if (string.IsNullOrEmpty(projectVaultGuid) && string.IsNullOrEmpty(currentVaultGuid))
            {
                return false;
            }

            Changing.OnOccurred();

            // Part keys and column ids are captured before any await, so the run works on the
            // state at its start.
            var partKeys = GetItemSolutionsPartKeys();
            var parameterIds = GetVisibleColumnsParameterIds();
            var cancellation = new CancellationTokenSource();
            runningUpdatePartExtraDataCancellation = cancellation;

            try
            {
                // Must finish first, because GetEnabledPaidChecks and
                // GetHealthCheckStatesOverrides read the checks provider just refreshed.
                await RefreshChecksProviderAsync(forceRefresh, cancellation.Token);
                if (cancellation.IsCancellationRequested)
                {
                    return false;
                }

                var partExtraDataProvider = Manager.Catalog.PartExtraDataProvider;
                var updatePartExtraDataTask = partExtraDataProvider.UpdatePartExtraDataAsync(
                        partKeys, parameterIds, forceRefresh,
                        string.IsNullOrEmpty(projectVaultGuid) ? currentVaultGuid : projectVaultGuid, cancellation.Token);

                // Paid data is allowed only when at least one enabled paid check exists; otherwise
                // it is never used.
                var paidMode = GetEnabledPaidChecks().Any() ? PartPaidDataUsageMode.IfNeeded : PartPaidDataUsageMode.Never;
                var updatePartHealthCheckResultsTask = partExtraDataProvider.UpdatePartHealthCheckResultsAsync(
                        partKeys, paidMode, GetHealthCheckStatesOverrides(),
                        projectVaultGuid, cancellation.Token);

                await Task.WhenAll(updatePartExtraDataTask, updatePartHealthCheckResultsTask);

                if (cancellation.IsCancellationRequested)
                {
                    return false;
                }

                // Both tasks have already completed by now, so these awaits only take their
                // results.
                var updatePartExtraDataResult = await updatePartExtraDataTask;
                var updatePartHealthCheckResultsResult = await updatePartHealthCheckResultsTask;

                if (!updatePartExtraDataResult.AnyChanges && !updatePartHealthCheckResultsResult)
                {
                    return false;
                }

                Manager.UpdateSchema();
                return true;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
            catch (SupplyChainException)
            {
                refreshFailed = true;
                return false;
            }
            catch (FaultException ex)
            {
                refreshFailed = true;
                if (HandleHttpRequestError(ex))
                {
                    return false;
                }

                throw;
            }
            finally
            {
                // Cleared only while the source still belongs to this run, so a newer run stays
                // cancellable.
                if (runningUpdatePartExtraDataCancellation == cancellation)
                {
                    runningUpdatePartExtraDataCancellation = null;
                }

                Changing.OnOccurred();
                OnPropertyChanged(nameof(IsUpdatingSuppliers));
            }
        }

        /// <summary>
        /// Starts a refresh only when the provider reports data missing for the current part keys
        /// and visible columns.
        /// </summary>
        private void UpdatePartExtraDataIfNeeded()
        {
            var partKeys = GetItemSolutionsPartKeys();
            var parameterIds = GetVisibleColumnsParameterIds();

            if (Manager.Catalog.PartExtraDataProvider.ThereIsUnloadedData(partKeys, parameterIds))
            {
                // Queued on the dispatcher instead of awaited; errors go through
                // OnRefreshException and the task then passes through ForgetOkIfCanceled.
                Application.Current.Dispatcher.InvokeAsync(
                    () => RefreshPartExtraDataAsync().OnException(OnRefreshException).ForgetOkIfCanceled());
            }
        }

        /// <summary>
        /// Shared by the option setters: marks the document modified, then runs either a full
        /// manager update or a schema-only update.
        /// </summary>
        public void OnOptionsChanged(bool catalogRefreshRequired = false)
        {
            NotifyModified();

            if (catalogRefreshRequired)
            {
                Manager.Update(true);
            }
            else
            {
                Manager.UpdateSchema();
            }

            Changing.OnOccurred();
        }

        /// <summary>
        /// Resets the lazy manager and compares instances. A new manager receives the old one's
        /// state through CopyFrom and is then fully updated; if the same manager comes back, as
        /// with a constructor-supplied one, nothing else happens.
        /// </summary>
        private void OnSourcePcbChanged()
        {
            var oldManager = Manager;
            managerLazy.Reset();
            if (Manager != oldManager)
            {
                Manager.AsCopyable().CopyFrom(oldManager);
                Manager.Update(true);
                Changing.OnOccurred();
                OnPropertyChanged(nameof(Manager));
            }
        }

        /// <summary>
        /// True when the message contains one of the suppressed statuses in any of three forms:
        /// "HTTP/401", "Unauthorized" or "401 (Unauthorized)".
        /// </summary>
        private bool HandleHttpRequestError(Exception ex)
        {
            var msg = ex.Message;
            return suppressedHttpErrors.Any(code => msg.IndexOf($"HTTP/{(int)code}") > 0
                                                    || msg.IndexOf(code.ToString()) > 0
                                                    || msg.IndexOf(string.Format(httpMessageNotSuccessStatusCodeFormat,
                                                               (int)code, code.ToString())) >
                                                    0);
        }

        /// <summary>
        /// Sends counts per item type over the top-level Items, plus the counts and percentages of
        /// rows with manual part choices, vault supply info or alternate items.
        /// </summary>
        public void TrackDocumentStatistics()
        {
            // Null when BomSets or its Items is null, and reported as false.
            var hasSets = Manager.Options.BomSets?.Items?.Any();
            BomAnalyticsMonitor.TrackValue("SuppliersPerSolution", SuppliersPerSolution);
            BomAnalyticsMonitor.TrackValue("SolutionsPerItem", SolutionsPerItem);
            BomAnalyticsMonitor.TrackValue("HasBomSets", hasSets.GetValueOrDefault());
            BomAnalyticsMonitor.TrackValue("Items.Core-Unmanaged",
                Items.Count(i => i.CatalogItem.ItemType == BomItemType.Core_Unmanaged));
            BomAnalyticsMonitor.TrackValue("Items.Core-Managed",
                Items.Count(i => i.CatalogItem.ItemType == BomItemType.Core));
            BomAnalyticsMonitor.TrackValue("Items.Extra-Row",
                Items.Count(i => i.CatalogItem.ItemType == BomItemType.Extra_Row));
            BomAnalyticsMonitor.TrackValue("Items.Extra-Reserved",
                Items.Count(i => i.CatalogItem.ItemType == BomItemType.Extra_Reserved));
            BomAnalyticsMonitor.TrackValue("Items.Extra-Place Holder",
                Items.Count(i => i.CatalogItem.ItemType == BomItemType.Extra_PlaceHolder));
            BomAnalyticsMonitor.TrackValue("Items.Extra-Process",
                Items.Count(i => i.CatalogItem.ItemType == BomItemType.Extra_Process));
            BomAnalyticsMonitor.TrackValue("Items.Extra-Managed",
                Items.Count(i => i.CatalogItem.ItemType == BomItemType.Extra_Managed));
            // Skipped for an empty list, where the ratios would be 0 divided by 0.
            if (Items.Count > 0)
            {
                var itemsWithManuals = Items.Count(i =>
                    i.CatalogItem.Solutions.Any(s => s.PartChoices.Any(p => p.IsManual())));
                var itemsWithPowerCarrierLocking =
                    Items.Count(i => i.CatalogItem.SupplyInfo.IsVaultSupplyInfo());
                var itemsWithMultilevel = Items.Count(i => i.CatalogItem.AlternateItems.Count > 0);
                // Math.Round rounds halves to the nearest even number. For 3 manual rows out of 8,
                // 37.5 gives 38, and 1 out of 8 gives 12.5, which rounds to 12.
                var manualsPercentage = ((double)itemsWithManuals / Items.Count) * 100;
                var powerCarrierLockingPercentage = ((double)itemsWithPowerCarrierLocking /  Items.Count) * 100;
                var multilevelPercentage = ((double) itemsWithMultilevel /  Items.Count) * 100;

                BomAnalyticsMonitor.TrackValue("ItemsCount.with.Manuals", itemsWithManuals);
                BomAnalyticsMonitor.TrackValue("ItemsPercentage.with.Manuals", (int)Math.Round(manualsPercentage));
                BomAnalyticsMonitor.TrackValue("ItemsCount.with.PCLs", itemsWithPowerCarrierLocking);
                BomAnalyticsMonitor.TrackValue("ItemsPercentage.with.PCLs", (int)Math.Round(powerCarrierLockingPercentage));
                BomAnalyticsMonitor.TrackValue("ItemsCount.with.MLs", itemsWithMultilevel);
                BomAnalyticsMonitor.TrackValue("ItemsPercentage.with.MLs", (int)Math.Round(multilevelPercentage));
            }
        }

        private static bool IsConnectedToServer()
        {
            // When no connectivity monitor is available the result is true, so OnRefreshException
            // shows the message instead of dropping it.
            return DXP.Edms.GetConnectivityMonitor()?.CheckConnectivity() ?? true;
        }
    }
}
