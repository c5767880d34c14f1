/*
 * Keeps a BOM catalog: an item collection made on first use, an optional repository, option
 * objects owned by each catalog, and a shared static factory that builds catalogs, items,
 * alternates, price breaks and links. Assigning a different non-null repository pulls from it at
 * once, and Update does the same and can then refresh supplier data. A supplier refresh registers
 * each updateable item with one new updater set, clears the items' errors, awaits the set and
 * drops duplicate errors. The blocking wrappers wait on that task and rethrow the first flattened
 * inner exception. Lifecycle providers are rebuilt from part extra data when needed.
 */
using Melnotro.BOM.Options;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Catalog.Updaters;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LifecycleRiskLevel = Melnotro.BOM.Catalog.LifecycleRiskLevel;

namespace Melnotro.BOM.Catalog;

public partial class BomCatalog : IBomCatalog
{
    /// <summary>
    /// Built on the first read of Factory. Lazy's default mode runs the constructor once, even when
    /// several threads read it first at the same time.
    /// </summary>
    private static readonly Lazy<IBomCatalogFactory> factory = new(() => new BomCatalogFactory());

    /// <summary>
    /// Each catalog owns these two option objects, and the GroupParameters and
    /// ManufacturerLinkParameters properties hand out these same instances.
    /// </summary>
    private readonly IBomGroupParametersOption groupParameters = new GroupParametersOption();
    private readonly IManufacturerLinkParametersOption manufacturerLinkParameters = new ManufacturerLinkParametersOption();

    /// <summary>
    /// Stays null until Items is first read; GetBomCatalogItemCollection then creates and caches
    /// it.
    /// </summary>
    private IBomCatalogItemCollection? items;
    private IBomRepository? repository;
    private IPartLifecycleProviders? partLifecycleProviders;

    protected BomCatalog()
    {
    }

    public static IBomCatalogFactory Factory => factory.Value;

#pragma warning disable CA1034
    protected class BomCatalogFactory : IBomCatalogFactory
    {
        public IBomCatalog CreateCatalog() => new BomCatalog();

        public IBomCatalog CreateCatalog(IBomRepository repository)
        {
            IBomCatalog catalog = CreateCatalog();
            catalog.Repository = repository;
            return catalog;
        }

        public IBomCatalogItem CreateItem(IBomCatalog catalog, bool linkedToVault) => !linkedToVault ? new NonVaultCatalogItem(catalog) : new VaultCatalogItem(catalog);

        public IBomCatalogItem CreateItem(IBomCatalog catalog, bool linkedToVault, IBomRepositoryComponent component)
        {
            IBomCatalogItem? item = CreateItem(catalog, linkedToVault);
            // The component's own data is imported before its alternates are built. Each entry in
            // AlternateItems becomes an alternate, and CreateAlternateItem also appends it to the
            // new item's AlternateItems.
            item?.AsImportable<IBomRepositoryComponent>().ImportFrom(component);
            if (component.AlternateItems.Any())
            {
                foreach (IBomRepositoryComponent alternateComponent in component.AlternateItems)
                    CreateAlternateItem(item!, alternateComponent);
            }
            return item;
        }

        public IBomCatalogItem CreateItem(IBomCatalog catalog, IBomRepositoryComponent component)
        {
            // The item kind follows component.LinkedToVault().
            return CreateItem(catalog, component.LinkedToVault(), component);
        }

        public IBomCatalogItem CreateItem(IBomCatalog catalog, IBomCatalogItem other)
        {
            if (other == null)
                throw new ArgumentNullException(nameof(other));
            IBomCatalogItem item = CreateItem(catalog, other.LinkedToVault);
            // The new item keeps other's vault kind, and then Assign copies other's state into it.
            item?.AsCopyable().Assign(other);
            return item;
        }

        /// <summary>
        /// The alternate uses the parent's catalog but is not attached to the parent here.
        /// </summary>
        public IBomCatalogItem CreateAlternateItem(IBomCatalogItem parentItem) => new AlternativeCatalogItem(parentItem);

        public IBomCatalogItem CreateAlternateItem(IBomCatalogItem parentItem, IBomRepositoryComponent component)
        {
            IBomCatalogItem? item = CreateAlternateItem(parentItem);
            item?.AsImportable<IBomRepositoryComponent>().ImportFrom(component);
            // Only this overload attaches the alternate to the parent's AlternateItems list.
            parentItem.AlternateItems.Add(item);
            return item;
        }

