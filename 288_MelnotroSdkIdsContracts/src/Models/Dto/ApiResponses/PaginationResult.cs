/*
 * One page of items of type T, with the overall total and whether more pages remain.
 */
namespace Melnotro.Sdk.Ids.Contracts.Models.Dto.ApiResponses;

using System.Collections.Generic;

public class PaginationResult<T>
{
    public int TotalCount { get; set; }
    public bool HasMore { get; set; }
    public List<T> Items { get; set; }
}
