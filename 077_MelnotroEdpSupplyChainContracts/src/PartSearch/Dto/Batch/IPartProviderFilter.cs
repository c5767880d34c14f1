/*
 * Predicate that accepts or rejects a part provider.
 */
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;

public delegate bool PartProviderFilter(IPartProvider partProvider);
