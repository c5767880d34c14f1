/*
 * Facet query result where each dictionary key maps to an array of facets.
 */
using System.Collections.Generic;
using Melnotro.Services.Search.Client.Dto.Common;

namespace Melnotro.Services.Search.Client.Dto.AdSearch;

public class QueryComponentTypeFacetsResponse
{
	public Dictionary<string, DtoFacet[]> Facets { get; set; } = null!;
}
