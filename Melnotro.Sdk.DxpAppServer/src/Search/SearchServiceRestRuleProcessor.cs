using System.Linq;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions;

namespace Melnotro.Sdk.DxpAppServer.Search
{
    /// <summary>
    /// Writes collected conditions as the search service's boolean query: a strict match as a term,
    /// a wildcard match as a wildcard query, a range as a range query, a block as a nested boolean
    /// query. Subclasses may write field names differently (CreateTerm).
    /// </summary>
    public class SearchServiceRestRuleProcessor : IRuleProcessor<DtoSearchConditionBooleanQuery>
    {
        public DtoSearchConditionBooleanQuery Process(SearchConditionBlock conditions) => new DtoSearchConditionBooleanQuery
        {
            Items = conditions.Rules.Select(rule => new DtoSearchConditionBooleanQueryItem
            {
                Item = CreateCondition(rule),
                Occur = rule.Occur == SearchConditionBlock.Occurrence.Must ? DtoSearchConditionOccur.DTO_SEARCH_CONDITION_OCCUR_MUST
                    : rule.Occur == SearchConditionBlock.Occurrence.Should ? DtoSearchConditionOccur.DTO_SEARCH_CONDITION_OCCUR_SHOULD
                    : DtoSearchConditionOccur.DTO_SEARCH_CONDITION_OCCUR_MUST_NOT,
            }).ToList()
        };

        protected virtual DtoSearchConditionTerm CreateTerm(string field, string value) =>
            new DtoSearchConditionTerm { Field = field, Value = value };

        private DtoSearchCondition CreateCondition(SearchConditionBlock.Rule rule)
        {
            if (rule.Block != null)
                return Process(rule.Block);
            if (rule.Min.HasValue)
                return new DtoSearchConditionRangeQuery { Field = rule.Field, Min = rule.Min.Value, Max = rule.Max.Value };
            return rule.IsStrict ? CreateTerm(rule.Field, rule.Value) : new DtoSearchConditionWildcardQuery(rule.Field, rule.Value);
        }
    }
}
