/*
 * Reads, filters, sorts and pages scored documents kept in a SQLite cache, and every read path
 * here joins the lifecycle-state table and keeps only rows whose state has IsApplicable set. The
 * base class must report column positions through UpdateFieldIndex before ReadRecord uses them on
 * each row. Sorting is driven by a named row in the parameter table. GetWithPagination does this
 * join in SQL, while GetWithPaginationByParameters does it in memory after parametric filtering.
 * Reads that return documents finish with FillDocumentParameters, and deletion removes parameter
 * rows before the documents they belong to.
 */
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using Melnotro.Sdk.DxpAppServer.Extentions;
using Dapper;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories;

/// <summary>
/// Adds four nullable text columns to the generic repository, plus queries that use the
/// lifecycle-state and parameter repositories passed to the constructor.
/// </summary>
class ScoredDocumentRepository: GenericRepository<TblScoredDocument>, IScoredDocumentRepository
{
    /// <summary>
    /// Used as the sort parameter name when none or "&lt;score&gt;" is given, so the parameter row
    /// stored under this name decides the order.
    /// </summary>
    private const string CreatedAtFieldName = "CreatedAtC623975962814A5FAAD7FA1CD85DA0DB";
    
    private readonly IGenericRepository<TblLifecycleState> lifecycleStatesRepository;
    private readonly IGenericRepository<TblScoredDocumentParam> scoredDocumParamRepository;
    /// <summary>
    /// Column ordinals stay -1 until UpdateFieldIndex sees the matching column name, and ReadRecord
    /// uses them as they are.
    /// </summary>
    private int guidIndex = -1;
    private int textIndex = -1;
    private int itemGuidIndex=-1;
    private int categoryIdIndex =-1;
    private int lifeCycleStateGuidIndex = -1;
    
    public ScoredDocumentRepository(SQLiteConnection connection, TimeSpan entityTtl,
        IGenericRepository <TblLifecycleState> lifecycleStatesRepository,
        IGenericRepository<TblScoredDocumentParam> scoredDocumParamRepository) : base(connection, entityTtl)
    {
        this.lifecycleStatesRepository = lifecycleStatesRepository;
        this.scoredDocumParamRepository = scoredDocumParamRepository;
    }

    /// <summary>
    /// Compares column names ordinally, so case must match exactly, and ignores any name not listed
    /// here.
    /// </summary>
    protected override void UpdateFieldIndex(int index, string name)
    {
        if (string.CompareOrdinal(name, nameof(TblScoredDocument.Guid)) == 0)
        {
            guidIndex = index;
            return;
        }

        if (string.CompareOrdinal(name, nameof(TblScoredDocument.Text)) == 0)
        {
            textIndex = index;
            return;
        }

        if (string.CompareOrdinal(name, nameof(TblScoredDocument.ItemGuid)) == 0)
        {
            itemGuidIndex = index;
            return;
        }

        if (string.CompareOrdinal(name, nameof(TblScoredDocument.CategoryId)) == 0)
        {
            categoryIdIndex = index;
            return;
        }

        if (string.CompareOrdinal(name, nameof(TblScoredDocument.LifeCycleStateGuid)) == 0)
        {
            lifeCycleStateGuidIndex = index;
        }
    }

    /// <summary>
    /// Guid is read as a required string and the other four columns may be null; the base call then
    /// fills the inherited fields.
    /// </summary>
    protected override void ReadRecord(SQLiteDataReader reader, TblScoredDocument result)
    {
        result.Guid = reader.GetString(guidIndex);
        result.Text = reader.GetStringNullable(textIndex);
        result.ItemGuid = reader.GetStringNullable(itemGuidIndex);
        result.CategoryId = reader.GetStringNullable(categoryIdIndex);
        result.LifeCycleStateGuid = reader.GetStringNullable(lifeCycleStateGuidIndex);
        
        base.ReadRecord(reader, result);
    }
    
