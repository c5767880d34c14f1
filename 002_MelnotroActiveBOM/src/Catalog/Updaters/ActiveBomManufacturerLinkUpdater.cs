/*
 * Manufacturer link updater for the ActiveBOM catalog. Its factory delegate creates each new part
 * choice as a Vendor part choice through the catalog factory.
 */
using Melnotro.BOM;
using Melnotro.BOM.Catalog.Updaters;

namespace Melnotro.ActiveBOM.Catalog.Updaters
{
    internal sealed class ActiveBomManufacturerLinkUpdater : ManufacturerLinkUpdater
    {
        public ActiveBomManufacturerLinkUpdater(IActiveBomCatalog catalog)
            : base(catalog, () => catalog.Factory.CreatePartChoice(BomPartChoiceType.Vendor))
        {

        }
    }
}
