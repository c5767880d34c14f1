/*
 * Imports rule data into a constraint document and moves clearance, Z-axis clearance and creepage
 * rules into the per-scope clearance matrix. A lookup map keyed by (scope type, is class, name) is
 * built from the document's scopes and passed to the other helpers. TryGetScopeData adds
 * placeholder scopes to that same map, so the map is shared, mutable state across calls. Parsed
 * creepage and Z-axis rules are attached to an existing clearance constraint of their from-scope,
 * or else stored as advanced rules. Migration sends each rule through three type-filtered
 * migrators and then projects the clearance data onto the physical domain.
 */
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.Parsers;
using ConstraintsManager.Module.PcbIntegrations.Mapping;

namespace ConstraintsManager.Module.IntegrationsBase;

/// <summary>
/// Base for rule importers. All document changes in these helpers go through Repository: rules,
/// scopes, board layers, and the clearance and physical domains.
/// </summary>
internal abstract class BaseRuleImporterService : BaseRuleImportExportService
{
    internal IApplicationPreferences ApplicationPreferences { get; set; }

    #region Shared Import Helper Methods

    /// <summary>
    /// Builds a dictionary mapping scope keys (scope type, is class, name) to scope objects for quick lookup.
    /// </summary>
    /// <param name="document">The constraint document containing scopes.</param>
    /// <returns>Dictionary mapping scope keys to scope objects.</returns>
    protected Dictionary<(ScopeType, bool, string), IScopeData> GetScopesMap(IConstraintDocument document)
    {
        // The map key is (scope type, is class, name), so a class and a non-class scope with the
        // same name and type stay separate entries.
        Dictionary<(ScopeType, bool, string), IScopeData> map = new Dictionary<(ScopeType, bool, string), IScopeData>();
        foreach (KeyValuePair<ScopeType, IReadOnlyList<IScopeData>> pair in document.ScopesByType)
        {
            // The ContainsKey guard keeps the first scope found for a key. A duplicate key, within
            // one list or across lists, is skipped instead of making Add throw.
            foreach (IScopeData scope in pair.Value)
                if (!map.ContainsKey((pair.Key, scope.IsClass, scope.Name)))
                    map.Add((pair.Key, scope.IsClass, scope.Name), scope);
        }
        return map;
    }

    /// <summary>
    /// Attempts to resolve scope data from parsing results, creating a missing scope if not found.
    /// </summary>
    /// <param name="parsingResults">Parsed scope expression results.</param>
    /// <param name="scopeMap">Map of existing scopes.</param>
    /// <param name="defaultScope">Optional default scope to use if nothing is specified.</param>
    /// <returns>Scope data object, or a new missing scope placeholder.</returns>
    protected IScopeData TryGetScopeData(ScopeParsingResult[] parsingResults,
                                         Dictionary<(ScopeType, bool, string), IScopeData> scopeMap,
                                         IScopeData? defaultScope = null)
    {
        // Only the first parsing result is used. An empty array throws here.
        var scope = parsingResults[0].ScopeGroup;
        // The parsed kind is turned into a scope type, and the out flag reports whether the
        // expression names a class.
        ScopeType scopeType = scope.Kind.ToScopeGroupType(out bool isClass);
        string name = scope.Name;
        // An Everything expression maps to the caller's default. Without one, it falls back to the
        // default Net scope. The creepage and Z-axis paths pass the default Everything scope.
        if (scopeType == ScopeType.Everything)
            return defaultScope ?? Repository.Scopes.GetDefaultScope(ScopeType.Net);

        // A scope already in the map is returned as is. This includes a placeholder made by an
        // earlier call.
        if (scopeMap.TryGetValue((scopeType, isClass, name), out var resultScopeData))
            return resultScopeData;

        // An unknown scope gets a placeholder whose id joins "Missing|", the type and the name.
        // For example, type Net and name GND give "Missing|Net:GND".
        var missingScope = new ScopeData(scopeType, $"Missing|{scopeType}:{name}", name, isClass, false, true);
        // Caching the placeholder makes later lookups of the same key return this same object
        // instead of creating another.
        scopeMap.Add((scopeType, isClass, name), missingScope);
        return missingScope;
    }

