/*
 * Shared base for rule import and export. It parses a rule's one or two scope expressions into
 * ScopeParsingResult arrays. It classifies those results as simple, meaning one group of a kind
 * the rule's domain accepts, or as default, meaning one All group. It also resolves clearance
 * rules into from and to scopes plus optional layers. The rule type picks the domain, checked in
 * this order: clearance types, physical, differential pair, nets, then pin pairs. Name-based scope
 * lookup goes to a ScopeProvider callback supplied by derived classes. Layer lookup goes to the
 * repository's board information.
 */
namespace ConstraintsManager.Module.IntegrationsBase;

using System.Text.RegularExpressions;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Module.Parsers;
using RT_PCB;

public abstract class BaseRuleImportExportService
{
    /// <summary>
    /// Matches runs of two or more spaces so they can be collapsed into one.
    /// </summary>
    private static readonly Regex EmptyCharacterRegexp = new("[ ]{2,}", RegexOptions.Compiled);

    /// <summary>
    /// Resolves a scope from its type, whether the name denotes a class, and the name. The result
    /// may be null.
    /// </summary>
    protected delegate IScopeData? ScopeProvider(ScopeType scopeType, bool isClass, string name);

    internal IRepository? Repository { get; set; }

    /// <summary>
    /// Both expressions are normalized before parsing: newlines become spaces, repeated spaces
    /// collapse, and null becomes an empty string. A unary rule gets a single All result as its
    /// second expression, so callers can index Item2[0] for every rule.
    /// </summary>
    internal static (ScopeParsingResult[], ScopeParsingResult[]) ParseScopeExpressions(IRuleData ruleData)
    {
        ScopeParsingResult[] scopeParsingResult2;

        var scopeGroupExpressionParser = new ScopeGroupExpressionParser();

        var scopeExpressionText = EmptyCharacterRegexp.Replace(ruleData.ScopeExpressionValue?.Replace(Environment.NewLine, " ") ?? string.Empty, " ");
        ScopeParsingResult[] scopeParsingResult1 = scopeGroupExpressionParser.ParseScopeExpression(scopeExpressionText);

        if (ruleData.IsBinaryRule)
        {
            var scope2ExpressionText = EmptyCharacterRegexp.Replace(ruleData.ScopeExpression2Value?.Replace(Environment.NewLine, " ") ?? string.Empty, " ");
            scopeParsingResult2 = scopeGroupExpressionParser.ParseScopeExpression(scope2ExpressionText);
        }
        else
        {
            scopeParsingResult2 = new[] { ScopeParsingResult.ScopeParsingResultAll };
        }

        return (scopeParsingResult1, scopeParsingResult2);
    }

