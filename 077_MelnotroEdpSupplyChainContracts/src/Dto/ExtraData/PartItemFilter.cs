/*
 * Part search filters stored as bit flags that combine with OR; for example, InStock | Rohs is 3.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

[Flags]
public enum PartItemFilter
{
  None = 0,
  InStock = 1,
  Rohs = 2,
  LeadFree = 4,
  NoStatus = 8,
  NoObsolete = 16,
  NoNrnd = 32
}
