/*
 * Converts the per-object-type clearance overrides of a ClearanceData to and from a compact text
 * form such as "A=B|C=D", and decides whether a clearance is partially overridden.
 * GetOverrideClearancePairs writes that text only for partial data, and
 * SplitOverrideClearancePairs parses the same format back into a set of ClearanceKey.
 * ProjectClearanceObjectToAllRulesToPhysicalDomain copies clearance rules that are paired with the
 * default All scope into the physical domain. It does this first for the document's default
 * physical constraint and then for each clearance constraint, creating physical constraints when
 * they are missing.
 */
namespace ConstraintsManager.Module.Helpers;

using System.Text;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.PcbIntegrations.Mapping;

public static class ClearanceDataHelper
{
    /// <summary>
    /// Separates one overridden type pair from the next in the serialized text.
    /// </summary>
    private static readonly char[] AttributesSeparator = { '|', };
    /// <summary>
    /// Separates the two object type names inside one pair.
    /// </summary>
    private static readonly char[] ClearancePairsSeparator = { '=', };

    /// <summary>
    /// Partial means at least one matrix entry is overridden and at least one is not. Overridden,
    /// plain and overridden gives true. All overridden gives false, and none overridden gives
    /// false. An empty matrix leaves isSameAllClearanceValues true and isOverride false, so it
    /// returns false.
    /// </summary>
    internal static bool GetIsClearancePartialState(ClearanceData concreteRule)
    {
        var isSameAllClearanceValues = true;
        var isOverride = false;
        foreach (var item in concreteRule.ClearanceByObjectTypeMatrix.Values)
        {
            if (item.IsOverridden)
            {
                isOverride = true;
            }
            else
            {
                isSameAllClearanceValues = false;
            }
        }

        return !isSameAllClearanceValues && isOverride;
    }

    /// <summary>
    /// Writes "Type1=Type2|" for each overridden matrix entry, using the enum names, in the
    /// matrix's enumeration order. The result is an empty string when the data is not partial or
    /// nothing is overridden.
    /// </summary>
    internal static string GetOverrideClearancePairs(ClearanceData clearanceData)
    {
        var stringBuilder = new StringBuilder();

        if (clearanceData.IsPartial)
        {
            foreach (var clearanceByTypePair in clearanceData.ClearanceByObjectTypeMatrix)
            {
                if (clearanceByTypePair.Value.IsOverridden)
                {
                    var type1 = clearanceByTypePair.Key.ClearanceType1.ToString();
                    var type2 = clearanceByTypePair.Key.ClearanceType2.ToString();

                    stringBuilder.Append($"{type1}={type2}|");
                }
            }
        }

        // Trims the trailing '|' only when something was written, so "A=B|C=D|" becomes "A=B|C=D".
        if (stringBuilder.Length > 0)
        {
            // Remove last AttributesSeparator character
            stringBuilder.Length--;
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Inverse of GetOverrideClearancePairs. A null or empty string yields an empty set. Entries
    /// that do not split into exactly two non-empty names are skipped, for example "A" or "A=B=C".
    /// Enum.Parse throws on a name that is not an ObjectClearanceType member. Repeated pairs
    /// collapse according to ClearanceKey equality.
    /// </summary>
    public static HashSet<ClearanceKey> SplitOverrideClearancePairs(string overrideClearancePairsString)
    {
        var overrideClearancePairs = new HashSet<ClearanceKey>();
        // RemoveEmptyEntries drops empty segments, so "A=B||C=D" still yields two pairs.
        var attributes = overrideClearancePairsString?.Split(AttributesSeparator, StringSplitOptions.RemoveEmptyEntries);
        foreach (var attribute in attributes ?? Enumerable.Empty<string>())
        {
            var pairTypeNames = attribute.Split(ClearancePairsSeparator, StringSplitOptions.RemoveEmptyEntries);
            if (pairTypeNames.Length == 2)
            {
                var type1 = (ObjectClearanceType)Enum.Parse(typeof(ObjectClearanceType), pairTypeNames[0]);
                var type2 = (ObjectClearanceType)Enum.Parse(typeof(ObjectClearanceType), pairTypeNames[1]);
                overrideClearancePairs.Add(new ClearanceKey(type1, type2));
            }
        }

        return overrideClearancePairs;
    }

    public static void ProjectClearanceObjectToAllRulesToPhysicalDomain(IRepository repository, IConstraintDocument document)
    {
        // The default All scope serves both as the dictionary key for the default constraint and
        // as the partner scope that selects which rules get projected.
        var defaultScopeData = repository.Scopes.GetDefaultScope(ScopeType.All);

        // A default physical rule is added only when a default physical constraint exists and the
        // default clearance constraint has at least one rule paired with the default scope.
        if (document.DefaultPhysicalConstraint != null && document.ClearanceConstraints.TryGetValue(defaultScopeData, out var defaultClearanceConstraint) &&
            defaultClearanceConstraint.ScopesToClearanceRulesMap.TryGetValue(defaultScopeData, out var constraintsFromToScopesMap) && constraintsFromToScopesMap.Count > 0)
        {
            var physicalRule = PcbIntegrationMapper.CreatePhysicalProjectionOfElectricalRule(constraintsFromToScopesMap);
            repository.PhysicalDomain.AddDefaultPhysicalRule(document, physicalRule);
        }

        // Each clearance constraint contributes only its rules paired with the default All scope.
        // Rules paired with specific scopes are not projected.
        foreach (var clearanceConstraint in document.ClearanceConstraints.Values)
        {
            var scopeData = clearanceConstraint.Scope;
            if (clearanceConstraint.ScopesToClearanceRulesMap.TryGetValue(defaultScopeData, out var rulesByLayer) && rulesByLayer.Count > 0)
            {
                // Reuses the scope's existing physical constraint, or creates one through the
                // physical domain.
                var physicalConstraint = document.PhysicalConstraints.ContainsKey(scopeData)
                                             ? document.PhysicalConstraints[scopeData]
                                             : repository.PhysicalDomain.CreatePhysicalConstraint(document, scopeData);

                // A constraint that already holds a PcbClearanceObject rule keeps it, and no
                // second projection is added.
                if (!physicalConstraint.RulesByTypeMap.ContainsKey(RuleType.PcbClearanceObject))
                {
                    var physicalRule = PcbIntegrationMapper.CreatePhysicalProjectionOfElectricalRule(rulesByLayer);
                    repository.PhysicalDomain.AddPhysicalRule(document, physicalConstraint, physicalRule);
                }
            }
        }
    }
}
