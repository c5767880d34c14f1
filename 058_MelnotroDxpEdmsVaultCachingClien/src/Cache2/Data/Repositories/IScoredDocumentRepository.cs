/*
 * Cache2 contract for TblScoredDocument rows that adds category queries and two paged searches to
 * the generic operations. Each paged search returns one sequence and reports a separate count
 * through its out total parameter. The parametric variant takes a ParametricFilterDto list first
 * and names its sort argument orderByField rather than orderByParameterName.
 */
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using System.Collections.Generic;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories
{
    internal interface IScoredDocumentRepository : IGenericRepository<TblScoredDocument>
    {
        Dictionary<string, int> GetCategories();
        IEnumerable<string> GetGuidsByCategory(string categoryGuid);

        IEnumerable<TblScoredDocument> GetWithPagination(string text, string revisionGuid, List<string> categories, string orderByParameterName, bool orderByAsc, bool sortAsNumber, int start, int limit, out int total);

        IEnumerable<TblScoredDocument> GetWithPaginationByParameters(
    List<ParametricFilterDto> parametricFilters,
    string text,
    string revisionGuid,
    List<string> categories,
    string orderByField,
    bool orderByAsc,
    bool sortAsNumber,
    int start,
    int limit,
    out int total);

    }
}
