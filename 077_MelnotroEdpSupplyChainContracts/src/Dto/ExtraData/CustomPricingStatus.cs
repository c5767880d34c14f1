/*
 * Outcomes of applying custom pricing, numbered 0 to 6, with Undefined as an alias of Unknown (0).
 */
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

public enum CustomPricingStatus
{
  Unknown,
  Unavailable,
  Applied,
  RequestFailed,
  AvailableSkipped = 4,
  ApiCallsExceeded = 5,
  ErrorsOccured = 6,
  Undefined = Unknown
}