    protected override void SetUpdateParams(TblScoredDocument entity, SQLiteCommand command)
    {
        command.Parameters.AddWithValue($"@{nameof(TblScoredDocument.Text)}", entity.Text);
        command.Parameters.AddWithValue($"@{nameof(TblScoredDocument.ItemGuid)}", entity.ItemGuid);
        command.Parameters.AddWithValue($"@{nameof(TblScoredDocument.CategoryId)}", entity.CategoryId);
        command.Parameters.AddWithValue($"@{nameof(TblScoredDocument.LifeCycleStateGuid)}", entity.LifeCycleStateGuid);
        base.SetUpdateParams(entity, command);
    }

    /// <summary>
    /// Counts applicable documents per non-null category, e.g. three rows in category A and one in
    /// B give {A: 3, B: 1}.
    /// </summary>
    public Dictionary<string, int> GetCategories()
    {
        var found = InternalGetByFilter($"{nameof(TblScoredDocument.CategoryId)} is not null");
        var grouped = found.GroupBy(m => m.CategoryId, m => m.Guid);
        return grouped.ToDictionary(m => m.Key, m => m.Count());
    }
    
    public IEnumerable<string> GetGuidsByCategory(string categoryGuid)
    {
        var found = InternalGetByFilter($"{nameof(TblScoredDocument.CategoryId)} = '{EscapeSqlLiteral(categoryGuid)}'");
        return found.Select(m => m.Guid).ToList();
    }