    /// <summary>
    /// Processes creepage rules by resolving from/to scopes and adding them to the document or as advanced rules if scopes are missing.
    /// </summary>
    /// <param name="document">The constraint document being populated.</param>
    /// <param name="creepageRuleMap">List of parsed creepage rules with scope expressions.</param>
    /// <param name="scopesMap">Map of existing scopes.</param>
    protected void ProcessCreepageRules(IConstraintDocument document,
                                         List<((ScopeParsingResult[] scopeFrom, ScopeParsingResult[] scopeTo) parsingResults, IRuleData creepageRule)> creepageRuleMap,
                                         Dictionary<(ScopeType, bool, string), IScopeData> scopesMap)
    {
        // Each parsed rule goes to the clearance matrix of its from-scope when possible. Otherwise
        // it falls back to the advanced rule list.
        foreach (var (parsingResults, creepageRule) in creepageRuleMap)
        {
            // The add fails when the from-scope has no clearance constraint in the document. In
            // the fallback, a virtual rule type is not added at all, because AddAdvancedRule
            // returns false for it.
            if (!TryAddCreepageRules(document, parsingResults, creepageRule, scopesMap))
                AddAdvancedRule(document, creepageRule);
        }
    }

    /// <summary>
    /// Processes Z-axis clearance rules by resolving from/to scopes and adding them to the document or as advanced rules if scopes are missing.
    /// </summary>
    /// <param name="document">The constraint document being populated.</param>
    /// <param name="zAxisClearanceRuleMap">List of parsed Z-axis clearance rules with scope expressions.</param>
    /// <param name="scopesMap">Map of existing scopes.</param>
    protected void ProcessZAxisClearanceRules(IConstraintDocument document,
                                               List<((ScopeParsingResult[] scopeFrom, ScopeParsingResult[] scopeTo) parsingResults, IRuleData zAxisClearanceRule)> zAxisClearanceRuleMap,
                                               Dictionary<(ScopeType, bool, string), IScopeData> scopesMap)
    {
        foreach (var (parsingResults, zAxisClearanceRule) in zAxisClearanceRuleMap)
        {
            // Same fallback as for creepage rules: a missing from-scope constraint sends the rule
            // to the advanced list.
            if (!TryAddZAxisClearanceRules(document, parsingResults, zAxisClearanceRule, scopesMap))
                AddAdvancedRule(document, zAxisClearanceRule);
        }
    }

    /// <summary>
    /// Adds a standard (non-advanced) rule to the document.
    /// </summary>
    /// <param name="document">The constraint document.</param>
    /// <param name="ruleData">The rule data to add.</param>
    protected void AddRule(IConstraintDocument document, IRuleData ruleData)
    {
        // Adds the rule as is, without touching its IsAdvanced flag.
        Repository.Rules.AddRule(document, ruleData);
    }

    /// <summary>
    /// Adds a rule marked as advanced (requiring special handling or review).
    /// </summary>
    /// <param name="document">The constraint document.</param>
    /// <param name="ruleData">The rule data to add.</param>
    /// <returns>True if the rule was added; false if it is a virtual rule (not applicable as advanced).</returns>
    protected bool AddAdvancedRule(IConstraintDocument document, IRuleData ruleData)
    {
        // Virtual rule types are never stored as advanced rules. The document stays unchanged and
        // the caller gets false.
        if (ruleData.RuleType.IsVirtualRule())
            return false;
        ((RuleData)ruleData).IsAdvanced = true;
        Repository.Rules.AddRule(document, ruleData);
        return true;
    }

    /// <summary>
    /// Migrates legacy clearance rules to the consolidated clearance matrix.
    /// </summary>
    /// <param name="document">The constraint document with legacy rules to migrate.</param>
    /// <remarks>
    /// Converts individual clearance, Z-axis clearance, and creepage rules to the unified matrix model,
    /// ensuring backward compatibility with older constraint sets.
    /// </remarks>
    public void MigrateClearanceRulesToClearanceMatrix(IConstraintDocument document)
    {
        // Builds the lookup map from the document's current scopes, then runs the migration with
        // it.
        var scopesMap = GetScopesMap(document);
        MigrateClearanceRulesToClearanceMatrix(document, scopesMap);
    }