        public IBomCatalogItem CreateAlternateItem(IBomCatalogItem parentItem, IBomCatalogItem other)
        {
            // Unlike the component overload, this one does not add the copied alternate to
            // parentItem.AlternateItems.
            IBomCatalogItem item = CreateAlternateItem(parentItem);
            item?.AsCopyable().Assign(other);
            return item;
        }

        public IBomPartChoice CreatePartChoice() => new BomPartChoice();

        public IBomPriceBreak CreatePriceBreak() => new BomPriceBreak();

        public IBomPriceBreak CreatePriceBreak(int quantity, double unitPrice, string location) => new BomPriceBreak(quantity, unitPrice, location);

        public IBomPriceBreak CreatePriceBreak(int quantity, double unitPrice, double originalCurrencyUnitPrice, string location) => new BomPriceBreak(quantity, unitPrice, originalCurrencyUnitPrice, location);

        public IBomManufacturerLink CreateManufacturerLink(string manufacturerName, string manufacturerPartNumber, bool persistent) => new ManufacturerLink(manufacturerName, manufacturerPartNumber, persistent);

        public IBomManufacturerLink CreateManufacturerLink(IBomManufacturerLink other) => CreateManufacturerLink(other.ManufacturerName, other.ManufacturerPartNumber, other.Persistent);

        public IBomSupplierLink CreateSupplierLink(int index, string supplierName, string supplierPartNumber) => new SupplierLink(index, supplierName, supplierPartNumber);

        public IBomSupplierLink CreateSupplierLink(IBomSupplierLink other) => CreateSupplierLink(other.Index, other.SupplierName, other.SupplierPartNumber);
    }
#pragma warning restore CA1034

    /// <summary>
    /// Vault components are keyed on item and revision GUIDs, and other components on library
    /// identifier and design item id, with each pair joined by one backslash: item "A" and revision
    /// "B" give "A\B".
    /// </summary>
    public static string UniqueIdForComponent(IBomRepositoryComponent component)
    {
        return component.LinkedToVault() ? UniqueIdForVaultComponent(component.ItemGuid, component.RevisionGuid) : UniqueIdForLibraryComponent(component.LibraryIdentifier, component.DesignItemId);
    }

    /// <summary>
    /// A null part concatenates as empty text, so a null itemGuid with revision "B" gives "\B".
    /// </summary>
    public static string UniqueIdForVaultComponent(string? itemGuid, string? revisionGuid) => itemGuid + "\\" + revisionGuid;

    public static string UniqueIdForLibraryComponent(string? libraryIdentifier, string? designItemId) => libraryIdentifier + "\\" + designItemId;

    /// <summary>
    /// True when the id starts with the GUID followed by a backslash, matching ids built by
    /// UniqueIdForVaultComponent. For example, "A\B" with "A" gives true and "A\B" with "A\" gives
    /// false; a null uniqueId gives false.
    /// </summary>
    public static bool UniqueIdContainsItemGuid(string? uniqueId, string? itemGuid) => uniqueId?.StartsWith(itemGuid + "\\") ?? false;

    #region IBomCatalog members

    IBomCatalogFactory IBomCatalog.Factory => Factory;

    public IBomRepository? Repository
    {
        get => repository;
        // Goes through SetRepository, so assigning a new repository also refreshes the catalog
        // from it.
        set => SetRepository(value);
    }

    public IBomCatalogItemCollection Items => GetBomCatalogItemCollection();

    /// <summary>
    /// Does nothing without a repository. Supplier data is refreshed only after the repository
    /// refresh, and only when asked.
    /// </summary>
    public void Update(bool updateSupplierData)
    {
        if (Repository == null)
            return;
        UpdateFromRepository();
        if (updateSupplierData)
            UpdateSupplierData();
    }

    public IAggregateResult UpdateSupplierData(bool fullUpdate = true)
    {
        try
        {
            // Blocks on the async refresh. An AggregateException is flattened and only its first
            // inner exception is rethrown, so any further inner exceptions are not reported.
            Task<IAggregateUpdateResult> task = UpdateSupplierDataAsync(fullUpdate);
            task.WaitAndProcessMessages();
            return task.Result;
        }
        catch (AggregateException e)
        {
            // Flatten hierarchy of exceptions  
            throw e.Flatten().InnerException!;
        }
    }