    /// <summary>
    /// Documents must satisfy every parametric filter: the matching parameter rows for all filters
    /// are pooled, grouped by document, and a document is kept only if its group has as many rows
    /// as there are filters.
    /// </summary>
    public IEnumerable<TblScoredDocument> GetWithPaginationByParameters(List<ParametricFilterDto> parametricFilters,
        string text, string revisionGuid, List<string> categories,
        string orderByField, bool orderByAsc, bool sortAsNumber,
        int start, int limit, out int total)
    {
        total = 0;
        // Runs the plain query with limit 1 first; total is set again below from the documents
        // that pass the parametric filters.
        GetWithPagination(text, revisionGuid, categories, orderByField, orderByAsc, sortAsNumber, 0, 1, out total);
        
        IEnumerable<string> guidsWithParameterValues = parametricFilters
            .SelectMany(x =>
            {
                if (x.NormValue != null)
                {
                    var normValue = x.NormValue.Value;
                    // The tolerance is a thousandth of the filter value, so 2000 gives eps 2:
                    // equality accepts 1998 to 2002, and MustNotBeEqual accepts anything outside
                    // that range.
                    var eps = Math.Abs(normValue / 1000);
                    var filter = $"{nameof(TblScoredDocumentParam.ParamName)} = '{EscapeSqlLiteral(x.ParameterId)}' " + 
                                 $"and {nameof(TblScoredDocumentParam.ParamValueNorm)} is not null";

                    filter += x.MustNotBeEqual 
                        ? $" and abs({nameof(TblScoredDocumentParam.ParamValueNorm)} - {normValue.ToString(System.Globalization.CultureInfo.InvariantCulture)}) > {eps.ToString(System.Globalization.CultureInfo.InvariantCulture)}" 
                        : $" and abs({nameof(TblScoredDocumentParam.ParamValueNorm)} - {normValue.ToString(System.Globalization.CultureInfo.InvariantCulture)}) <= {eps.ToString(System.Globalization.CultureInfo.InvariantCulture)}";

                    return scoredDocumParamRepository.GetByFilter(filter);
                }
                // Without a numeric value the raw ParamValue text is compared, either excluded or
                // required to match exactly.
                if (x.MustNotBeEqual)
                {
                    return scoredDocumParamRepository.GetByFilter(
                        $"{nameof(TblScoredDocumentParam.ParamName)} = '{EscapeSqlLiteral(x.ParameterId)}' " +
                        $"and {nameof(TblScoredDocumentParam.ParamValue)} != '{EscapeSqlLiteral(x.Value)}'"
                    );
                }


                return scoredDocumParamRepository.GetByFilter(
                    $"{nameof(TblScoredDocumentParam.ParamName)} = '{EscapeSqlLiteral(x.ParameterId)}' " +
                    $"and {nameof(TblScoredDocumentParam.ParamValue)} = '{EscapeSqlLiteral(x.Value)}'"
                );
            })
            .GroupBy(x => x.ScoredDocumentGuid)
            .Where(x => x.Count() == parametricFilters.Count)
            .Select(x => x.Key);

        // Loads the rows for the chosen sort field, but only for documents that passed the
        // parametric filters.
        var orderFilter = $"{nameof(TblScoredDocumentParam.ParamName)} = '{EscapeSqlLiteral(orderByField)}' " + 
                          $"and {nameof(TblScoredDocumentParam.ScoredDocumentGuid)} in {GetInQueryList(guidsWithParameterValues)} collate nocase";
        
        
        var sortingParameters = scoredDocumParamRepository.GetByFilter(orderFilter);
        
        // Left join: a document with no sort row gets a null sortingParam, and LINQ treats null as
        // smallest, so it sorts first ascending and last descending.
        var joinedDocuments = guidsWithParameterValues
            .GroupJoin(sortingParameters, 
                x => x,
                x => x.ScoredDocumentGuid,
                (docId, sortingParams) => new { docId, sortingParams})
            .SelectMany(
                x => x.sortingParams.DefaultIfEmpty(),
                (docIdJoined, sortingParam) => new { docIdJoined.docId, sortingParam });

        var orderedDocuments = orderByAsc
            ? sortAsNumber
                ? joinedDocuments.OrderBy(x => x.sortingParam?.ParamValueNorm)
                : joinedDocuments.OrderBy(x => x.sortingParam?.ParamValue)
            : sortAsNumber
                ? joinedDocuments.OrderByDescending(x => x.sortingParam?.ParamValueNorm)
                : joinedDocuments.OrderByDescending(x => x.sortingParam?.ParamValue);

        var sortedDocuments = orderedDocuments
            .Select(x => x.docId);

        // Keywords are split on spaces, and a document passes if any keyword occurs
        // case-insensitively anywhere in its Text. An empty categories list means any category is
        // accepted.
        var keywords = (text ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

        var filteredDocuments = sortedDocuments
            .Select(x => GetByID(x))
            .Where(x => x != null && (!categories.Any() || categories.Contains(x.CategoryId)))
            .Where(x => string.IsNullOrEmpty(text)? true : keywords.Any(y => x.Text != null && x.Text.ToLowerInvariant().Contains(y.ToLowerInvariant())))
            .ToList();
        // The total counts documents after all filters but before paging.
        total = filteredDocuments.Count;

        // For example, start 20 and limit 10 return items 20 to 29 of the filtered list.
        var paginationResult = filteredDocuments
            .Skip(start)
            .Take(limit)
            .ToList();
        
        // Parameters are loaded only for the returned page.
        FillDocumentParameters(paginationResult);
        return paginationResult;
    }
    
    public IEnumerable<TblScoredDocument> GetWithPagination(string? text, string revisionGuid,
        List<string> categories, string orderByParameterName, bool orderByAsc, bool sortAsNumber, int start, int limit,
        out int total)
    {
        if (string.IsNullOrEmpty(orderByParameterName) || orderByParameterName == "<score>")
        {
            orderByParameterName = CreatedAtFieldName;
        }


        bool addTextCondition = false;
        if (!string.IsNullOrEmpty(text))
        {
            // Text becomes a glob pattern: "pump" turns into "*[ ,-]pump*", matching the word
            // after a space, comma or hyphen anywhere in the text.
            text = text.ToLowerInvariant();
            if (!text.EndsWith("*"))
            {
                text += "*";
            }

            if (!text.StartsWith("*"))
            {
                text = "*[ ,-]" + text;
            }

            addTextCondition = true;
        }

        BuildSqlQueries(categories, addTextCondition, orderByAsc, sortAsNumber, revisionGuid, out string rawSqlCount,
            out string rawFullSql);

        using (SQLiteCommand command = new SQLiteCommand(Connection))
        {
            command.Parameters.AddWithValue("@ParamName", orderByParameterName);
            if (addTextCondition)
            {
                command.Parameters.AddWithValue("@Text", text);
            }

            if (!string.IsNullOrEmpty(revisionGuid))
            {
                command.Parameters.AddWithValue("@Guid", revisionGuid);
            }

            // The count runs before offset and limit are added because its query has no paging
            // clause.
            command.CommandText = rawSqlCount;
            total = Convert.ToInt32(command.ExecuteScalar());

            command.Parameters.AddWithValue(SqLiteOffsetParam, start);
            command.Parameters.AddWithValue(SqLiteLimitParam, limit);
            command.Parameters.AddWithValue("@Guid", revisionGuid);

            command.CommandText = rawFullSql;
            List<TblScoredDocument> scoredDocuments = ConvertFromReader(command.ExecuteReader()).ToList();
            FillDocumentParameters(scoredDocuments);
            return scoredDocuments;
        }
    }

    /// <summary>
    /// The caller's filter is raw SQL wrapped in parentheses and ANDed with the applicable-state
    /// condition, so an "or" inside it cannot bypass that condition.
    /// </summary>
    private string GetSelectQuery(string? filter = null)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append($"SELECT sd.* FROM {GetTableName()} sd");
        sb.Append(
            $" join {lifecycleStatesRepository.GetTableName()} lfs on lfs.{nameof(TblLifecycleState.Guid)} = sd.{nameof(TblScoredDocument.LifeCycleStateGuid)}");
        sb.Append(@" where lfs.IsApplicable");
        if (!string.IsNullOrWhiteSpace(filter))
        {
            sb.Append($" and ({filter})");
        }

        return sb.ToString();
    }