    protected static bool IsSimpleScope((ScopeParsingResult[], ScopeParsingResult[]) parsingResults, IRuleData ruleData, IRepository repository)
    {
        // Special handling for Physical clearance rules.
        if (ruleData.RuleType == RuleType.PcbClearance || ruleData.RuleType == RuleType.PcbClearanceObject || ruleData.RuleType == RuleType.PcbCleareanceByObjectType)
        {
            var scopesTypes = new HashSet<ScopeParsingType>(ScopeGroupExpressionParser.GetParsingPartTypes(repository.ClearanceDomain.GetClearanceScopeTypes()))
            {
                ScopeParsingType.All,
            };

            if (IsSimpleParsingResult(parsingResults.Item1, scopesTypes) && IsSimpleParsingResult(parsingResults.Item2, scopesTypes))
            {
                return true;
            }

            return false;
        }

        // Physical, net and pin pair rules check the second expression only for binary rules.
        if (repository.PhysicalDomain.IsPhysicalRule(ruleData.RuleType))
        {
            var scopesTypes = new HashSet<ScopeParsingType>(ScopeGroupExpressionParser.GetParsingPartTypes(repository.PhysicalDomain.GetPhysicalScopeTypes()))
            {
                ScopeParsingType.All,
            };

            var isSingleScope = IsSimpleParsingResult(parsingResults.Item1, scopesTypes);
            if (ruleData.IsBinaryRule)
            {
                return isSingleScope && IsSimpleParsingResult(parsingResults.Item2, scopesTypes);
            }

            return isSingleScope;
        }

        if (repository.ElectricalDomain.IsElectricalDiffPairsRules(ruleData.RuleType))
        {
            var scopesTypes = new HashSet<ScopeParsingType>(ScopeGroupExpressionParser.GetParsingPartTypes(repository.ElectricalDomain.GetElectricalDiffPairsScopeTypes()))
            {
                ScopeParsingType.All,
            };

            var isSingleScope = IsSimpleParsingResult(parsingResults.Item1, scopesTypes);
            if (ruleData.IsBinaryRule)
            {
                return isSingleScope && IsSimpleParsingResult(parsingResults.Item2, scopesTypes);
            }

            if (isSingleScope)
            {
                return true;
            }

            // A unary diff pair rule that is not simple fails, except for
            // DifferentialPairRoutingPrimPropDelay and MatchedLengths. Those two fall through to
            // the net check below. A MatchedLengths rule scoped to a net class therefore gets a
            // second chance against the net scope types.
            if (ruleData.RuleType != RuleType.DifferentialPairRoutingPrimPropDelay && ruleData.RuleType != RuleType.MatchedLengths)
            {
                return false;
            }
        }

        if (repository.ElectricalDomain.IsElectricalNetsRules(ruleData.RuleType))
        {
            var scopesTypes = new HashSet<ScopeParsingType>(ScopeGroupExpressionParser.GetParsingPartTypes(repository.ElectricalDomain.GetElectricalNetScopeTypes()))
            {
                ScopeParsingType.All,
            };

            var isSingleScope = IsSimpleParsingResult(parsingResults.Item1, scopesTypes);
            if (ruleData.IsBinaryRule)
            {
                return isSingleScope && IsSimpleParsingResult(parsingResults.Item2, scopesTypes);
            }

            return isSingleScope;
        }

        if (repository.ElectricalDomain.IsElectricalPinPairsRules(ruleData.RuleType))
        {
            // Pin pair rules accept only PinPair parsing kinds. All is not added here, so an "All"
            // expression is not simple for them.
            var scopesTypes = new HashSet<ScopeParsingType>(ScopeGroupExpressionParser.GetParsingPartTypes(new[] { ScopeType.PinPair, }));
            var isSingleScope = IsSimpleParsingResult(parsingResults.Item1, scopesTypes);
            if (ruleData.IsBinaryRule)
            {
                return isSingleScope && IsSimpleParsingResult(parsingResults.Item2, scopesTypes);
            }

            return isSingleScope;
        }

        // A rule type that no domain claims is never simple.
        return false;
    }

    /// <summary>
    /// True only when each relevant expression parses to exactly one All group. Unary rules check
    /// only the first expression.
    /// </summary>
    protected static bool IsDefaultScope((ScopeParsingResult[], ScopeParsingResult[]) parsingResults, IRuleData ruleData)
    {
        if (ruleData.IsBinaryRule)
        {
            return IsSimpleParsingResult(parsingResults.Item1, ScopeParsingType.All) && IsSimpleParsingResult(parsingResults.Item2, ScopeParsingType.All);
        }

        return IsSimpleParsingResult(parsingResults.Item1, ScopeParsingType.All);
    }

    /// <summary>
    /// Exactly one parsed group of the given kind. A compound expression with several results
    /// fails.
    /// </summary>
    private static bool IsSimpleParsingResult(ScopeParsingResult[] scopeParsingResult, ScopeParsingType parsingType)
    {
        return scopeParsingResult.Length == 1 && scopeParsingResult[0].ScopeGroup.Kind == parsingType;
    }

