/*
 * Gets part choices for an UnmanagedDesignComponentDescriptor, blocking or as a Task that also
 * takes a CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice
{
    public interface IUnmanagedSupplyChainManager : IPartSearchService
    {
        PartChoiceResult GetPartChoicesForUnmanagedComponent(UnmanagedDesignComponentDescriptor componentDescriptor);

        Task<PartChoiceResult> GetPartChoicesForUnmanagedComponentAsync(UnmanagedDesignComponentDescriptor componentDescriptor, CancellationToken cancellationToken);
    }
}
