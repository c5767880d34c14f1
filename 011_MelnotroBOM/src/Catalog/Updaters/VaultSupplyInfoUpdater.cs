using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Catalog.Updaters
{
    /// <summary>
    /// An updater of the supply infos that are linked to a vault item: of the registered items it
    /// works on those.
    /// </summary>
    public abstract class VaultSupplyInfoUpdater : SupplyInfoUpdater
    {
        protected VaultSupplyInfoUpdater(IBomCatalog catalog)
            : base(catalog)
        {
        }

        protected new IEnumerable<IBomVaultSupplyInfo> UpdateItems => base.UpdateItems.OfType<IBomVaultSupplyInfo>();
    }
}