    private void MigrateClearanceRulesToClearanceMatrix(IConstraintDocument document,
                                                        Dictionary<(ScopeType, bool, string), IScopeData> scopesMap)
    {
        // Adapts the map to the ScopeProvider delegate. Unlike TryGetScopeData, an unknown key
        // yields null and no placeholder is created.
        IScopeData? GetScopeData(ScopeType scopeType, bool isClass, string name)
        {
            scopesMap.TryGetValue((scopeType, isClass, name), out var scopeData);
            return scopeData;
        }

        // ToList takes a snapshot because MigrateClearance can remove rules from the live
        // Clearance list during the loop. Enumerating the list directly would then throw. The
        // indexer also requires all three rule types to be present in RulesByTypesMap.
        foreach (IRuleData clearanceRule in document.RulesByTypesMap[ConstraintsManager.Contracts.DataModels.Rules.RuleType.Clearance]
           .Concat(document.RulesByTypesMap[ConstraintsManager.Contracts.DataModels.Rules.RuleType.ZAxisClearance])
           .Concat(document.RulesByTypesMap[ConstraintsManager.Contracts.DataModels.Rules.RuleType.Creepage])
           .ToList())
        {
            // Every rule is offered to all three migrators. Each one checks the rule's type and
            // returns early on a mismatch.
            MigrateRuleToClearanceMatrix(document, clearanceRule, GetScopeData);
        }
        // Project to all rules for physical domain usage
        ClearanceDataHelper.ProjectClearanceObjectToAllRulesToPhysicalDomain(Repository, document);
    }

    /// <summary>
    /// Migrates a single clearance rule to the clearance matrix structure.
    /// </summary>
    /// <param name="document">The constraint document.</param>
    /// <param name="clearanceRule">The rule to migrate.</param>
    /// <param name="scopeProvider">Function to retrieve scope data by key.</param>
    /// <remarks>
    /// Converts clearance, Z-axis clearance, and creepage rules to the unified matrix format,
    /// creating appropriate constraint entries and physical rule mappings.
    /// </remarks>
    protected void MigrateRuleToClearanceMatrix(IConstraintDocument document,
                                                IRuleData clearanceRule,
                                                ScopeProvider scopeProvider)
    {
        // Each call ignores rules outside its own type, so a single call here serves every kind of
        // clearance rule.
        MigrateClearance(document, clearanceRule, scopeProvider);
        MigrateZAxisClearance(document, clearanceRule, scopeProvider);
        MigrateCreepage(document, clearanceRule, scopeProvider);
    }

