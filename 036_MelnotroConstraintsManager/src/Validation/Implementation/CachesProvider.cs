/*
 * Caches, for each rule, the pair of scopes parsed from a constraint, and groups rules whose scope
 * pairs give the same text. FillScopesCache must run for a rule before GetRulesWithSameScoupes is
 * asked about it, because the lookup indexes both dictionaries directly and throws
 * KeyNotFoundException for an unknown rule or key. Grouping keys on ScopesPair.ToString(), so two
 * pairs count as the same exactly when their text is equal. Reset empties both dictionaries
 * together so they stay consistent.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Parsers;
using Melnotro.ConstraintsManager.Validation.ValidationResults;

namespace Melnotro.ConstraintsManager.Validation.Implementation
{
    public class CachesProvider
    {
        private readonly ScopeGroupExpressionParser expressionParser = new ScopeGroupExpressionParser();
        private readonly Dictionary<IRuleData, ScopesPair> ruleScopes = new Dictionary<IRuleData, ScopesPair>();
        private readonly Dictionary<string, List<IRuleData>> rulesByScoupes = new Dictionary<string, List<IRuleData>>();
        
        public void Reset()
        {
            ruleScopes.Clear();
            rulesByScoupes.Clear();
        }

        private ScopesPair GetScopesKey(IConstraintData constraint, IRuleData rule)
        {
            return new ScopesPair(expressionParser.ParseFirstScopeData(constraint, rule), expressionParser.ParseSecondScopeData(constraint, rule));
        }

        private void FillScopesCache(IConstraintData constraint, IRuleData rule)
        {
            // A rule that is already cached keeps the scopes from its first constraint: it is
            // neither parsed again nor added to a second group, so each rule sits in exactly one
            // list.
            if (ruleScopes.ContainsKey(rule))
            {
                return;//already known 
            }

            var key = GetScopesKey(constraint, rule);
            ruleScopes.Add(rule, key);
            
            string keyString = key.ToString();

            List<IRuleData> rules;
            if (!rulesByScoupes.TryGetValue(keyString, out rules))
            {//First occurrance of rule with such scope combination
                rules = new List<IRuleData>();
                rulesByScoupes.Add(keyString, rules);
            }
            rules.Add(rule);//For any rule (i.e. first or not first)
        }

        public void FillScopesCache(IConstraintData constraint, IEnumerable<IRuleData> rules)
        {
            foreach (var rule in rules)
            {
                FillScopesCache(constraint, rule);
            }
        }

        public IEnumerable<IRuleData> GetRulesWithSameScoupes(IRuleData rule, out ScopesPair scopes)
        {
            scopes = ruleScopes[rule];
            string keyString = scopes.ToString();
            // The filter is lazy and compares by reference, so the rule itself is left out; a rule
            // alone in its group yields an empty sequence.
            return rulesByScoupes[keyString].Where(r => r != rule);
        }

        public IEnumerable<IRuleData> GetRulesWithSameScoupes(IRuleData rule)
        {
            ScopesPair scopes;
            return GetRulesWithSameScoupes(rule, out scopes);
        }
    }

}
