/*
 * One facet value paired with its long count.
 */
namespace Melnotro.Services.Search.Client.Dto.Common;

public class DtoFacetCounter
{
	public string Value { get; set; } = null!;
	public long Count { get; set; }
}
