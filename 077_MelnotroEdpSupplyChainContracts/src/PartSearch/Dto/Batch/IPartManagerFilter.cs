/*
 * Predicate that accepts or rejects a supplier part manager.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;

public delegate bool PartManagerFilter(ISupplierPartManager partManager);
