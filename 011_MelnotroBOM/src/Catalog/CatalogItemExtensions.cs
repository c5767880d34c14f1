using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Catalog
{
    public static class CatalogItemExtensions
    {
        /// <summary>
        /// The items a supplier data refresh applies to.
        /// </summary>
        public static IEnumerable<IBomCatalogItem> Updateable(this IEnumerable<IBomCatalogItem> items) =>
            items.Where(item => item.CanUpdate);

        /// <summary>
        /// The schematic supply infos among the given ones.
        /// </summary>
        public static IEnumerable<IBomSchematicSupplyInfo> AsSchematicSupplyInfo(this IEnumerable<IBomSupplyInfo> supplyInfos) =>
            supplyInfos.OfType<IBomSchematicSupplyInfo>();
    }
}