    private void MigrateClearance(IConstraintDocument document,
                                  IRuleData clearanceRule,
                                  ScopeProvider scopeProvider)
    {
        // Rules that are not clearance data, or that are already matrix data, are left untouched.
        if (clearanceRule is not IClearanceData clearanceData || clearanceRule is ClearanceMatrixData)
            return;

        // Rules for a specific net or a pair of nets become matrix cells between a from-scope and
        // a to-scope, on explicit layers or on all predefined layers.
        if (clearanceData.NetScope is NetScope.SpecificNet or NetScope.PairOfNets)
        {
            if (!TryGetClearanceDataToImport(Repository, scopeProvider, clearanceRule, clearanceData.NetScope,
                                             out IScopeData? fromScope,
                                             out IScopeData? toScope,
                                             out ILayerData[]? layersData,
                                             out var _))
                return;

            // Both ends are needed to address a matrix cell; without them the rule keeps its
            // current state.
            if (fromScope is null || toScope is null)
                return;

            // Only the concrete ClearanceData type can be marked as overridden.
            if (clearanceData is ClearanceData clearanceDataImpl)
                clearanceDataImpl.MarkAsOverriden();

            // When the rule names layers, only those layers get entries. Otherwise every
            // predefined layer gets its own clone.
            if (layersData != null)
                AddClearanceRuleToSpecificLayers(document, fromScope, toScope, clearanceRule, layersData);
            else
                AddClearanceRuleToAllPredefinedLayers(document, fromScope, toScope, clearanceRule);

            ((RuleData)clearanceRule).IsAdvanced = false;
        }
        else if (clearanceData.NetScope is NetScope.InAllNets or NetScope.InDifferentNets)
        {
            // The return value is ignored here; only fromScope matters for these net scopes.
            TryGetClearanceDataToImport(Repository, scopeProvider, clearanceRule, clearanceData.NetScope,
                                        out IScopeData? fromScope,
                                        out IScopeData? toScope,
                                        out var _,
                                        out var _);

            if (fromScope is null)
                return;

            // The layer comes from the first part of the first from-expression, if that part names
            // a known layer. Otherwise the predefined Top layer is used.
            var parsingResults = ParseScopeExpressions(clearanceRule);
            ILayerData layerData = Repository.BoardInformation.GetPredefinedLayer(LayerType.Top);
            // Item1[0] throws if the from-expression produced no results.
            if (parsingResults.Item1[0].ScopeParts.Count > 0)
            {
                if (TryGetLayerByName(Repository, parsingResults.Item1[0].ScopeParts[0].Name, out var predefinedLayer))
                    layerData = predefinedLayer;
            }

            //NetScope inAllNets or inDifferentNets is linked to Everything == to physical constraints with object types
            IPhysicalConstraintData physicalConstraint;
            // In-all-nets on the Everything scope goes to the document's default physical
            // constraint. Any other scope reuses its existing physical constraint or gets a new
            // one.
            if (fromScope.ScopeType == ScopeType.Everything && clearanceData.NetScope == NetScope.InAllNets)
            {
                physicalConstraint = document.DefaultPhysicalConstraint;
            }
            else if (!document.PhysicalConstraints.TryGetValue(fromScope, out physicalConstraint))
            {
                physicalConstraint = Repository.PhysicalDomain.CreatePhysicalConstraint(document, fromScope);
            }

            // A same-net clearance rule already on this constraint wins. Later rules for it are
            // skipped and stay in the Clearance list.
            if (physicalConstraint.RulesByTypeMap.ContainsKey(ConstraintsManager.Contracts.DataModels.Rules.RuleType.SameNetClearance))
                return;

            // The new same-net rule holds a single entry: the chosen layer mapped to a clone of
            // the clearance rule.
            var sameNetClearanceRule = new SameNetClearanceData();
            IClearanceData clonedRule = (IClearanceData)Repository.Rules.CloneClearanceRule(clearanceRule, true);
            sameNetClearanceRule.LayerToClearancePrimitivesMap.Add(layerData, clonedRule);
            Repository.PhysicalDomain.AddPhysicalRule(document, physicalConstraint, sameNetClearanceRule);
            //Clear the inAllNets rules from clearances because the data has been imported into the samenetclearance rule.
            var clearanceRulesList = document.RulesByTypesMap[ConstraintsManager.Contracts.DataModels.Rules.RuleType.Clearance] as List<IRuleData>;
            // Removal happens only when the stored collection is actually a List<IRuleData>. The
            // caller's snapshot keeps its loop valid after this change.
            clearanceRulesList?.Remove(clearanceRule);
        }
    }

