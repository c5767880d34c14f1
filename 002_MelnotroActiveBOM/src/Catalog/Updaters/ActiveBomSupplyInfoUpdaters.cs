/*
 * Updater set that supplies ActiveBOM-specific versions of four updaters: supplier link,
 * manufacturer link, vault part choice and vault revision. Each is built with the same catalog.
 * The Catalog property casts the base catalog back to IActiveBomCatalog, the type the constructor
 * requires.
 */
using Melnotro.BOM.Catalog.Updaters;

namespace Melnotro.ActiveBOM.Catalog.Updaters;

internal class ActiveBomSupplyInfoUpdaters : SupplyInfoUpdaters
{
    protected IActiveBomCatalog Catalog => (IActiveBomCatalog)base.Catalog;

    public ActiveBomSupplyInfoUpdaters(IActiveBomCatalog catalog)
        : base(catalog)
    {
    }

    protected override IBomSupplyInfoUpdater CreateSupplierLinkUpdater()
    {
        return new ActiveBomSupplierLinkUpdater(Catalog);
    }

    protected override IBomSupplyInfoUpdater CreateManufacturerLinkUpdater()
    {
        return new ActiveBomManufacturerLinkUpdater(Catalog);
    }

    protected override IBomSupplyInfoUpdater CreateVaultPartChoiceUpdater()
    {
        return new ActiveBomVaultPartChoiceUpdater(Catalog);
    }

    protected override IBomSupplyInfoUpdater CreateVaultRevisionUpdater()
    {
        return new ActiveBomVaultRevisionUpdater(Catalog);
    }
}
