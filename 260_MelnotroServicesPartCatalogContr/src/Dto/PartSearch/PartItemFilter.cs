/*
 * Combinable part search filters: InStock | Rohs gives 3, and RoHS is another name for Rohs.
 */
using System;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch
{
	[Flags]
	public enum PartItemFilter
	{
		None = 0,
		InStock = 1,
		Rohs = 2,
		LeadFree = 4,
		NoStatus = 8,
		NoObsolete = 16,
		NoNrnd = 32,
		RoHS = Rohs
	}
}
