/*
 * Contract for a document's default rules. It exposes the default constraint, lists and maps
 * default rules by RuleType, creates or removes the default for one rule, and clears them all. It
 * also reports which scope group types a rule type supports, maps rule types to names and back,
 * and generates scope and rule names.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public interface IDocumentDefaultsService
    {
        IConstraintData DefaultConstraintData { get; }
        bool ShowDefaultRuleValues { get; set; }

        IEnumerable<BaseRule> GetDefaultRules();
        Dictionary<RuleType, BaseRule> GetDefaultRulesMap();
        IReadOnlyList<ScopeGroupType> GetRuleSupportedGroups(RuleType ruleType);
        /// <summary>
        /// Keyed by a CLR type, unlike the other lookups here, which take RuleType.
        /// </summary>
        IRuleData GetDefaultRuleData(System.Type ruleType);
        string GetDefaultRuleName(RuleType ruleType);
        RuleType GetRuleTypeByRuleName(string name);
        void CreateDefaultForRule(BaseRule rule);
        void RemoveDefaultForRule(RuleType ruleType);
        void ClearDefaults();
        IEnumerable<IScopeGroupData> GetSubScopeItems(IScopeGroupData managedGroupData);
        string GenerateUniqueScopeName(string name);
        string GenerateRuleName(RuleType ruleType);
    }
}