    /// <summary>
    /// Returns documents with Parameters not filled; GetByFilter fills them.
    /// </summary>
    private List<TblScoredDocument> InternalGetByFilter(string filter)
    {
        using (SQLiteCommand command = new SQLiteCommand(Connection))
        {
            command.CommandText = GetSelectQuery(filter);
            
            return ConvertFromReader(command.ExecuteReader()).ToList();
        }
    }
    
    public override IEnumerable<TblScoredDocument> GetByFilter(string filter)
    {
        var found = InternalGetByFilter(filter);
        FillDocumentParameters(found);
        return found;
    }

    /// <summary>
    /// Both queries come from one template: {0} is the select list and {1} is the ordering and
    /// paging clause, and doubled braces keep them for string.Format.
    /// </summary>
    private void BuildSqlQueries(List<string> categories, bool addTextCondition, bool orderByAsc, bool sortAsNumber,
        string revisionGuid, out string rawSqlCount,
        out string rawFullSql)
    {
        string paramFieldName = sortAsNumber ? nameof(TblScoredDocumentParam.ParamValueNorm) : nameof(TblScoredDocumentParam.ParamValue);
        // A space is put before the lowered text so a word at the very start still matches the "*[
        // ,-]" glob built in GetWithPagination, e.g. " pump station" matches "*[ ,-]pump*".
        var revisionFilter = !string.IsNullOrEmpty(revisionGuid) ? $"and sd.Guid = @guid collate nocase" : string.Empty;
        var textFilter = addTextCondition ? $"and (' ' || lower(sd.Text)) glob @text" : string.Empty;

        var categoryFilter = categories == null || !categories.Any()
            ? string.Empty
            : $"and " + categories.GenerateSqlInClause("sd.CategoryId");

        var orderDirection = orderByAsc ? "Asc" : "Desc";
        // The subquery aliases the max of the chosen column as ParamValue, so this clause sorts
        // numeric and text values alike. Documents without the parameter get null from the outer
        // join.
        var orderClause = $"order by p.{nameof(TblScoredDocumentParam.ParamValue)} collate nocase {orderDirection} limit @limit offset @offset";

        var template = $@"select {{0}}
                   from {GetTableName()} sd
                   inner join {lifecycleStatesRepository.GetTableName()} lf on sd.{nameof(TblScoredDocument.LifeCycleStateGuid)} = lf.{nameof(TblLifecycleState.Guid)} and lf.IsApplicable = 1
                   {revisionFilter} {textFilter} {categoryFilter}
                   left outer join
                   (
                       select p.{nameof(TblScoredDocumentParam.ScoredDocumentGuid)}, max(p.{paramFieldName}) as {nameof(TblScoredDocumentParam.ParamValue)}
                         from {scoredDocumParamRepository.GetTableName()} p
                       where p.{nameof(TblScoredDocumentParam.ParamName)} = @paramname
                       group by p.{nameof(TblScoredDocumentParam.ScoredDocumentGuid)}
                   ) p
                   on sd.{nameof(TblScoredDocument.Guid)} = p.{nameof(TblScoredDocumentParam.ScoredDocumentGuid)}
                   {{1}}";
        
        // The count uses the template with no ordering or limit, and the full query adds the order
        // clause with @limit and @offset.
        rawSqlCount = string.Format(template, "count(1)", string.Empty);
        rawFullSql = string.Format(template, "sd.*", orderClause);
    }

