using System;
using System.Linq;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer.Search
{
    /// <summary>
    /// Writes collected conditions as the vault's boolean search condition: a strict match as a
    /// term, a wildcard match as a wildcard query, a block as a nested boolean query. The vault's
    /// search takes no ranges. Subclasses may write field names differently (CreateTerm).
    /// </summary>
    public class VaultServiceRuleProcessor : IRuleProcessor<ALU_SearchConditionBooleanQuery>
    {
        public ALU_SearchConditionBooleanQuery Process(SearchConditionBlock conditions) => new ALU_SearchConditionBooleanQuery
        {
            Clauses = conditions.Rules.Select(rule => new ALU_SearchConditionBooleanClause
            {
                Condition = CreateCondition(rule),
                Occur = rule.Occur == SearchConditionBlock.Occurrence.Must ? ALU_SearchConditionOccur.Must
                    : rule.Occur == SearchConditionBlock.Occurrence.Should ? ALU_SearchConditionOccur.Should
                    : ALU_SearchConditionOccur.MustNot,
            }).ToList()
        };

        protected virtual ALU_SearchConditionTerm CreateTerm(string field, string value) =>
            new ALU_SearchConditionTerm { Field = field, Value = value };

        private ALU_SearchCondition CreateCondition(SearchConditionBlock.Rule rule)
        {
            if (rule.Block != null)
                return Process(rule.Block);
            if (rule.Min.HasValue)
                throw new NotSupportedException($"The vault's search takes no range ({rule.Field}).");
            return rule.IsStrict ? CreateTerm(rule.Field, rule.Value) : new ALU_SearchConditionWildcardQuery { Term = CreateTerm(rule.Field, rule.Value) };
        }
    }
}