    private void MigrateZAxisClearance(IConstraintDocument document,
                                       IRuleData clearanceRule,
                                       ScopeProvider scopeProvider)
    {
        // Only Z-axis clearance rules are handled; every other rule returns at once.
        if (clearanceRule is not IZAxisClearanceData)
            return;

        // Z-axis rules are always resolved as in-all-nets, whatever the rule itself says.
        if (!TryGetClearanceDataToImport(Repository, scopeProvider, clearanceRule, NetScope.InAllNets,
                                         out IScopeData? fromScope,
                                         out IScopeData? toScope,
                                         out var _,
                                         out var _))
            return;

        // Both scopes must resolve before a matrix cell can be addressed.
        if (fromScope is null || toScope is null)
            return;

        //NetScope Inherited is relevant only for class to class relations
        if (!fromScope.IsClass)
            return;

        // An existing constraint is reused as is. A new one is created and filled with default
        // clearance, creepage and Z-axis rules first.
        if (!document.ClearanceConstraints.TryGetValue(fromScope, out IClearanceConstraintData? constraint))
        {
            constraint = CreateDefaultClearanceConstraint(document, fromScope, toScope);
        }

        // The rule now lives in the matrix, so it is no longer flagged as advanced.
        Repository.ClearanceDomain.ClearanceConstraintAddZAxisClearance(document, constraint, toScope, clearanceRule);
        ((RuleData)clearanceRule).IsAdvanced = false;
    }

    private void MigrateCreepage(IConstraintDocument document,
                                 IRuleData clearanceRule,
                                 ScopeProvider scopeProvider)
    {
        // Same flow as the Z-axis migration, but for creepage rules and the creepage map.
        if (clearanceRule is not ICreepageData)
            return;

        // Creepage rules are also always resolved as in-all-nets.
        if (!TryGetClearanceDataToImport(Repository, scopeProvider, clearanceRule, NetScope.InAllNets,
                                         out IScopeData? fromScope,
                                         out IScopeData? toScope,
                                         out var _,
                                         out var _))
            return;

        if (fromScope is null || toScope is null)
            return;

        //NetScope Inherited is relevant only for class to class relations
        if (!fromScope.IsClass)
            return;

        // Reuses the from-scope's constraint, or creates one pre-filled with defaults.
        if (!document.ClearanceConstraints.TryGetValue(fromScope, out IClearanceConstraintData? constraint))
        {
            constraint = CreateDefaultClearanceConstraint(document, fromScope, toScope);
        }

        // Stored in the matrix, so the rule is no longer flagged as advanced.
        Repository.ClearanceDomain.ClearanceConstraintAddCreepage(document, constraint, toScope, clearanceRule);
        ((RuleData)clearanceRule).IsAdvanced = false;
    }

    /// <summary>
    /// Creates an empty clearance constraint for the from-scope, then fills it with defaults so
    /// that each of its three rule maps has content.
    /// </summary>
    private IClearanceConstraintData CreateDefaultClearanceConstraint(IConstraintDocument document,
                                                                        IScopeData fromScopeData,
                                                                        IScopeData toScopeData)
    {
        //create default clearance constraint
        IClearanceConstraintData constraint = Repository.ClearanceDomain.AddClearanceConstraint(document, fromScopeData);

        FillWithDefaultRules(document, fromScopeData, toScopeData, constraint);

        return constraint;
    }

    /// <summary>
    /// Each of the three rule maps is filled only when it is empty. Existing entries are never
    /// overwritten here.
    /// </summary>
    private void FillWithDefaultRules(IConstraintDocument document,
                                     IScopeData fromScopeData,
                                     IScopeData toScopeData,
                                     IClearanceConstraintData constraint)
    {
        // Default clearance rules are written for both directions, from-to and to-from.
        if (constraint.ScopesToClearanceRulesMap.Count == 0)
            AddDefaultClearanceRuleToAllPredefinedLayers(document, fromScopeData, toScopeData);
        if (constraint.ScopesToCreepageRulesMap.Count == 0)
        {
            IRuleData defaultCreepageRule = Repository.Rules.CloneDefaultCreepageRule(document);
            // A null clone means the document has no default creepage rule, so the step is
            // skipped.
            if (defaultCreepageRule != null)
                Repository.ClearanceDomain.ClearanceConstraintAddCreepage(document, constraint, toScopeData, defaultCreepageRule);
        }
        if (constraint.ScopesToZAxisClearanceRulesMap.Count == 0)
        {
            // Same as for creepage: a null clone means there is no default, and nothing is added.
            IRuleData defaultZAxisClearanceRule = Repository.Rules.CloneDefaultZAxisClearanceRule(document);
            if (defaultZAxisClearanceRule != null)
                Repository.ClearanceDomain.ClearanceConstraintAddZAxisClearance(document, constraint, toScopeData, defaultZAxisClearanceRule);
        }
    }

