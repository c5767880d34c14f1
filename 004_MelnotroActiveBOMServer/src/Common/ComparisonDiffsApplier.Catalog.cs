using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;

namespace Melnotro.ActiveBOM.Server.Common
{
    public partial class ComparisonDiffsApplier
    {
        /// <summary>
        /// The catalog items of the repository components the compared item's instances name, each
        /// once, in the components' order; components the catalog holds no item for are skipped.
        /// </summary>
        private IEnumerable<IActiveBomCatalogItem> GetCatalogItemsByRepositoryComponents()
        {
            return this.GetComponentsByComparisonItemInstances()
                .Select(component => this.bomManager.Catalog.Items.Find(component))
                .Where(item => item != null)
                .Distinct()
                .ToList();
        }
    }
}
