/*
 * Attaches directive constraints to a constraint object adapter by looking up the rule adapters
 * registered under that object's scope expression.
 */
using System.Linq;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Core.Design;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public class ConstraintObjectAdapterCollectorUtils
{
    public static void AddDirectiveConstraintAdapters(ConstraintObjectAdapter constraintObjectAdapter,
        IReadOnlyMultiMap<string, RuleAdapter> directiveRuleAdaptersMap)
    {
        // An object whose scope expression has no entry in the map gets no directive constraints.
        if (!directiveRuleAdaptersMap.TryGetValue(constraintObjectAdapter.GetScopeExpression(), out var directiveRuleAdapters))
        {
            return;
        }
        
        foreach (var ruleAdapter in directiveRuleAdapters)
        {
            var directiveObjects = ruleAdapter.OwnerDirectives
                .Select(d => d.DirectiveObject)
                .OfType<ParameterSetBase>()
                .ToList();
            // A rule whose owner directives carry at least one ParameterSetBase object becomes a
            // DirectiveConstraintAdapter holding those objects. Otherwise a plain
            // ConstraintAdapter is built from the rule, but both kinds are added through
            // AddDirectiveConstraint.
            if (directiveObjects.Count != 0)
            {
                constraintObjectAdapter.AddDirectiveConstraint(DirectiveConstraintAdapter.FromRuleAdapter(ruleAdapter, constraintObjectAdapter, directiveObjects));
            }
            else
            {
                constraintObjectAdapter.AddDirectiveConstraint(ConstraintAdapter.FromRuleAdapter(ruleAdapter, constraintObjectAdapter));
            }
        }
    }
}
