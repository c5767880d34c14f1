/*
 * One facet: its name, total hit count, per-value counters, a range flag and optional string
 * bounds.
 */
namespace Melnotro.Services.Search.Client.Dto.Common;

public class DtoFacet
{
	public string FacetName { get; set; } = null!;
	public long TotalHitCount { get; set; }
	public DtoFacetCounter[] Counters { get; set; } = null!;
	public bool SupportRange { get; set; }
	public string? MinValue { get; set; }
	public string? MaxValue { get; set; }
}
