/*
 * Facet query request; the constructor starts the lifecycle exclusion list empty instead of null.
 */
using System.Collections.Generic;

namespace Melnotro.Services.Search.Client.Dto.AdSearch;

public class QueryComponentTypeFacetsRequest
{
	public QueryComponentTypeFacetsRequest()
	{
		ExcludeLifecycleGuids = new();
	}

	public List<string> ExcludeLifecycleGuids { get; set; }
}
