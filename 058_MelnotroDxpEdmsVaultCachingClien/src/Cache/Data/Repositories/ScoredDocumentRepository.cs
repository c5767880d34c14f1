/*
 * Reads cached scored documents, showing only those whose lifecycle state is applicable.
 * GetCategories and GetGuidsByCategory filter through LINQ, GetWithPagination builds raw SQL run
 * through Dapper, and GetWithPaginationByParameters filters parameter rows in LINQ before paging.
 * The paging methods finish by loading each returned document's parameter rows with
 * FillDocumentParameters. GetBase applies the same applicability join to every inherited query and
 * eagerly includes Parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using Melnotro.Sdk.DxpAppServer.Extentions;
using Dapper;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Repositories;

class ScoredDocumentRepository : GenericRepository<TblScoredDocument>, IScoredDocumentRepository
{
    /// <summary>
    /// Used as the sort parameter name when no sort field or "&lt;score&gt;" is requested.
    /// </summary>
    private const string CreatedAtFieldName = "CreatedAtC623975962814A5FAAD7FA1CD85DA0DB";
    private readonly GenericRepository<TblLifecycleState> lifecycleStatesRepository;
    private readonly GenericRepository<TblScoredDocumentParam> scoredDocumParamRepository;

    public ScoredDocumentRepository(CacheContext context, TimeSpan entityTtl, GenericRepository<TblLifecycleState> lifecycleStatesRepository,
        GenericRepository<TblScoredDocumentParam> scoredDocumParamRepository)
        : base(context, entityTtl)
    {
        this.lifecycleStatesRepository = lifecycleStatesRepository;
        this.scoredDocumParamRepository = scoredDocumParamRepository;
    }

    /// <summary>
    /// Counts applicable documents per non-empty CategoryId, keyed by category.
    /// </summary>
    public Dictionary<string, int> GetCategories()
    {
        return GetScoredDocumentsView(DbSet)
            .Where(m => !string.IsNullOrEmpty(m.CategoryId))
            .GroupBy(m => m.CategoryId, m => m.Guid)
            .ToDictionary(m => m.Key, m => m.Count());
    }

    public IEnumerable<string> GetGuidsByCategory(string categoryGuid)
    {
        return GetScoredDocumentsView(DbSet)
            .Where(m => m.CategoryId == categoryGuid)
            .Select(m => m.Guid)
            .ToList();
    }

    public IEnumerable<TblScoredDocument> GetWithPaginationByParameters(List<ParametricFilterDto> parametricFilters, string? text,  string? revisionGuid, List<string> categories,
        string? orderByField, bool orderByAsc, bool sortAsNumber,
        int start, int limit, out int total)
    {
        total = 0;
        GetWithPagination(text, revisionGuid, categories, orderByField, orderByAsc, sortAsNumber, 0, 1, out total);

        // Each filter yields the parameter rows it accepts, and grouping by document keeps
        // documents whose matched row count equals the filter count. With an empty filter list
        // nothing is yielded, so the result is empty.
        var filteredByParams = parametricFilters
            .SelectMany(x =>
                {
                    if (x.NormValue != null)
                    {
                        var filterValue = x.NormValue.Value;
                        // Numeric filters compare with a relative tolerance. For 500 the precision
                        // is 0.5, so 500.3 matches and 501 does not. The explicit equality test
                        // keeps a filter value of 0 usable, where the precision is also 0.
                        var precision = Math.Abs(filterValue / 1000);

                        return x.MustNotBeEqual
                            ? scoredDocumParamRepository.Get(y => y.ParamName == x.ParameterId && y.ParamValueNorm != null &&
                                                                  Math.Abs(y.ParamValueNorm.Value - filterValue) > precision)
                            : scoredDocumParamRepository.Get(y => y.ParamName == x.ParameterId && y.ParamValueNorm != null &&
                                                                  (Math.Abs(y.ParamValueNorm.Value - filterValue) < precision || y.ParamValueNorm.Value == filterValue));
                    }

                    return x.MustNotBeEqual
                        ? scoredDocumParamRepository.Get(y => y.ParamName == x.ParameterId && y.ParamValue != x.Value)
                        : scoredDocumParamRepository.Get(y => y.ParamName == x.ParameterId && y.ParamValue == x.Value);
                }
            )
            .GroupBy(x => x.ScoredDocumentGuid)
            .Where(x => x.Count() == parametricFilters.Count);

        var docGuids = filteredByParams.Select(x => x.Key);

        var sortingParams = scoredDocumParamRepository.Get(x => x.ParamName == orderByField && docGuids.Contains(x.ScoredDocumentGuid));


        // A left join via GroupJoin and DefaultIfEmpty keeps documents that lack the sort
        // parameter, with a null sortingParam.
        var joined = docGuids.GroupJoin(sortingParams, 
                x => x,
                x => x.ScoredDocumentGuid,
                (docId, sortingParams) => new { docId, sortingParams }
            )
            .SelectMany(x => x.sortingParams.DefaultIfEmpty(),
                (docIdJoined, sortingParam) => new { docIdJoined.docId, sortingParam });

        var ordered = orderByAsc
            ? sortAsNumber
                ? joined.OrderBy(x => x.sortingParam?.ParamValueNorm)
                : joined.OrderBy(x => x.sortingParam?.ParamValue)
            : sortAsNumber
                ? joined.OrderByDescending(x => x.sortingParam?.ParamValueNorm)
                : joined.OrderByDescending(x => x.sortingParam?.ParamValue);

        var result = ordered.Select(x => x.docId);

        // Keywords come from splitting on spaces. A document passes if any keyword occurs in its
        // Text, ignoring case.
        string[] keywords = (text ?? string.Empty).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

        // Each id is loaded with GetByID. Ids that return null are dropped, and categories only
        // restrict results when the list is non-empty.
        var filteredByCategories = categories.Any() ? result.Select(x => GetByID(x)).Where(x => x != null && categories.Contains(x.CategoryId)) : result.Select(x => GetByID(x)).Where(x => x != null);
        var matchingDocuments = filteredByCategories.Where(x => string.IsNullOrEmpty(text) || keywords.Any(y => x.Text != null && x.Text.ToLowerInvariant().Contains(y.ToLowerInvariant()))).ToList();
        // The total is counted before Skip and Take, so it reflects all matches rather than just
        // the page.
        total = matchingDocuments.Count;
        var resultDocuments = matchingDocuments.Skip(start).Take(limit).ToList();
        FillDocumentParameters(resultDocuments);
        return resultDocuments;
    }


    public IEnumerable<TblScoredDocument> GetWithPagination(string? text, string? revisionGuid, List<string> categories, string? orderByParameterName, bool orderByAsc, bool sortAsNumber,
        int start, int limit, out int total)
    {
        // An empty name or "<score>" falls back to CreatedAtFieldName.
        if (string.IsNullOrEmpty(orderByParameterName) || orderByParameterName == "<score>")
        {
            orderByParameterName = CreatedAtFieldName;
        }

        bool addTextCondition = false;
        // The term becomes a lowercase glob pattern. "Foo" turns into "*[ ,-]foo*", matching "foo"
        // after a space, comma or hyphen. "*foo" only gains the trailing star and matches
        // anywhere.
        if (!string.IsNullOrEmpty(text))
        {
            addTextCondition = true;
            text = text.ToLowerInvariant();
            if (!text.EndsWith("*"))
                text += "*";
            if (!text.StartsWith("*"))
                text = "*[ ,-]" + text;
        }

        BuildSqlQueries(categories, addTextCondition, orderByAsc, sortAsNumber, revisionGuid, out var rawSqlCount, out var rawFullSql);

        var dp = new DynamicParameters();
        dp.Add("@paramname", orderByParameterName);
        if (addTextCondition)
            dp.Add("@text", text);
        if (!string.IsNullOrEmpty(revisionGuid))
            dp.Add("@guid", revisionGuid!);

        // The count runs first, before @offset and @limit are added, because its SQL has no paging
        // clause.
        total = Context.Database.Connection.ExecuteScalar<int>(rawSqlCount, dp);

        dp.Add("@offset", start);
        dp.Add("@limit", limit);

        var list = Context.Database.Connection.Query<TblScoredDocument>(rawFullSql, dp).ToList();
        FillDocumentParameters(list);
        return list;
    }

    /// <summary>
    /// Every inherited query goes through the applicability join and eagerly includes Parameters.
    /// </summary>
    protected override IQueryable<TblScoredDocument> GetBase(Expression<Func<TblScoredDocument, bool>>? filter, string? includeProperties)
    {
        var documentsQuery = base.GetBase(filter, includeProperties);
        var scoredDocuments = GetScoredDocumentsView(documentsQuery);
        var includedScoredDocuments = scoredDocuments.Include(m => m.Parameters);
        return includedScoredDocuments;
    }

    private IQueryable<TblScoredDocument> GetScoredDocumentsView(IQueryable<TblScoredDocument> scoredDocuments)
    {
        // An inner join to lifecycle states drops documents whose state is missing or not
        // applicable.
        var resultScoreDocument = scoredDocuments.Join(lifecycleStatesRepository.AsQueryable(),
                sd => sd.LifeCycleStateGuid,
                lfs => lfs.Guid,
                (sd, lfs) => new { sd, lfs }
            )
            .Where(pair => pair.lfs.IsApplicable)
            .Select(pair => pair.sd);
        return resultScoreDocument;
    }

    private void BuildSqlQueries(List<string>? categories, bool addTextCondition, bool orderByAsc, bool sortAsNumber, string? revisionGuid, out string rawSqlCount, out string rawFullSql)
    {
        // Numeric sorts aggregate ParamValueNorm and text sorts aggregate ParamValue. Both are
        // exposed under the alias ParamValue, so the ORDER BY clause stays the same.
        string paramName = sortAsNumber ? nameof(TblScoredDocumentParam.ParamValueNorm) : nameof(TblScoredDocumentParam.ParamValue);

        // The revision, text and category conditions are appended to the lifecycle join's ON
        // clause, which narrows the inner join.
        var queryRevGuid = !string.IsNullOrEmpty(revisionGuid) ? $"and sd.{nameof(TblScoredDocument.Guid)} = @guid collate nocase" : string.Empty;
        var queryText = addTextCondition ? $"and lower(sd.{nameof(TblScoredDocument.Text)}) glob @text" : string.Empty;
        var queryCategories = categories == null || !categories.Any() ? string.Empty : "and " + categories.GenerateSqlInClause($"sd.{nameof(TblScoredDocument.CategoryId)}");
        var queryOrder = orderByAsc ? "Asc" : "Desc";

        var queryLimit = $"order by p.ParamValue collate nocase {queryOrder} limit @limit offset @offset";

        // Doubled braces survive interpolation as {0} and {1}, which string.Format later fills
        // with the select list and the paging tail. The subquery takes the maximum value per
        // document, so a document with repeated parameter rows still yields one row. The left join
        // keeps documents without that parameter.
        var rawSqlTemplate = $@"select {{0}}
                   from {Context.ScoredDocuments.GetTableName()} sd
                   inner join {Context.LifecycleStates.GetTableName()} lf on sd.LifeCycleStateGuid = lf.Guid and lf.IsApplicable = 1
                   {queryRevGuid} {queryText} {queryCategories}
                   left outer join
                   (
                       select p.ScoredDocumentGuid, max(p.{paramName}) as ParamValue
                         from {Context.ScoredDocumentParams.GetTableName()} p
                       where p.ParamName = @paramname
                       group by p.ScoredDocumentGuid
                   ) p
                   on sd.Guid = p.ScoredDocumentGuid
                   {{1}}";

        // The count and page queries share one template, so their filters cannot drift apart.
        rawSqlCount = string.Format(rawSqlTemplate, "count(1)", string.Empty);
        rawFullSql = string.Format(rawSqlTemplate, "sd.*", queryLimit);
    }

    /// <summary>
    /// All parameters for the given documents are fetched in one query, then assigned in memory to
    /// each document by Guid. Null or empty input returns without querying.
    /// </summary>
    private void FillDocumentParameters(List<TblScoredDocument>? documents)
    {
        if (documents == null || !documents.Any())
        {
            return;
        }

        var guids = documents.Select(t => t.Guid);

        var paramsOfTheseDocuments = scoredDocumParamRepository
            .Get(m => guids.Contains(m.ScoredDocumentGuid))
            .ToList();

        foreach (var document in documents)
        {
            document.Parameters = paramsOfTheseDocuments.Where(m => m.ScoredDocumentGuid == document.Guid).ToList();
        }
    }
}