    public Task<IAggregateUpdateResult> UpdateSupplierDataAsync(bool fullUpdate = true) => UpdateSupplierDataAsync(CancellationToken.None, fullUpdate);

    public Task<IAggregateUpdateResult> UpdateSupplierDataAsync(CancellationToken cancellationToken, bool fullUpdate = true)
    {
        // With fullUpdate false, only items whose SupplyInfo.IsUpdated is false are refreshed. The
        // filter is lazy and runs when the sequence is enumerated below.
        IEnumerable<IBomCatalogItem> items = fullUpdate ? Items : Items.Where(item => !item.SupplyInfo.IsUpdated);
        return UpdateSupplierDataAsync(items, cancellationToken);
    }

    public IAggregateResult UpdateSupplierData(IEnumerable<IBomCatalogItem> items)
    {
        try
        {
            Task<IAggregateUpdateResult> task = UpdateSupplierDataAsync(items);
            task.WaitAndProcessMessages();
            return task.Result;
        }
        catch (AggregateException e)
        {
            // Flatten hierarchy of exceptions  
            throw e.Flatten().InnerException!;
        }
    }

    public Task<IAggregateUpdateResult> UpdateSupplierDataAsync(IEnumerable<IBomCatalogItem> items) => UpdateSupplierDataAsync(items, CancellationToken.None);

    public async Task<IAggregateUpdateResult> UpdateSupplierDataAsync(IEnumerable<IBomCatalogItem> items, CancellationToken cancellationToken)
    {
        // When Nothing() holds for items, an empty result is returned and no updater set is
        // created.
        if (items.Nothing())
            return new AggregateUpdateResult();

        // Each call gets one updater set. Only items that pass Updateable() are registered, and
        // each has its earlier errors cleared so the result reflects this run.
        IBomSupplyInfoUpdaters updaters = CreateSupplyInfoUpdaters();
        foreach (IBomCatalogItem item in items.Updateable())
        {
            item.RegisterForUpdate(updaters);
            item.UpdateResult.ClearErrors();
        }

        // ConfigureAwait(false) lets the rest of the method run without the caller's
        // synchronization context, so the blocking wrappers above do not need that context to be
        // free to finish.
        IAggregateUpdateResult result = await updaters.UpdateAsync(cancellationToken).ConfigureAwait(false);
        // Duplicate errors across the registered items are removed from the combined result before
        // it is returned.
        result.ClearDuplicatedErrors();
        return result;
    }

    #endregion IBomCatalog members

    #region IBomCatalog options

    public IBomGroupParametersOption GroupParameters => groupParameters;

    public IManufacturerLinkParametersOption ManufacturerLinkParameters => manufacturerLinkParameters;

    string IBomCatalog.UniqueIdForComponent(IBomRepositoryComponent component) => UniqueIdForComponent(component);

    string IBomCatalog.UniqueIdForVaultComponent(string? itemGuid, string? revisionGuid) => UniqueIdForVaultComponent(itemGuid, revisionGuid);

    string IBomCatalog.UniqueIdForLibraryComponent(string? libraryIdentifier, string? designItemId) => UniqueIdForLibraryComponent(libraryIdentifier, designItemId);

    public IPartLifecycleProviders PartLifecycleProviders
    {
        get
        {
            // Rebuilt when NullOrNothing holds for the held set or when its Source is Cloud. A
            // rebuilt set is tagged ExtraData, so later reads reuse it.
            if (partLifecycleProviders.NullOrNothing() || partLifecycleProviders.Source == PartLifecycleProviderSource.Cloud)
            {
                IPartLifecycleProviders? partLifecycleProviders = GetPartLifecycleProviders();
                // A null build keeps whatever was held, so the getter returns null if nothing was
                // ever set or built.
                if (partLifecycleProviders != null)
                {
                    this.partLifecycleProviders = partLifecycleProviders;
                }
            }
            return partLifecycleProviders!;
        }
        // Stored as given. A value whose Source is Cloud is replaced on the next read if extra
        // data yields providers.
        set => partLifecycleProviders = value;
    }

