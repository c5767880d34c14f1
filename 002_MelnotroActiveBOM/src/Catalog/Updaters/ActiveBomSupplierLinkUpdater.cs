/*
 * Supplier link updater whose part choice factory creates Vendor part choices through the
 * catalog's factory.
 */
using Melnotro.BOM;
using Melnotro.BOM.Catalog.Updaters;

namespace Melnotro.ActiveBOM.Catalog.Updaters
{
    internal sealed class ActiveBomSupplierLinkUpdater : SupplierLinkUpdater
    {
        public ActiveBomSupplierLinkUpdater(IActiveBomCatalog catalog)
            : base(catalog, () => catalog.Factory.CreatePartChoice(BomPartChoiceType.Vendor))
        {
        }
    }
}
