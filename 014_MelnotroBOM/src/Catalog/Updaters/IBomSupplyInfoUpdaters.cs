/*
 * Groups four updaters, for supplier links, manufacturer links, vault part choices and vault
 * revisions, behind a single cancellable UpdateAsync that returns an aggregate result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.BOM.Catalog.Updaters
{
    public interface IBomSupplyInfoUpdaters
    {
        IBomSupplyInfoUpdater SupplierLinkUpdater { get; }
        IBomSupplyInfoUpdater ManufacturerLinkUpdater { get; }
        IBomSupplyInfoUpdater VaultPartChoiceUpdater { get; }
        IBomSupplyInfoUpdater VaultRevisionUpdater { get; }

        Task<IAggregateUpdateResult> UpdateAsync(CancellationToken cancellationToken);
    }
}
