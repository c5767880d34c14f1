/*
 * Declares one entry of the catalog: its identity, descriptive text, supply information and part
 * choices, and its place among alternates through Parent and AlternateItems. RegisterForUpdate
 * hands the item to a set of supply-info updaters. UpdateSupplierData refreshes the item directly,
 * either synchronously or as a task with optional cancellation. UpdateResult exposes the outcome.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.BOM.Catalog.Updaters;

namespace Melnotro.BOM.Catalog
{
    public interface IBomCatalogItem : System.IEquatable<IBomCatalogItem>
    {
        IBomCatalog Catalog { get; }
        long Id { get; }
        
        string UniqueId { get; set; }
        string UniqueIdOnly { get; }
        string UniqueIdFull { get; }
        
        string ItemSource { get; set; }

        string DesignItemId { get; set; }
        
        string Description { get; set; }

        string Comment { get; set; }

        string SelectedParametersHash { get; set; }

        IBomSupplyInfo SupplyInfo { get; }

        IBomPartChoiceCollection PartChoices { get; }

        bool LinkedToVault { get; }

        bool CanUpdate { get; }
        bool IsUpdated { get; }

        void RegisterForUpdate(IBomSupplyInfoUpdaters updaters);

        void UpdateSupplierData();
        Task UpdateSupplierDataAsync();
        Task UpdateSupplierDataAsync(CancellationToken cancellationToken);

        IAggregateResult UpdateResult { get; }

        List<IBomManufacturerLink> ManufacturerLinks { get; }
        /// <summary>
        /// IsAlternateItem and Parent describe the item's place below another item.
        /// </summary>
        bool IsAlternateItem { get; }
        IBomCatalogItem Parent { get; }
        IList<IBomCatalogItem> AlternateItems { get; }
        IParameterList Parameters { get; }
    }
}
