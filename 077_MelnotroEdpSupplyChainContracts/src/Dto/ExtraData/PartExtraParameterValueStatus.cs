/*
 * Statuses of a requested parameter value, numbered from 1, so the default value 0 matches no
 * member.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

public enum PartExtraParameterValueStatus
{
  NewValueRequested = 1,
  WasAlreadyRequested = 2,
  QuotaLimitReached = 3,
  ExternalProviderFailed = 4,
  PartWasNotFound = 5,
  AccessDenied = 6,
}