    /// <summary>
    /// Exactly one parsed group whose kind is in the allowed set.
    /// </summary>
    private static bool IsSimpleParsingResult(ScopeParsingResult[] scopeParsingResult, HashSet<ScopeParsingType> parsingTypes)
    {
        return scopeParsingResult.Length == 1 && parsingTypes.Contains(scopeParsingResult[0].ScopeGroup.Kind);
    }

    /// <summary>
    /// A rule can seed the clearance matrix only if it is a clearance constraint limited to
    /// different nets and both scope expressions are literally "All", ignoring case. Any other rule
    /// type returns false.
    /// </summary>
    protected bool CanRuleBeUsedAsClearanceMatrixBase(IPCB_Rule rule)
    {
        if (rule is not IPCB_ClearanceConstraint clearanceConstraint)
        {
            return false;
        }

        return clearanceConstraint.GetState_NetScope() == TNetScope.eNetScope_DifferentNetsOnly
               && string.Equals(clearanceConstraint.GetState_Scope1Expression(), "All", StringComparison.OrdinalIgnoreCase)
               && string.Equals(clearanceConstraint.GetState_Scope2Expression(), "All", StringComparison.OrdinalIgnoreCase);
    }

    protected static bool TryGetClearanceDataToImport(IRepository repository, ScopeProvider scopeProvider, IRuleData ruleData, NetScope netScope, out IScopeData? fromScopeData, out IScopeData? toScopeData, out ILayerData[]? fromLayerData, out ILayerData[]? toLayerData)
    {
        // All outputs start as null, so a failed or partial resolution never leaves stale values.
        fromScopeData = null;
        toScopeData = null;
        fromLayerData = null;
        toLayerData = null;

        var scopeParsingResults = ParseScopeExpressions(ruleData);

        // Special handling where the default clearance was defined as DifferentialPair(All), etc.
        if (scopeParsingResults.Item1[0].ScopeGroup.Kind == ScopeParsingType.All && scopeParsingResults.Item2[0].ScopeGroup.Kind == ScopeParsingType.All)
        {
            switch (netScope)
            {
                case NetScope.DifferentNets:
                case NetScope.All:
                    fromScopeData = repository.Scopes.GetDefaultScope(ScopeType.All);
                    toScopeData = repository.Scopes.GetDefaultScope(ScopeType.All);
                    break;
                case NetScope.NetAndDifferentialPair:
                    fromScopeData = repository.Scopes.GetDefaultScope(ScopeType.All);
                    toScopeData = repository.Scopes.GetDefaultScope(ScopeType.DifferentialPair);
                    break;
                case NetScope.DifferentDifferentialPairs:
                    fromScopeData = repository.Scopes.GetDefaultScope(ScopeType.DifferentialPair);
                    toScopeData = repository.Scopes.GetDefaultScope(ScopeType.DifferentialPair);
                    break;
            }
        }
        else if (IsSimpleScope(scopeParsingResults, ruleData, repository))
        {
            // Simple expressions map directly to scopes through GetScopeData.
            fromScopeData = GetScopeData(scopeParsingResults.Item1);
            toScopeData = GetScopeData(scopeParsingResults.Item2);
        }
        else
        {
            // Otherwise each side is resolved independently. A side that is not simple but reads
            // literally "InAnyDifferentialPair" maps to the default DifferentialPair scope. A
            // simple side is resolved by name. A side that fits neither case stays null and makes
            // the method return false.
            var clearanceParsingTypes = new HashSet<ScopeParsingType>(ScopeGroupExpressionParser.GetParsingPartTypes(repository.ClearanceDomain.GetClearanceScopeTypes()))
            {
                ScopeParsingType.All,
            };

            if (!IsSimpleParsingResult(scopeParsingResults.Item1, clearanceParsingTypes) && string.Equals(ruleData.ScopeExpressionValue, "InAnyDifferentialPair", StringComparison.OrdinalIgnoreCase))
            {
                fromScopeData = repository.Scopes.GetDefaultScope(ScopeType.DifferentialPair);
            }
            else if (IsSimpleParsingResult(scopeParsingResults.Item1, clearanceParsingTypes))
            {
                fromScopeData = GetScopeData(scopeParsingResults.Item1);
            }

            if (!IsSimpleParsingResult(scopeParsingResults.Item2, clearanceParsingTypes) && string.Equals(ruleData.ScopeExpression2Value, "InAnyDifferentialPair", StringComparison.OrdinalIgnoreCase))
            {
                toScopeData = repository.Scopes.GetDefaultScope(ScopeType.DifferentialPair);
            }
            else if (IsSimpleParsingResult(scopeParsingResults.Item2, clearanceParsingTypes))
            {
                toScopeData = GetScopeData(scopeParsingResults.Item2);
            }
        }

        // Only the first part of the first parsed group is treated as a layer name. With no parts,
        // the layer stays null and resolution still succeeds. A named layer that cannot be found
        // fails the whole import.
        var fromLayerResult = true;
        var toLayerResult = true;
        if (scopeParsingResults.Item1[0].ScopeParts.Count > 0)
        {
            if (TryGetLayerByName(repository, scopeParsingResults.Item1[0].ScopeParts[0].Name, out var fromLayer))
            {
                fromLayerData = new[] { fromLayer };
            }
            else
            {
                fromLayerResult = false;
            }
        }

        if (scopeParsingResults.Item2[0].ScopeParts.Count > 0)
        {
            if (TryGetLayerByName(repository, scopeParsingResults.Item2[0].ScopeParts[0].Name, out var toLayer))
            {
                toLayerData = new[] { toLayer };
            }
            else
            {
                toLayerResult = false;
            }
        }

        // True only when both scopes resolved and every named layer was found.
        return fromScopeData != null && toScopeData != null && fromLayerResult && toLayerResult;

        // Class kinds reuse the base scope type with isClass set to true. NetClass becomes (Net,
        // true) and DiffPairClass becomes (DifferentialPair, true). Kinds not listed here return
        // null, even when the clearance domain allows them.
        IScopeData? GetScopeData(ScopeParsingResult[] scopeParsingResult)
        {
            switch (scopeParsingResult[0].ScopeGroup.Kind)
            {
                case ScopeParsingType.All:
                    return repository.Scopes.GetDefaultScope(ScopeType.All);
                case ScopeParsingType.Net:
                    var netName = scopeParsingResult[0].ScopeGroup.Name;
                    return scopeProvider(ScopeType.Net, false, netName);
                case ScopeParsingType.NetClass:
                    var netClassName = scopeParsingResult[0].ScopeGroup.Name;
                    return scopeProvider(ScopeType.Net, true, netClassName);
                case ScopeParsingType.DiffPair:
                    var diffPairName = scopeParsingResult[0].ScopeGroup.Name;
                    return scopeProvider(ScopeType.DifferentialPair, false, diffPairName);
                case ScopeParsingType.DiffPairClass:
                    var diffPairClassName = scopeParsingResult[0].ScopeGroup.Name;
                    return scopeProvider(ScopeType.DifferentialPair, true, diffPairClassName);
            }

            return null;
        }
    }

    /// <summary>
    /// Predefined layers are searched before signal layers, matching LayerNameRaw without regard to
    /// case, and the first match wins. On failure, layerData is left null even though the out
    /// parameter is typed non-nullable.
    /// </summary>
    protected static bool TryGetLayerByName(IRepository repository, string layerName, out ILayerData layerData)
    {
        layerData = repository.BoardInformation.GetPredefinedLayers().FirstOrDefault(l => string.Equals(l.LayerNameRaw, layerName, StringComparison.OrdinalIgnoreCase));
        if (layerData != null)
        {
            return true;
        }

        layerData = repository.BoardInformation.GetSignalLayers().FirstOrDefault(l => string.Equals(l.LayerNameRaw, layerName, StringComparison.OrdinalIgnoreCase));
        if (layerData != null)
        {
            return true;
        }

        return false;
    }
}
