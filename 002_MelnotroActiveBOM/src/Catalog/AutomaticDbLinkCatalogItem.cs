/*
 * A catalog item of type AutoNonVault whose supply info is database-backed. Importing also reads
 * the table name under DBTableName, defaulting to empty. Updates register with the supplier link
 * updater without a completion callback.
 */
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Catalog.Updaters;

namespace Melnotro.ActiveBOM.Catalog;

internal sealed class AutomaticDbLinkCatalogItem : ActiveBomCatalogItem
{
    public AutomaticDbLinkCatalogItem(IBomCatalog catalog)
        : base(catalog, BomItemType.AutoNonVault)
    {
    }
    protected override IBomSupplyInfo GetSupplyInfoInstance()
    {
        return new DatabaseSupplyInfo(this);
    }

    public override void ImportFrom(IParameterList parameters)
    {
        base.ImportFrom(parameters);
        // Written through the database view of SupplyInfo after the base parameters have been
        // imported.
        DatabaseSupplyInfo.TableName = parameters.Get("DBTableName", "");
    }

    public override bool CanUpdate => true;

    protected override void DoRegisterForUpdate(IBomSupplyInfoUpdaters updaters)
    {
        updaters.SupplierLinkUpdater.RegisterForUpdate(SupplyInfo,
            onItemUpdated: null);
    }

    private IBomDatabaseSupplyInfo DatabaseSupplyInfo => SupplyInfo.AsDatabaseSupplyInfo();
}
