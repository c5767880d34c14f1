/*
 * Gives access to supplier parts: it lists all or selected suppliers, fetches supplier parts for
 * one request or a batch, and resolves parts by SPN singly or in batches. Each operation has a
 * blocking and an async form, and only the batch async forms take a cancellation token.
 */
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Suppliers;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.SupplierParts;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

#nullable enable

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch;

public interface ISupplierPartManager
{
  IList<Supplier> GetAllSuppliers();
  IList<Supplier> GetSelectedSuppliers();

  SupplierPartsResult GetSupplierParts(SupplierPartsRequest request);
  Task<SupplierPartsResult> GetSupplierPartsAsync(SupplierPartsRequest request);

  /// <summary>
  /// The batch overloads share their method names with the single-request ones and are told apart
  /// only by the request type.
  /// </summary>
  BatchSupplierPartsResult GetSupplierParts(BatchSupplierPartsRequest request);
  Task<BatchSupplierPartsResult> GetSupplierPartsAsync(BatchSupplierPartsRequest request, CancellationToken cancellationToken);

  PartsResult Get(GetBySpnRequest request);
  Task<PartsResult> GetAsync(GetBySpnRequest request);

  BatchPartsBySpnResult Get(BatchGetBySpnRequest request);
  Task<BatchPartsBySpnResult> GetAsync(BatchGetBySpnRequest request, CancellationToken cancellationToken);
}
