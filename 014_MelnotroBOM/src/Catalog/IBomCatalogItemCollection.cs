/*
 * Extends a collection of catalog items with lookups by numeric id, by unique id optionally
 * narrowed by a selected-parameters hash, by repository component, or by likeness to another item.
 */
using System.Collections.Generic;
using Melnotro.BOM.Repository;

namespace Melnotro.BOM.Catalog
{
    public interface IBomCatalogItemCollection : ICollection<IBomCatalogItem>
    {
        IBomCatalogItem Find(long id);
        IBomCatalogItem Find(string uniqueId);
        IBomCatalogItem Find(string uniqueId, string selectedParametersHash);
        IBomCatalogItem Find(IBomRepositoryComponent component);
        IBomCatalogItem Find(IBomCatalogItem item);
        /// <summary>
        /// The overloads that take a comparer let the caller decide which items count as equal.
        /// </summary>
        IBomCatalogItem Find(IBomCatalogItem item, IEqualityComparer<IBomCatalogItem> comparer);
        IEnumerable<IBomCatalogItem> FindAll(IBomCatalogItem item);
        IEnumerable<IBomCatalogItem> FindAll(IBomCatalogItem item, IEqualityComparer<IBomCatalogItem> comparer);
    }
}