    private IPartLifecycleProviders? GetPartLifecycleProviders()
    {
        // Maps the four known extra-data risk levels by name. Any other value throws
        // NotImplementedException naming it, which aborts the whole build.
        static LifecycleRiskLevel GetRiskLevel(Edp.SupplyChain.Contracts.Dto.ExtraData.LifecycleRiskLevel riskLevel)
        {
            return riskLevel switch
            {
                Edp.SupplyChain.Contracts.Dto.ExtraData.LifecycleRiskLevel.Unknown => LifecycleRiskLevel.Unknown,
                Edp.SupplyChain.Contracts.Dto.ExtraData.LifecycleRiskLevel.NoRisk => LifecycleRiskLevel.NoRisk,
                Edp.SupplyChain.Contracts.Dto.ExtraData.LifecycleRiskLevel.Medium => LifecycleRiskLevel.Medium,
                Edp.SupplyChain.Contracts.Dto.ExtraData.LifecycleRiskLevel.High => LifecycleRiskLevel.High,
                _ => throw new NotImplementedException($"{riskLevel}")
            };
        }

        // A missing PartExtraDataManager makes the list null, and NullOrNothing then makes the
        // method return null.
        IReadOnlyList<Edp.SupplyChain.Contracts.Dto.ExtraData.PartLifecyclesProvider>? extraDataCategoryResult = PartExtraData.Extensions.PartExtraDataManager?.LifecyclesProviders;
        if (extraDataCategoryResult.NullOrNothing())
        {
            return null;
        }

        List<PartLifecycleProvider> lifecycleProviders = new();
        foreach (Edp.SupplyChain.Contracts.Dto.ExtraData.PartLifecyclesProvider extraDataLifecycleProvider in extraDataCategoryResult)
        {
            PartLifecycleProvider lifecycleProvider = new()
            {
                Id = extraDataLifecycleProvider.ProviderId,
                Name = extraDataLifecycleProvider.ProviderName,
                VerifiedDescription = extraDataLifecycleProvider.ProviderVerifiedDescription
            };
            lifecycleProviders.Add(lifecycleProvider);
            // A null ProviderPartLifecycles list is treated as empty.
            foreach (Edp.SupplyChain.Contracts.Dto.ExtraData.ProviderPartLifecycleInfo providerPartLifecycleInfo in extraDataLifecycleProvider.ProviderPartLifecycles ?? new List<Edp.SupplyChain.Contracts.Dto.ExtraData.ProviderPartLifecycleInfo>())
            {
                PartLifecycle partLifecycle = new();
                partLifecycle.Provider = lifecycleProvider;
                partLifecycle.Id = providerPartLifecycleInfo.Id;
                partLifecycle.RiskLevel = GetRiskLevel(providerPartLifecycleInfo.RiskLevel);
                partLifecycle.DisplayName = providerPartLifecycleInfo.DisplayName;
                partLifecycle.Description = providerPartLifecycleInfo.Description;
                partLifecycle.SortOrder = providerPartLifecycleInfo.SortOrder;
                partLifecycle.ProviderIconUrl = providerPartLifecycleInfo.ProviderIconUrl;
            }
        }
        // The ExtraData tag stops the getter from rebuilding on each read.
        return new PartLifecycleProviders(PartLifecycleProviderSource.ExtraData, lifecycleProviders);
    }

    #endregion IBomCatalog options

    /// <summary>
    /// Assigning the same reference does nothing, and null only detaches. A new repository is
    /// stored first so UpdateFromRepository sees it.
    /// </summary>
    private void SetRepository(IBomRepository? repository)
    {
        if (this.repository == repository)
            return;
        this.repository = repository;
        if (repository == null)
            return;
        UpdateFromRepository();
    }

    /// <summary>
    /// Created once and cached in items; subclasses can override this to supply a different
    /// collection.
    /// </summary>
    protected virtual IBomCatalogItemCollection GetBomCatalogItemCollection() => items ??= new BomCatalogItemCollection(this);

    /// <summary>
    /// Called once per supplier refresh, so every refresh starts from a fresh updater set;
    /// subclasses can override it to supply other updaters.
    /// </summary>
    protected virtual IBomSupplyInfoUpdaters CreateSupplyInfoUpdaters() => new SupplyInfoUpdaters(this);
}
