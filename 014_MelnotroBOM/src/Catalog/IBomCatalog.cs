/*
 * Declares the catalog that holds a BOM's items, together with the factory that builds them and
 * the repository they are read from. Supplier data can be refreshed for all items or for a given
 * set of items. Each refresh runs synchronously or as a task, and the task forms come with and
 * without a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.BOM.Options;
using Melnotro.BOM.Repository;

namespace Melnotro.BOM.Catalog
{
    public interface IBomCatalog
    {
        IBomCatalogFactory Factory { get; }
        IBomRepository Repository { get; set; }
        IBomCatalogItemCollection Items { get; }

        void Update(bool updateSupplierData = true);

        IAggregateResult UpdateSupplierData(bool fullUpdate = true);
        Task<IAggregateUpdateResult> UpdateSupplierDataAsync(bool fullUpdate = true);
        Task<IAggregateUpdateResult> UpdateSupplierDataAsync(CancellationToken cancellationToken, bool fullUpdate = true);

        IAggregateResult UpdateSupplierData(IEnumerable<IBomCatalogItem> items);
        Task<IAggregateUpdateResult> UpdateSupplierDataAsync(IEnumerable<IBomCatalogItem> items);
        Task<IAggregateUpdateResult> UpdateSupplierDataAsync(IEnumerable<IBomCatalogItem> items, CancellationToken cancellationToken);
        IBomGroupParametersOption GroupParameters { get; }
        IManufacturerLinkParametersOption ManufacturerLinkParameters { get; }

        /// <summary>
        /// There are three ways to derive an item's unique id: from a repository component, from a
        /// vault item and revision pair, or from a library identifier and design item id.
        /// </summary>
        string UniqueIdForComponent(IBomRepositoryComponent component);
        string UniqueIdForVaultComponent(string itemGuid, string revisionGuid);
        string UniqueIdForLibraryComponent(string libraryIdentifier, string designItemId);
        IPartLifecycleProviders PartLifecycleProviders { get; set; }
    }
}
