using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Catalog.Updaters;

namespace Melnotro.ActiveBOM.Catalog.Updaters
{
    internal sealed class ActiveBomVaultRevisionUpdater : VaultRevisionUpdater
    {
        /// <summary>
        /// In order to allow backwards compatibility the vault revision updater will check if the revisionDetails or supplyInfo has changed before
        /// executing the update.
        /// </summary>
        protected override bool CompareItemsBeforeUpdate => true;

        /// <summary>
        /// Behaves as the base updater apart from the compare-before-update switch above.
        /// </summary>
        public ActiveBomVaultRevisionUpdater(IActiveBomCatalog catalog) : base(catalog)
        {
        }
    }
}