    /// <summary>
    /// For each predefined layer, one cloned default rule is stored under both directions. The
    /// from-to and to-from maps therefore share the same rule instance per layer.
    /// </summary>
    private void AddDefaultClearanceRuleToAllPredefinedLayers(IConstraintDocument document,
                                                               IScopeData fromScopeData,
                                                               IScopeData scopeTo)
    {
        IEnumerable<ILayerData> layers = GetPredefinedLayers(document);

        Dictionary<ILayerData, IRuleData> originalMap = GetConstraintLayerToRuleMap(document, fromScopeData, scopeTo);
        Dictionary<ILayerData, IRuleData> reverseMap = GetConstraintLayerToRuleMap(document, scopeTo, fromScopeData);

        foreach (ILayerData layer in layers)
        {
            // A layer with no default clearance rule is left without an entry.
            IRuleData? ruleData = Repository.ClearanceDomain.CloneDefaultClearanceRule(layer, document);
            if (ruleData != null)
            {
                originalMap[layer] = ruleData;
                reverseMap[layer] = ruleData;
            }
        }
    }

    /// <summary>
    /// One clone per layer is shared by both directions. The indexer replaces any entry already
    /// present for that layer.
    /// </summary>
    private void AddClearanceRuleToAllPredefinedLayers(IConstraintDocument document, IScopeData fromScope, IScopeData toScope, IRuleData clearanceRule)
    {
        IEnumerable<ILayerData> layers = GetPredefinedLayers(document);

        Dictionary<ILayerData, IRuleData> originalMap = GetConstraintLayerToRuleMap(document, fromScope, toScope);
        Dictionary<ILayerData, IRuleData> reverseMap = GetConstraintLayerToRuleMap(document, toScope, fromScope);
        foreach (ILayerData layer in layers)
        {
            var defaultRule = Repository.Rules.CloneClearanceRule(clearanceRule, true);
            originalMap[layer] = defaultRule;
            reverseMap[layer] = defaultRule;
        }
    }

    /// <summary>
    /// Gets all predefined layers from the default clearance scope.
    /// </summary>
    private IEnumerable<ILayerData> GetPredefinedLayers(IConstraintDocument document)
    {
        // The predefined layers are the keys of the default Everything scope's clearance map to
        // itself. This throws if that constraint or entry is absent.
        var scope = Repository.Scopes.GetDefaultScope(ScopeType.Everything);
        return document.ClearanceConstraints[scope].ScopesToClearanceRulesMap[scope].Keys;
    }

    private void AddClearanceRuleToSpecificLayers(IConstraintDocument document,
                                                   IScopeData fromScope,
                                                   IScopeData toScope,
                                                   IRuleData clearanceRule,
                                                   ILayerData[] layers)
    {
        // Unlike the all-layers variant, only the layers given are written. Entries for other
        // layers stay as they were.
        Dictionary<ILayerData, IRuleData> originalMap = GetConstraintLayerToRuleMap(document, fromScope, toScope);
        Dictionary<ILayerData, IRuleData> reverseMap = GetConstraintLayerToRuleMap(document, toScope, fromScope);

        foreach (ILayerData layer in layers)
        {
            // Each layer gets its own clone, shared by both directions.
            IRuleData ruleData = Repository.Rules.CloneClearanceRule(clearanceRule, true);
            originalMap[layer] = ruleData;
            reverseMap[layer] = ruleData;
        }
    }

