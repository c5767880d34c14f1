using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.Helpers;

/// <summary>
/// Each physical, net and diff pair count treats a null assigned constraint or rule map as
/// assigning nothing, so every rule type is counted.
/// </summary>
internal static class RulesCountHelper
{
    /// <summary>
    /// Only scopes of these types become rows and columns of the clearance matrix.
    /// </summary>
    public static readonly HashSet<ScopeType> TypesDisplayedInClearanceMatrix = new HashSet<ScopeType>()
    {
        ScopeType.Net,
        ScopeType.NetClass,
    };

    /// <summary>
    /// Counts clearance rules
    /// Ommits clearance rules of scopes that have an assigned constraint set
    /// </summary>
    public static int CountRules(this IReadOnlyDictionary<IScopeData, IClearanceConstraintData> source)
    {
        // A scope key present in the assigned constraint sets is skipped along with all its rules;
        // each remaining entry contributes every rule in its inner map.
        return source.Values.Sum(x => x
            .ScopesToClearanceRulesMap
                .Where(scopeToRule =>
                    !x.AssignedConstraintsSets.ContainsKey(scopeToRule.Key)
                )
                .SelectMany(y => y.Value.Values).Count()
            );
    }

    public static int ClearanceMatrixRank(this IReadOnlyDictionary<IScopeData, IClearanceConstraintData> source)
    {
        // Adds one for the row and column that are not a class, so with no class scopes the matrix
        // is 1 by 1; only Net and NetClass class scopes are counted.
        return 1 + source
            .Count(static x => x.Key.IsClass &&
                               RulesCountHelper.TypesDisplayedInClearanceMatrix.Contains(x.Key.ScopeType));
    }

    /// <summary>
    /// Counts physical rules by type
    /// Ommits constraint rules defined in DefaultConstraintSet or sets with no rules of given type
    /// </summary>
    public static int CountRules(this IReadOnlyDictionary<IScopeData, IPhysicalConstraintData> source) =>
        source.Values.Sum(x => x
            .RulesByTypeMap
            .Where(ruleByType => x.AssignedConstraint?.RulesByTypeMap?.ContainsKey(ruleByType.Key) != true)
            .Select(y => y.Value).Count()
        );

    /// <summary>
    /// Counts electical nets rules by type
    /// Ommits constraint rules defined in DefaultConstraintSet or sets with no rules of given type
    /// </summary>
    public static int CountRules(this IReadOnlyDictionary<IScopeData, IElectricalNetsConstraintData> source) =>
        source.Values.Sum(x => x
            .RulesByTypeMap
            .Where(ruleByType => x.AssignedConstraint?.RulesByTypeMap?.ContainsKey(ruleByType.Key) != true)
            .Select(y => y.Value).Count()
        );

    /// <summary>
    /// Counts diff pairs rules by type
    /// Ommits constraint rules defined in DefaultConstraintSet or sets with no rules of given type
    /// </summary>
    public static int CountRules(this IReadOnlyDictionary<IScopeData, IElectricalDiffPairsConstraintData> source) =>
        source.Values.Sum(x => x
            .RulesByTypeMap
            .Where(ruleByType => x.AssignedConstraint?.RulesByTypeMap?.ContainsKey(ruleByType.Key) != true)
            .Select(y => y.Value).Count()
        );

    /// <summary>
    /// Counts pin pair rules by type
    /// </summary>
    public static int CountRules(this IReadOnlyDictionary<IScopeData, IElectricalPinPairsConstraintData> source) =>
        source.Values.Sum(x => x.Rules.Count);

    /// <summary>
    /// Clearance matrix rules are excluded before the advanced check, so they are never counted
    /// even when marked advanced.
    /// </summary>
    public static int CountAdvancedRules(this IReadOnlyDictionary<RuleType, IReadOnlyList<IRuleData>> source) =>
        source
            .Values.SelectMany(rules => rules)
            .Where(x => x is not IClearanceMatrixData) // Exlude Clearance Matrix
            .Where(x => x.IsAdvanced)
            .Count();

    /// <summary>
    /// Returns 0 when the document has no scopes of the given type.
    /// </summary>
    public static int CountClasses(this IConstraintDocument document, ScopeType type)
    {
        if (!document.Scopes.TryGetValue(type, out var classes))
        {
            return 0;
        }

        // The first entry of the scope's collection is not a class, so it is left out of the
        // count; a single entry gives 0.
        return (classes.Count - 1); // Skip scope
    }
}
