/*
 * Certification levels 0 to 4, where None and Simple alias NoModels and Generic.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto;

public enum CertifyLevel
{
  NoModels = 0,
  Generic = 1,
  ManufacturerSourced = 2,
  Verified = 3,
  NotApproved = 4,
  None = NoModels,
  Simple = Generic
}
