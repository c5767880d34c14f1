/*
 * Vault part choice updater whose factory delegate creates Vault-type part choices through the
 * catalog factory.
 */
using Melnotro.BOM;
using Melnotro.BOM.Catalog.Updaters;

namespace Melnotro.ActiveBOM.Catalog.Updaters
{
    internal sealed class ActiveBomVaultPartChoiceUpdater : VaultPartChoiceUpdater
    {
        public ActiveBomVaultPartChoiceUpdater(IActiveBomCatalog catalog)
            : base(catalog, () => catalog.Factory.CreatePartChoice(BomPartChoiceType.Vault))
        { }
    }
}