    /// <summary>
    /// Loads all parameter rows in one IN query, then gives each document the rows whose
    /// ScoredDocumentGuid equals its Guid exactly. A null or empty list returns without querying.
    /// </summary>
    private void FillDocumentParameters(List<TblScoredDocument> documents)
    {
        if (documents is null || !documents.Any())
        {
            return;
        }

        var ids = documents.Select(t => t.Guid);
        var parameters = scoredDocumParamRepository
            .GetByFilter($"{nameof(TblScoredDocumentParam.ScoredDocumentGuid)} in {GetInQueryList(ids)} collate nocase").ToList();
        foreach (TblScoredDocument document in documents)
        {
            document.Parameters =
                parameters.Where(m => m.ScoredDocumentGuid == document.Guid).ToList();
        }
    }

    /// <summary>
    /// Declares this table's four text columns with no NOT NULL constraint.
    /// </summary>
    protected override IEnumerable<string> GetFieldsSql()
    {
        yield return $"[{nameof(TblScoredDocument.Text)}] nvarchar";
        yield return $"[{nameof(TblScoredDocument.ItemGuid)}] nvarchar";
        yield return $"[{nameof(TblScoredDocument.CategoryId)}] nvarchar";
        yield return $"[{nameof(TblScoredDocument.LifeCycleStateGuid)}] nvarchar";
    }

    /// <summary>
    /// Collects the ids of applicable documents that match the filter, deletes their parameter
    /// rows, then runs the base delete with the same filter.
    /// </summary>
    public override void DeleteByFilter(string filter)
    {
        var toDelete = new List<string>();
        foreach (var document in InternalGetByFilter(filter))
        {
            toDelete.Add(document.Guid);
        }

        scoredDocumParamRepository.DeleteByFilter($"{nameof(TblScoredDocumentParam.ScoredDocumentGuid)} in {GetInQueryList(toDelete)} collate nocase");
        base.DeleteByFilter(filter);
    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a '...' SQL literal. A null value becomes
    /// an empty string.
    /// </summary>
    private static string EscapeSqlLiteral(object value)
    {
        return Convert.ToString(value)?.Replace("'", "''");
    }
}