    /// <summary>
    /// Returns the live layer-to-rule dictionary stored in the document for the pair from-scope to
    /// to-scope. Callers write into it directly.
    /// </summary>
    private Dictionary<ILayerData, IRuleData> GetConstraintLayerToRuleMap(IConstraintDocument document,
                                                                          IScopeData fromScope,
                                                                          IScopeData toScope)
    {
        // Creates the from-scope's clearance constraint on demand, without default rules.
        if (!document.ClearanceConstraints.TryGetValue(fromScope, out IClearanceConstraintData? constraint))
        {
            constraint = Repository.ClearanceDomain.AddClearanceConstraint(document, fromScope);
        }

        // Both casts assume the concrete constraint and dictionary types; other implementations
        // throw here.
        var constraintData = (ClearanceConstraintData)constraint;
        if (!constraintData.ScopesToClearanceRulesMap.TryGetValue(toScope, out var originalMap))
        {
            // A missing to-scope entry is created empty and stored before being returned, so later
            // writes land in the document.
            constraintData.ScopesToClearanceRulesMap.Add(toScope, originalMap = new Dictionary<ILayerData, IRuleData>());
        }
        return (Dictionary<ILayerData, IRuleData>)originalMap;
    }

    private bool TryAddCreepageRules(IConstraintDocument document,
                                     (ScopeParsingResult[] scopeFrom, ScopeParsingResult[] scopeTo) parsingResults,
                                     IRuleData rule,
                                     Dictionary<(ScopeType, bool, string), IScopeData> scopesMap)
    {
        // Everything expressions resolve to the default Everything scope. Unknown scopes become
        // placeholders cached in scopesMap.
        var defaultScope = Repository.Scopes.GetDefaultScope(ScopeType.Everything);
        IScopeData fromScope = TryGetScopeData(parsingResults.scopeFrom, scopesMap, defaultScope);
        IScopeData toScope = TryGetScopeData(parsingResults.scopeTo, scopesMap, defaultScope);

        return TryAddCreepageRule(document, rule, fromScope, toScope);
    }

    private bool TryAddCreepageRule(IConstraintDocument document, IRuleData rule, IScopeData fromScope, IScopeData toScope)
    {
        // The rule is attached only if the from-scope already has a clearance constraint. Defaults
        // are added first, then the imported rule is written on top of them.
        if (document.ClearanceConstraints.TryGetValue(fromScope, out IClearanceConstraintData? constraint))
        {
            //First, follow DesignRule.DefaultClearance
            FillWithDefaultRules(document, fromScope, toScope, constraint);

            //Second, update rules from PCB sch/file
            Repository.ClearanceDomain.ClearanceConstraintAddCreepage(document, constraint, toScope, rule);
            // Success means the rule now sits in the matrix; the caller then skips the
            // advanced-rule fallback.
            return true;
        }
        return false;
    }

    private bool TryAddZAxisClearanceRules(IConstraintDocument document,
                                           (ScopeParsingResult[] scopeFrom, ScopeParsingResult[] scopeTo) parsingResults,
                                           IRuleData rule,
                                           Dictionary<(ScopeType, bool, string), IScopeData> scopesMap)
    {
        // Resolves both ends exactly as the creepage path does, with Everything mapped to the
        // default Everything scope.
        var defaultScope = Repository.Scopes.GetDefaultScope(ScopeType.Everything);
        IScopeData fromScope = TryGetScopeData(parsingResults.scopeFrom, scopesMap, defaultScope);
        IScopeData toScope = TryGetScopeData(parsingResults.scopeTo, scopesMap, defaultScope);

        return TryAddZAxisClearanceRules(document, rule, fromScope, toScope);
    }

    private bool TryAddZAxisClearanceRules(IConstraintDocument document, IRuleData rule, IScopeData fromScope, IScopeData toScope)
    {
        // Same order as for creepage: defaults fill any empty maps, then the imported Z-axis rule
        // is added for the to-scope.
        if (document.ClearanceConstraints.TryGetValue(fromScope, out IClearanceConstraintData? constraint))
        {
            //First, follow DesignRule.DefaultClearance
            FillWithDefaultRules(document, fromScope, toScope, constraint);

            //Second, update rules from PCB sch/file
            Repository.ClearanceDomain.ClearanceConstraintAddZAxisClearance(document, constraint, toScope, rule);
            return true;
        }
        // No clearance constraint exists for the from-scope, so the caller stores the rule as
        // advanced instead.
        return false;
    }

    #endregion
}
