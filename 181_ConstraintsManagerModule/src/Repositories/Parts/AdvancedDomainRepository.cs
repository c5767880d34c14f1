/*
 * Keeps a constraint document's rules, priorities and expression scopes consistent when advanced
 * rules are edited or when rules are rebuilt from the per-domain constraint tables. The public
 * methods cast their interface arguments to the module's concrete ConstraintsDocument and RuleData
 * types and leave storage to the document, while keeping scope usage and feature analytics up to
 * date. UpdateDomainRulesBasedOnAdvanced is the heaviest path. It seeds a per-rule-type counter
 * with the number of existing advanced rules, then walks clearance, physical and electrical
 * constraints in HierarchyComparer order. Each rule gets the next priority, a name if it has none,
 * and its scope expressions. Generated names are made unique against both the document's rules and
 * the default constraints' rules.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.XNets;
using ConstraintsManager.Contracts.Enums;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.RuleKeys;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.Parsers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.Module.Repositories.Parts
{
    /// <summary>
    /// Implements IAdvancedDomainRepository and holds no state beyond the injected services, so the
    /// priority counters live only for the length of one UpdateDomainRulesBasedOnAdvanced call.
    /// </summary>
    public class AdvancedDomainRepository : IAdvancedDomainRepository
    {
        /// <summary>
        /// Every call on this service goes through the null-conditional operator, so it may be
        /// absent without breaking rule edits.
        /// </summary>
        private readonly IAnalyticsService analyticsService;
        private readonly IRulesRepository ruleRepository;
        private readonly IGroupsRepository groupsRepository;
        private readonly IDiffPairsRepository diffPairsRepository;
        private readonly IRuleExporterService ruleExporterService;

        /// <summary>
        /// Stores the services without checking them; only analyticsService is guarded against null
        /// where it is used.
        /// </summary>
        public AdvancedDomainRepository (
            IAnalyticsService analyticsService,
            IRulesRepository ruleRepository,
            IGroupsRepository groupsRepository,
            IDiffPairsRepository diffPairsRepository,
            IRuleExporterService ruleExporterService)
        {
            this.analyticsService = analyticsService;
            this.ruleRepository = ruleRepository;
            this.groupsRepository = groupsRepository;
            this.diffPairsRepository = diffPairsRepository;
            this.ruleExporterService = ruleExporterService;
        }

        /// <summary>
        /// Orders scopes for OrderByDescending: returning -1 means x compares lower and ends up
        /// later in the descending sequence, so it is numbered after y. Nulls compare lowest, class
        /// scopes sort below non-class ones, and predefined scopes below user-defined ones. By
        /// type, the descending order is any other type, then To, From, NetClass, and
        /// DifferentialPair last.
        /// </summary>
        private class HierarchyComparer : IComparer<IScopeData>
        {
            public int Compare(IScopeData x, IScopeData y)
            {
                // object.Equals covers the both-null and same-reference cases, as well as any
                // Equals override on the scope type.
                if (object.Equals(x, y))
                {
                    return 0;
                }

                if(object.Equals(null, x))
                {
                    return -1;
                }

                if(object.Equals(null, y))
                {
                    return 1;
                }

                //anonymous scopes have greater priority than named scopes, since we need
                //scopes with higher priorities end in "itsOwn" class scope
                if (x.IsClass != y.IsClass)
                {
                    return x.IsClass ? -1 : 1;
                }

                // user defined nets have greater priority than named classes
                if (x.IsPredefined != y.IsPredefined)
                {
                    return x.IsPredefined ? -1 : 1;
                }

                // Scopes with equal type and equal class and predefined flags tie at 0.
                // OrderByDescending is a stable sort, so such scopes keep their source order.
                if(x.ScopeType == y.ScopeType)
                {
                    return 0;
                }

                // diff pair has greater priority than the remaining scope types
                if (x.ScopeType == ScopeType.DifferentialPair)
                {
                    return -1;
                }

                if(y.ScopeType == ScopeType.DifferentialPair)
                {
                    return 1;
                }

                // net class has greater priority than from, to, from to classes
                if (x.ScopeType == ScopeType.NetClass)
                {
                    return -1;
                }

                if(y.ScopeType == ScopeType.NetClass)
                {
                    return 1;
                }

                // from class has greater priority than to and from class
                if (x.ScopeType == ScopeType.From)
                {
                    return -1;
                }

                if (y.ScopeType == ScopeType.From)
                {
                    return 1;
                }

                // to class has greater priority than from to class
                if (x.ScopeType == ScopeType.To)
                {
                    return -1;
                }

                if(y.ScopeType == ScopeType.To)
                {
                    return 1;
                }

                // Reached only when the two types differ and neither is DifferentialPair,
                // NetClass, From or To; such types are treated as equal.
                return 0;
            }
        }

        /// <summary>
        /// Swaps a rule's first expression scope while keeping the document's usage bookkeeping in
        /// step: the old scope is released before the new one is registered. Assigning the
        /// reference the rule already holds is a no-op, so no usage is counted twice.
        /// </summary>
        public void SetRuleExpressionScopeData(IRuleData ruleData, IExpressionScopeData value, IConstraintDocument document)
        {
            var rule = (RuleData)ruleData;
            var constraintsDocument = (ConstraintsDocument)document;
            // Reference comparison on the interface. AddOrUpdateAdvancedRule relies on it by
            // passing null first, so that re-setting the same scope object still reaches
            // ScopeUsed.
            if (rule.ExpressionScopeData == value)
            {
                return;
            }

            constraintsDocument.ScopeUnused(rule.ExpressionScopeData);
            constraintsDocument.ScopeUsed(value);
            rule.ExpressionScopeData = value;
        }

        /// <summary>
        /// Same as SetRuleExpressionScopeData, but for the rule's second expression scope,
        /// ExpressionScopeData2.
        /// </summary>
        public void SetRuleExpressionScopeData2(IRuleData ruleData, IExpressionScopeData value, IConstraintDocument document)
        {
            var rule = (RuleData)ruleData;
            var constraintsDocument = (ConstraintsDocument)document;
            if (rule.ExpressionScopeData2 == value)
            {
                return;
            }

            constraintsDocument.ScopeUnused(rule.ExpressionScopeData2);
            constraintsDocument.ScopeUsed(value);
            rule.ExpressionScopeData2 = value;
        }

        /// <summary>
        /// Delegates priority renumbering for one rule type to the document, passing the set of
        /// rules whose priority changed.
        /// </summary>
        public void ProcessChangePriorities(
            RuleType ruleType,
            IConstraintDocument document,
            IRepository repositories,
            HashSet<IRuleData> rulesWithChangedPriority)
        {
            var constraintsDocument = (ConstraintsDocument)document;
            constraintsDocument.RefreshPriorities(ruleType, repositories, rulesWithChangedPriority);
        }

        /// <summary>
        /// One priorityMap is shared by the three passes. Each pass seeds only its own rule types,
        /// and the three sets do not overlap, so map.Add in GetAdvancedRulesCountForRuleType never
        /// meets a key seeded earlier in the same call. Because each counter starts at the
        /// advanced-rule count, generated rules are numbered after the advanced ones: with 2
        /// advanced Creepage rules, the first generated Creepage rule gets priority 3.
        /// </summary>
        public void UpdateDomainRulesBasedOnAdvanced(IConstraintDocument document)
        {
            var expressionParser = new ScopeGroupExpressionParser();
            var priorityMap = new Dictionary<RuleType, ushort>();

            UpdateClearanceDomainRules(document, priorityMap, expressionParser);
            UpdatePhysicalDomainRules(document, priorityMap, expressionParser);
            UpdateElectricalDomainRules(document, priorityMap, expressionParser);
        }

        /// <summary>
        /// Numbers the Creepage and ZAxisClearance rules of the unpacked groups. Each group's own
        /// scope becomes the first expression and each map key's scope the second, so one rule
        /// covers a pair of scopes.
        /// </summary>
        private void UpdateClearanceDomainRules(
            IConstraintDocument document,
            Dictionary<RuleType, ushort> priorityMap,
            ScopeGroupExpressionParser scopeParser)
        {
            GetAdvancedRulesCountForRuleType(RuleType.Creepage, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.ZAxisClearance, document, priorityMap);

            foreach (var pair in groupsRepository
                         .UnpackGroups(document)
                         .OrderByDescending(x => x.Key, new HierarchyComparer()))
            {
                var constraintData = pair.Value;
                // Built once per group and reused for every rule in both maps below.
                var scopeExpression = scopeParser.BuildScopeExpression(constraintData.Scope);

                foreach (var scopeToRule in constraintData.ScopesToCreepageRulesMap)
                {
                    var firstScopeExpression = scopeParser.BuildScopeExpression(scopeToRule.Key);
                    var rule = scopeToRule.Value;

                    // Priorities follow the order of UnpackGroups sorted descending by
                    // HierarchyComparer, so scopes that compare higher are numbered first.
                    priorityMap[RuleType.Creepage]++;
                    var priorityValue = priorityMap[RuleType.Creepage];

                    ruleRepository.SetRulePriority(rule, priorityValue);
                    // Existing names are kept; only unnamed rules get a generated, unique,
                    // type-based name.
                    if (string.IsNullOrEmpty(rule.Name))
                    {
                        ruleRepository.SetRuleName(rule, GenerateRuleName(document, rule));
                    }

                    ruleRepository.SetRuleScopeExpressionValue(rule, scopeExpression);
                    ruleRepository.SetRuleScopeExpression2Value(rule, firstScopeExpression);
                }

                // Mirrors the Creepage loop with its own counter, so the two rule types are
                // numbered independently.
                foreach (var scopeToRule in constraintData.ScopesToZAxisClearanceRulesMap)
                {
                    var firtScopeExpression = scopeParser.BuildScopeExpression(scopeToRule.Key);
                    var rule = scopeToRule.Value;

                    priorityMap[RuleType.ZAxisClearance]++;
                    var priorityValue = priorityMap[RuleType.ZAxisClearance];

                    ruleRepository.SetRulePriority(rule, priorityValue);
                    if (string.IsNullOrEmpty(rule.Name))
                    {
                        ruleRepository.SetRuleName(rule, GenerateRuleName(document, rule));
                    }

                    ruleRepository.SetRuleScopeExpressionValue(rule, scopeExpression);
                    ruleRepository.SetRuleScopeExpression2Value(rule, firtScopeExpression);
                }
            }
        }

        /// <summary>
        /// Numbers electrical rules in a fixed sequence that shares the per-type counters: scoped
        /// net constraints, the default net constraint, scoped diff-pair constraints, the default
        /// diff-pair constraint, then pin-pair rules. A rule type that appears in several of these
        /// gets consecutive numbers in that order, so default "All" rules come after the scoped
        /// ones of the same group.
        /// </summary>
        private void UpdateElectricalDomainRules(
            IConstraintDocument document,
            Dictionary<RuleType, ushort> priorityMap,
            ScopeGroupExpressionParser scopeParser)
        {
            GetAdvancedRulesCountForRuleType(RuleType.ShortCircuit, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.WidthTopology, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.PowerPlaneConnectStyle, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.RoutingNeckDown, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.RoutingVias, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.DiffPairsRouting, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.MaximumVias, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.MPSKRouting, document, priorityMap);

            // Descending order here, as in the clearance pass, so scopes that compare
            // higher take the lower numbers in this domain.
            foreach (var pair in document
                         .ElectricalNetsConstraints
                         .OrderByDescending(pair => pair.Key, new HierarchyComparer()))
            {
                var constraintData = pair.Value;

                // Every type key here must already be in priorityMap, or the increment inside
                // UpdateRuleDataRequiredProperties throws KeyNotFoundException.
                foreach (var typeToRule in constraintData.RulesByTypeMap)
                {
                    var scopeExparession = scopeParser.BuildScopeExpression(constraintData.Scope);

                    UpdateRuleDataRequiredProperties(
                        document,
                        priorityMap,
                        typeToRule,
                        scopeExparession,
                        constraintData.Scope);
                }
            }

            // Default rules get the literal expression "All" and no scope, so the deleted-scope
            // check and the XNet diff-pair handling in UpdateRuleDataRequiredProperties do not
            // apply.
            foreach (var typeToRule in document.DefaultElectricalNetsConstraint.RulesByTypeMap)
            {
                const string allExpression = "All";
                UpdateRuleDataRequiredProperties(
                    document,
                    priorityMap,
                    typeToRule,
                    allExpression);
            }

            foreach (var pair in document
                         .ElectricalDiffPairsConstraints
                         .OrderByDescending(pair => pair.Key, new HierarchyComparer()))
            {
                var constraintData = pair.Value;

                foreach (var typeToRule in constraintData.RulesByTypeMap)
                {
                    // MaximumViaCount rules on diff-pair scopes are left untouched here: no
                    // priority, name or expression is assigned to them.
                    if (typeToRule.Key == RuleType.MaximumViaCount)
                    {
                        continue;
                    }

                    var scopeExpression = scopeParser.BuildScopeExpression(constraintData.Scope);
                    UpdateRuleDataRequiredProperties(
                        document,
                        priorityMap,
                        typeToRule,
                        scopeExpression,
                        constraintData.Scope);
                }
            }

            foreach (var typeToRule in document.DefaultElectricalDiffPairsConstraint.RulesByTypeMap)
            {
                // Unlike scoped diff-pair constraints, which do number DiffPairsRouting, the
                // default diff-pair constraint also leaves DiffPairsRouting alone.
                if(typeToRule.Key == RuleType.DiffPairsRouting ||
                    typeToRule.Key == RuleType.MaximumViaCount)
                {
                    continue;
                }

                const string allExpression = "All";
                UpdateRuleDataRequiredProperties(
                    document,
                    priorityMap,
                    typeToRule,
                    allExpression);
            }

            // Pin-pair entries are visited in dictionary order, not sorted by HierarchyComparer.
            // Each present rule is counted on the MPSKRouting counter.
            foreach (var pairData in document.ElectricalPinPairsConstraints.Values)
            {
                if (pairData.RuleData != null)
                {
                    var scopeExpression = scopeParser.BuildScopeExpression(pairData.Scope);
                    UpdateRuleDataRequiredProperties(
                        document,
                        priorityMap,
                        new KeyValuePair<RuleType, IRuleData>(
                            RuleType.MPSKRouting,
                            pairData.RuleData),
                        scopeExpression,
                        pairData.Scope);
                }
            }
        }

        /// <summary>
        /// Numbers physical rules: scoped physical constraints in HierarchyComparer order first,
        /// then the default physical constraint with the expression "All".
        /// </summary>
        private void UpdatePhysicalDomainRules(
            IConstraintDocument document,
            Dictionary<RuleType, ushort> priorityMap,
            ScopeGroupExpressionParser scopeParser)
        {
            GetAdvancedRulesCountForRuleType(RuleType.PlaneClearance, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.MaximumViaCount, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.MaximumStubLengthToSMDPads, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.AcuteAngle, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.Via, document, priorityMap);
            GetAdvancedRulesCountForRuleType(RuleType.Plane, document, priorityMap);

            foreach (var pairData in document
                .PhysicalConstraints
                .OrderByDescending(pair => pair.Key, new HierarchyComparer()))
            {
                var constraintData = pairData.Value;

                foreach (var typeToRule in constraintData.RulesByTypeMap)
                {
                    // StubLength rules are skipped in both loops. StubLength is not seeded in
                    // priorityMap, so letting one through would make the counter increment throw.
                    if (typeToRule.Key == RuleType.StubLength)
                    {
                        continue;
                    }

                    var scopeExpression = scopeParser.BuildScopeExpression(constraintData.Scope);
                    UpdateRuleDataRequiredProperties(
                        document,
                        priorityMap,
                        typeToRule,
                        scopeExpression,
                        constraintData.Scope);
                }
            }

            foreach (var typeToRule in document.DefaultPhysicalConstraint.RulesByTypeMap)
            {
                if (typeToRule.Key == RuleType.StubLength)
                {
                    continue;
                }

                const string allExpression = "All";

                UpdateRuleDataRequiredProperties(
                    document,
                    priorityMap,
                    typeToRule,
                    allExpression);
            }
        }

        /// <summary>
        /// Creates a blank advanced rule whose two scope expressions are both "All" and places it
        /// at top priority. The name is generated before the rule is added, so uniqueness is
        /// checked against the rules already in the document.
        /// </summary>
        public IRuleData AddNewCustomRule(IConstraintDocument document, IRepository repositories, RuleType ruleType)
        {
            var rule = (RuleData)ruleRepository.CreateRule(ruleType);          

            rule.Name = GenerateRuleName(document, rule);
            rule.IsAdvanced = true;
            rule.ScopeExpressionValue = "All";
            rule.ScopeExpression2Value = "All";

            var constraintsDocument = (ConstraintsDocument)document;
            constraintsDocument.AddCustomRuleWithTopPriority(rule, repositories);

            analyticsService?.TrackFeature("AllRules", "EditRules");

            return rule;
        }

        /// <summary>
        /// Inserts or replaces an advanced rule, then swaps its expression scopes for scopes owned
        /// by the document. Non-advanced rules are rejected with ArgumentException.
        /// </summary>
        public void AddOrUpdateAdvancedRule(IConstraintDocument document, IRuleData rule, IRepository repositories)
        {
            if(!rule.IsAdvanced)
            {
                throw new ArgumentException();
            }

            var advancedRule = (RuleData)rule;
            var constraintsDocument = (ConstraintsDocument)document;
            string uniqueId = rule.UniqueId;
            bool existingRuleModified = false;
            // A rule with a null or empty UniqueId is always added as new. Otherwise the first
            // rule of the same type with that id is replaced in place.
            if (!string.IsNullOrEmpty(uniqueId))
            {
                // Looks in the document's RulesByTypeMap; if the rule type has no entry, ruleData
                // stays null and the rule is added instead.
                IRuleData ruleData = ((!constraintsDocument.RulesByTypeMap.TryGetValue(rule.RuleType, out IReadOnlyList<IRuleData> value)) ? null : value.FirstOrDefault((IRuleData r) => r.UniqueId == uniqueId));
                if (ruleData != null)
                {
                    constraintsDocument.ReplaceAdvancedRule(ruleData, advancedRule, repositories);
                    existingRuleModified = true;
                }
            }

            if (!existingRuleModified)
            {
                constraintsDocument.AddAdvancedRuleWithLowestPriority(advancedRule, repositories);
            }

            if(advancedRule.ExpressionScopeData != null)
            {
                // May rename the passed scope object or add it to the document; see
                // GetExistingCustomScopeOrAddNew.
                var scopeToSet = GetExistingCustomScopeOrAddNew(advancedRule.ExpressionScopeData, constraintsDocument);

                // Clearing to null first releases the current scope. It also lets the next call
                // proceed even when scopeToSet is the very object already held, so ScopeUsed is
                // always called for the scope the rule ends up with.
                SetRuleExpressionScopeData(advancedRule, null, constraintsDocument);
                SetRuleExpressionScopeData(advancedRule, scopeToSet, constraintsDocument);
            }

            if (advancedRule.ExpressionScopeData2 != null)
            {
                var scopeToSet = GetExistingCustomScopeOrAddNew(advancedRule.ExpressionScopeData2, constraintsDocument);

                SetRuleExpressionScopeData2(advancedRule, null, constraintsDocument);
                SetRuleExpressionScopeData2(advancedRule, scopeToSet, constraintsDocument);
            }

            analyticsService?.TrackFeature("AllRules", "EditRules");
        }

        /// <summary>
        /// Resolves a user-defined, non-default scope to one stored in the document. A stored scope
        /// with the same Expression text is reused, preferring one that is user-defined and
        /// non-default, otherwise the first match of any kind. With no match, the scope is added,
        /// renamed if its name is taken, and replaced by a new object if its Identity is already
        /// present. Default or non-user-defined input throws ArgumentException.
        /// </summary>
        private static IExpressionScopeData GetExistingCustomScopeOrAddNew(
            IExpressionScopeData scope,
            ConstraintsDocument document)
        {
            if (!scope.IsUserDefined || scope.IsDefault)
            {
                throw new ArgumentException();
            }

            IExpressionScopeData expessionWithoutUserDefined = null;

            foreach(var expression in document.ExpressionScopes.Values)
            {
                // Plain string equality, so expressions that differ only in case or spacing count
                // as different.
                if (expression.Expression == scope.Expression)
                {
                    if (expression.IsUserDefined
                        && !expression.IsDefault)
                    {
                        return expression;
                    }

                    // Keeps only the first non-qualifying match; the loop goes on in case a
                    // user-defined, non-default match follows.
                    expessionWithoutUserDefined ??= expression;
                }
            }

            if (expessionWithoutUserDefined != null)
            {
                return expessionWithoutUserDefined;
            }

            // Renaming mutates the passed object, which the rule still references until its scope
            // is swapped. takenNames ignores case, so the generated name also differs from the
            // existing keys by more than case.
            if (document.ExpressionScopes.ContainsKey(scope.Name))
            {
                var takenNames = new HashSet<string>(
                    document.ExpressionScopes.Keys,
                    StringComparer.OrdinalIgnoreCase);

                scope.Name = StringHelpers.GenerateUniqueName(scope.Name,
                    takenNames);
            }

            // On an Identity clash with a stored scope, a new ExpressionScopeData is built from
            // the possibly renamed name, the expression and the user-defined flag, with false as
            // its last argument, so a distinct object is added instead of the caller's.
            if (document.ExpressionScopes.Values.Any(item => item.Identity == scope.Identity))
            {
                scope = new ExpressionScopeData(scope.Name, scope.Expression, scope.IsUserDefined, false);
            }

            document.AddExpressionScopes(new IExpressionScopeData[] { scope });
            return scope;
        }

        /// <summary>
        /// Removal is delegated to the document; analytics are recorded only for advanced rules.
        /// </summary>
        public void RemoveCustomRule(IConstraintDocument document, IRuleData ruleData, IRepository repositories)
        {
            var constraintsDocument = (ConstraintsDocument)document;
            constraintsDocument.RemoveCustomRule(ruleData, repositories);

            if (ruleData.IsAdvanced)
            {
                analyticsService?.TrackFeature("AllRules", "EditRules");
            }
        }

        /// <summary>
        /// Serialization of advanced constraint sets is handled entirely by the exporter service,
        /// in both directions.
        /// </summary>
        public string GetAdvancedConstraintSetAsString(IAdvancedConstraintSetData constraintSet)
        {
            return ruleExporterService.GetAdvancedConstraintSetAsString(constraintSet);
        }

        public IAdvancedConstraintSetData GetAdvancedConstraintSetFromString(string constraintSetString)
        {
            return ruleExporterService.GetAdvancedConstraintSetFromString(constraintSetString);
        }

        /// <summary>
        /// Seeds the counter for one rule type with its number of advanced rules. For example, 5
        /// rules of which 2 are advanced give 2, so the next numbered rule of that type gets 3. A
        /// type missing from RulesByTypesMap starts at 0.
        /// </summary>
        private void GetAdvancedRulesCountForRuleType(
            RuleType ruleType, 
            IConstraintDocument document, 
            Dictionary<RuleType, ushort> map)
        {
            if (!document.RulesByTypesMap.TryGetValue(ruleType, out IReadOnlyList<IRuleData> rules))
            {
                // Add throws if the key already exists; within one
                // UpdateDomainRulesBasedOnAdvanced call each type is seeded only once.
                map.Add(ruleType, 0);
                return;
            }

            map[ruleType] = (ushort)rules.Count(data => data.IsAdvanced);
        }

        /// <summary>
        /// Gives a rule its next priority, a name if it lacks one, and its scope expression. A
        /// deleted scope returns before the counter moves, so it uses up no number. For a
        /// user-defined diff-pair scope tied to an XNet diff pair, the counter is also moved past
        /// one slot per matching net pair.
        /// </summary>
        private void UpdateRuleDataRequiredProperties(
            IConstraintDocument document,
            Dictionary<RuleType, ushort> priorityMap,
            KeyValuePair<RuleType, IRuleData> ruleTypeToRuleMap,
            string expression,
            IScopeData scope = null)
        {
            IXNetDiffPairData pair = null;
            if (scope?.IsDeleted == true)
            {
                return;
            }

            if (scope != null
                && scope.ScopeType == ScopeType.DifferentialPair
                && !scope.IsPredefined)
            {
                // Matches by EqualsOrIgnoreIdentity; only XNet pairs whose Scope is a ScopeData
                // can match.
                pair = document.XNetDiffPairs
                    .FirstOrDefault(x => (x.Scope as ScopeData)?.EqualsOrIgnoreIdentity(scope) ?? false);
            }

            priorityMap[ruleTypeToRuleMap.Key]++;
            var priorityValue = priorityMap[ruleTypeToRuleMap.Key];

            var rule = ruleTypeToRuleMap.Value;

            ruleRepository.SetRulePriority(rule, priorityValue);
            if (string.IsNullOrEmpty(rule.Name))
            {
                // Rules of an XNet diff pair get an "xNet_" prefix before the type name.
                ruleRepository.SetRuleName(rule, GenerateRuleName(document, rule, pair == null ? "" : "xNet_"));
            }

            ruleRepository.SetRuleScopeExpressionValue(rule, expression);

            ScopeData xNetScope = pair?.Scope as ScopeData;
            // Rules not tied to an XNet pair, or whose pair has no entry in DiffPairToScopes, stop
            // here with exactly one priority used.
            if(xNetScope == null || !document.DiffPairToScopes.TryGetValue(xNetScope, out var pairToScope))
            {
                return;
            }

            // Collects the XNet scopes linked to each non-deleted scope of the pair. First throws
            // InvalidOperationException if a scope has no XNetToScopes entry.
            var secondScopes = pairToScope.Values
                .Where(x => !x.IsDeleted)
                .ToList()
                .SelectMany(x => document.XNetToScopes
                    .First(y => ((ScopeData)y.Key).EqualsOrIgnoreIdentity(x))
                    .Value)
                .ToList();

            var totalItems = diffPairsRepository
                .FindNetPairsForDiffPair(
                    document,
                    pair.NegativeNetSuffix,
                    pair.PositiveNetSuffix,
                    pair.DiffPairPrefix,
                    secondScopes,
                    true)
                .Count();

            if(totalItems <= 0)
            {
                return;
            }

            // The rule has already taken one slot, so totalItems - 1 more are skipped. For
            // example, with the counter at 4 the rule gets 5; if 3 net pairs are found the counter
            // becomes 7, and the next rule of this type gets 8.
            priorityMap[ruleTypeToRuleMap.Key] += (ushort)(totalItems - 1);
        }

        /// <summary>
        /// Builds the prefix plus the rule-type name and makes it unique, ignoring case, among the
        /// names of this type's rules and of the three default constraints' rules of this type. If
        /// the document has no rules of this type, the bare name is returned without checking the
        /// defaults.
        /// </summary>
        private string GenerateRuleName(
            IConstraintDocument document,
            IRuleData ruleData,
            string prefix = "")
        {
            var type = ruleData.RuleType;
            var ruleName = prefix + type.ToString();
            if (!document.RulesByTypesMap.ContainsKey(type))
            {
                return ruleName;
            }

            var set = new HashSet<string>(document.RulesByTypesMap[type]
                .Select(x => x.Name).ToArray(), StringComparer.OrdinalIgnoreCase);
            IncludeDefaultRuleNames(document, set, type);

            return StringHelpers.GenerateUniqueName(ruleName, set);
        }

        /// <summary>
        /// Adds the names of the default physical, electrical-nets and electrical-diff-pair rules
        /// of the given type; HashSet.Add ignores names already present.
        /// </summary>
        private void IncludeDefaultRuleNames(IConstraintDocument document, HashSet<string> names, RuleType ruleType)
        {
            IRuleData value;
            if (document.DefaultPhysicalConstraint.RulesByTypeMap.TryGetValue(ruleType, out value))
            {
                names.Add(value.Name);
            }

            if (document.DefaultElectricalNetsConstraint.RulesByTypeMap.TryGetValue(ruleType, out value))
            {
                names.Add(value.Name);
            }

            if (document.DefaultElectricalDiffPairsConstraint.RulesByTypeMap.TryGetValue(ruleType, out value))
            {
                names.Add(value.Name);
            }
        }
    }
}
