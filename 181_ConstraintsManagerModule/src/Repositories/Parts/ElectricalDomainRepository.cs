/*
 * Manages the electrical part of a constraints document: net, differential-pair and pin-pair
 * constraints, their rules, and named constraint sets that can be assigned to them. Each method
 * takes an interface-typed document or constraint and casts it to the concrete ConstraintsDocument
 * or constraint class, so callers must pass those concrete types or an InvalidCastException
 * follows. Rules are kept in two places: in a constraint's per-type map and in the document's own
 * rule list through AddRule and RemoveRule, and the add and remove methods keep the two in step.
 * Constraint sets hold cloned rules; editing a constraint can push its rules into its assigned set
 * and from there into every constraint sharing that set. Text import and export go to the rule
 * exporter service, format detection goes to SerializationHelper, and most edits report a feature
 * event when an analytics service is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.ConstraintSets;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.Helpers;
using RT_PCB;

namespace ConstraintsManager.Module.Repositories.Parts
{
    /// <summary>
    /// Holds no document state of its own, since every method works on the document passed in. The
    /// rule-type and scope-type sets below are fixed once the instance is built.
    /// </summary>
    public class ElectricalDomainRepository : IElectricalDomainRepository
    {
        /// <summary>
        /// Supplies the default Component scope used when a default nets or diff-pair constraint is
        /// created on first use.
        /// </summary>
        private readonly IScopesRepository scopesRepository;

        /// <summary>
        /// Converts nets and diff-pair constraint sets to and from text.
        /// </summary>
        private readonly IRuleExporterService ruleExporterService;

        /// <summary>
        /// Clones rules for constraint sets and flags matched-lengths rules that enter diff-pair
        /// constraints.
        /// </summary>
        private readonly IRulesRepository ruleRepository;
        /// <summary>
        /// Every use goes through ?., so a null service just skips tracking and the edit still
        /// happens.
        /// </summary>
        private readonly IAnalyticsService analyticsService;

        /// <summary>
        /// Built once from the rule kinds in Consts, each converted with ToRuleType. The HashSet
        /// merges kinds that map to the same RuleType and gives constant-time lookups for the
        /// Is...Rules checks.
        /// </summary>
        private readonly HashSet<RuleType> electricalNetsRules = new(Consts.cElectricalNetsRuleKinds.Select(ruleKind => ruleKind.ToRuleType()));
        private readonly HashSet<RuleType> electricalDiffPairsRules = new(Consts.cElectricalDiffPairsRuleKinds.Select(ruleKind => ruleKind.ToRuleType()));
        /// <summary>
        /// Read by IsElectricalPinPairsRules(RuleType). GetElectricalPinPairsRules returns its own
        /// fixed list instead of this set.
        /// </summary>
        private readonly HashSet<RuleType> electricalPinPairsRules = new (Consts.cElectricalPinPairsRuleKinds.Select(ruleKind => ruleKind.ToRuleType()));
        /// <summary>
        /// IsRuleOptional checks these two sets. The diff-pair set is empty, so RuleType.Net is the
        /// only type reported as optional.
        /// </summary>
        private readonly HashSet<RuleType> optionalNetRules = new() { RuleType.Net};
        private readonly HashSet<RuleType> optionalDiffPairRules = new();

        /// <summary>
        /// Nets constraints take Net and Component scopes, and diff-pair constraints take only
        /// DiffPair scopes. The getters below hand out copies of these sets.
        /// </summary>
        private readonly HashSet<ScopeType> electricalNetScopeTypes = new() { ScopeType.Net, ScopeType.Component };
        private readonly HashSet<ScopeType> electricalDiffPairsScopeTypes = new() { ScopeType.DiffPair };

        public ElectricalDomainRepository(
            IAnalyticsService analyticsService,
            IRuleExporterService ruleExporterService,
            IRulesRepository ruleRepository,
            IScopesRepository scopesRepository)
        {
            this.scopesRepository = scopesRepository;
            this.ruleExporterService = ruleExporterService;
            this.ruleRepository = ruleRepository;
            this.analyticsService = analyticsService;
        }

        public bool IsRuleOptional(RuleType ruleType) => this.optionalNetRules.Contains(ruleType) || this.optionalDiffPairRules.Contains(ruleType);

        public bool IsElectricalNetsRules(RuleType ruleDataRuleType) => this.electricalNetsRules.Contains(ruleDataRuleType);

        public bool IsElectricalDiffPairsRules(RuleType ruleDataRuleType) => this.electricalDiffPairsRules.Contains(ruleDataRuleType);

        /// <summary>
        /// Each call copies the set into a new list, so callers cannot change the set. The order is
        /// the set's enumeration order, not the Consts order.
        /// </summary>
        public IReadOnlyList<RuleType> GetElectricalNetsRules() => this.electricalNetsRules.ToList();

        public IReadOnlyList<RuleType> GetElectricalDiffPairsRules() => this.electricalDiffPairsRules.ToList();

        /// <summary>
        /// Returns a new one-item list holding MatchedLengths on every call.
        /// </summary>
        public IReadOnlyList<RuleType> GetElectricalPinPairsRules() => new List<RuleType> { RuleType.MatchedLengths };

        public IReadOnlyList<ScopeType> GetElectricalNetScopeTypes() => this.electricalNetScopeTypes.ToList();

        public IReadOnlyList<ScopeType> GetElectricalDiffPairsScopeTypes() => this.electricalDiffPairsScopeTypes.ToList();

        /// <summary>
        /// Creates the document's default nets constraint on first use, scoped to the default
        /// Component scope, then stores or replaces the rule for its type. Unlike
        /// AddElectricalNetsRule, this does not add the rule to the document's rule list and does
        /// not track analytics. ruleData must be non-null because its RuleType is read.
        /// </summary>
        public void AddDefaultElectricalNetsRule(IConstraintDocument document, IRuleData ruleData)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;
            if (doc.DefaultElectricalNetsConstraint == null)
            {
                doc.DefaultElectricalNetsConstraint = new ElectricalNetsConstraintData(this.scopesRepository.GetDefaultScope(ScopeType.Component));
            }

            ((ElectricalNetsConstraintData)doc.DefaultElectricalNetsConstraint).RulesByTypeMap[ruleData.RuleType] = ruleData;
        }

        /// <summary>
        /// Registers a new, empty nets constraint under the scope in ElectricalNetsConstraints.
        /// CreateDirectiveElectricalNetsConstraint does the same for the directive collection, so
        /// ordinary and directive constraints are told apart by collection, not by type.
        /// </summary>
        public IElectricalNetsConstraintData CreateElectricalNetsConstraint(IConstraintDocument document, IScopeData scope)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;
            ElectricalNetsConstraintData constraint = new(scope);
            doc.ElectricalNetsConstraints.Add(scope, constraint);

            return constraint;
        }

        public IElectricalNetsConstraintData CreateDirectiveElectricalNetsConstraint(IConstraintDocument document, IScopeData scope)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;
            ElectricalNetsConstraintData constraint = new(scope);
            doc.DirectiveElectricalNetsConstraints.Add(scope, constraint);

            return constraint;
        }

        /// <summary>
        /// When a rule of the same type already exists, the old rule is removed from the document
        /// first, so the document's rule list keeps no stale copy. The new rule then goes into both
        /// the map and the document. Example: adding a second Net rule to a constraint that already
        /// has one removes the first from the document before its map entry is overwritten.
        /// </summary>
        public void AddElectricalNetsRule(IConstraintDocument document, IElectricalNetsConstraintData constraint, IRuleData ruleData)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;
            ElectricalNetsConstraintData internalConstraint = (ElectricalNetsConstraintData)constraint;

            if (internalConstraint.RulesByTypeMap.TryGetValue(ruleData.RuleType, out var existingType))
            {
                doc.RemoveRule(existingType);
            }

            internalConstraint.RulesByTypeMap[ruleData.RuleType] = ruleData;
            doc.AddRule(ruleData);
            this.analyticsService?.TrackFeature("ElectricalNet", "EditRules");
        }

        /// <summary>
        /// Takes each of the constraint's rules out of the document and the map, then drops the
        /// constraint itself by its scope key.
        /// </summary>
        public void RemoveElectricalNetsRules(IConstraintDocument document, IElectricalNetsConstraintData constraint)
        {
            foreach (var rule in constraint.Rules)
            {
                this.RemoveElectricalNetsRule(document, constraint, rule.RuleType);
            }

            ((ConstraintsDocument)document).ElectricalNetsConstraints.Remove(constraint.Scope);
        }

        public void RemoveElectricalNetsRule(IConstraintDocument document, IElectricalNetsConstraintData constraint, RuleType ruleType)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;
            ElectricalNetsConstraintData internalConstraint = (ElectricalNetsConstraintData)constraint;

            // A type that is not in the map is not an error, and only the analytics event fires. A
            // null value stored under the type is skipped for the document, but its map entry is
            // still removed.
            if (internalConstraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                var rule = internalConstraint.RulesByTypeMap[ruleType];
                if (rule != null)
                {
                    doc.RemoveRule(rule);
                }

                internalConstraint.RulesByTypeMap.Remove(ruleType);

            }

            this.analyticsService?.TrackFeature("ElectricalNet", "EditRules");
        }

        /// <summary>
        /// The clone gets a new Guid and a CloneRule copy of each rule, so editing the clone leaves
        /// the source set untouched. This method fills only the rule map.
        /// </summary>
        public IElectricalNetsConstraintSetData CloneElectricalNetsConstraintSet(IElectricalNetsConstraintSetData constraintSet)
        {
            ElectricalNetsConstraintSetData clone = new(Guid.NewGuid());

            foreach (var kv in constraintSet.RulesByTypeMap)
            {
                clone.RuleByTypeMap.Add(kv.Key, this.ruleRepository.CloneRule(kv.Value, false));
            }

            return clone;
        }

        /// <summary>
        /// Writes a constraint's current rules back into its assigned set, then refreshes every
        /// nets constraint in the document that shares that set. The set is rebuilt before
        /// propagation so the propagation step copies the new rules. Example: if constraints A and
        /// B are both assigned set S, calling this for A replaces S's rules with clones of A's, and
        /// then A and B each get fresh clones of S's rules.
        /// </summary>
        public void UpdateElectricalNetsConstraintSetFromData(IConstraintDocument document, IElectricalNetsConstraintData constraint, IRepository repository)
        {
            // Casting a null AssignedConstraint gives null instead of throwing, and the check
            // below relies on that. A non-null set of another concrete type makes the cast throw.
            var internalConstraint = (ElectricalNetsConstraintSetData)constraint.AssignedConstraint;

            if (internalConstraint == null)
            {
                return;
            }

            internalConstraint.RuleByTypeMap.Clear();
            foreach (var kv in constraint.RulesByTypeMap)
            {
                internalConstraint.RuleByTypeMap.Add(kv.Key, this.ruleRepository.CloneRule(kv.Value, false));
            }

            // Propagation goes through repository.ElectricalDomain rather than this instance.
            // Constraints match by reference to the set, and the source constraint matches too, so
            // its own map is also replaced with clones.
            foreach (ElectricalNetsConstraintData matchedConstraint in document.ElectricalNetsConstraints.Values.Where(selveno => selveno.AssignedConstraint == internalConstraint).OfType<ElectricalNetsConstraintData>())
            {
                repository.ElectricalDomain.UpdateElectricalNetsConstraintFromData(matchedConstraint, internalConstraint);
            }
        }

        /// <summary>
        /// Replaces the constraint's rules with clones of the set's rules, and quietly ignores
        /// constraints of another concrete type. Cloning keeps each constraint's rules separate
        /// from the set and from the other constraints.
        /// </summary>
        public void UpdateElectricalNetsConstraintFromData(IElectricalNetsConstraintData constraint, IElectricalNetsConstraintSetData constraintSet)
        {
            if (constraint is not ElectricalNetsConstraintData data)
            {
                return;
            }

            data.RulesByTypeMap.Clear();
            foreach (var kv in constraintSet.RulesByTypeMap)
            {
                data.RulesByTypeMap.Add(kv.Key, this.ruleRepository.CloneRule(kv.Value, false));
            }
        }

        /// <summary>
        /// Hands off to the rule exporter service. GetElectricalNetsConstraintSetFromString below
        /// does the reverse.
        /// </summary>
        public string GetElectricalNetsConstraintSetAsString(IElectricalNetsConstraintSetData constraintSet)
        {
            return this.ruleExporterService.GetElectricalNetsConstraintSetAsString(constraintSet);
        }

        public IElectricalNetsConstraintSetData GetElectricalNetsConstraintSetFromString(string text)
        {
            return this.ruleExporterService.GetElectricalNetsConstraintSetFromString(text);
        }

        /// <summary>
        /// Builds a named set from the given map and stores the rule objects themselves, not
        /// clones, so later edits to those objects show up in the set.
        /// </summary>
        public IElectricalNetsConstraintSetData CreateElectricalNetsConstraintSet(string name, IReadOnlyDictionary<RuleType, IRuleData> electricalNetsRulesMap)
        {
            ElectricalNetsConstraintSetData constraintSet = new()
            {
                Name = name
            };

            foreach (var kv in electricalNetsRulesMap)
            {
                // Skips a DaisyChain routing-topology rule whose topology data is empty, and keeps
                // every other rule, including other topologies. Example: a map of three rules, one
                // of them an empty DaisyChain, gives a set of two rules.
                if (kv.Value is RoutingTopologyData { Topology: RoutingTopologyType.DaisyChain } data && data.TopologyData.IsEmpty)
                {
                    continue;
                }

                constraintSet.RuleByTypeMap.Add(kv.Key, kv.Value);
            }

            return constraintSet;
        }

        /// <summary>
        /// Adds the sets in bulk without an analytics event, unlike AddElectricalNetsConstraintSet.
        /// An empty list changes nothing.
        /// </summary>
        public void AddElectricalNetsConstraintSets(IConstraintDocument document, IReadOnlyList<IElectricalNetsConstraintSetData> constraintSets)
        {
            var doc = (ConstraintsDocument)document;

            foreach (var constraintSet in constraintSets)
            {
                doc.ElectricalNetsConstraintSets.Add(constraintSet);
            }
        }

        public void AddElectricalNetsConstraintSet(IConstraintDocument document, IElectricalNetsConstraintSetData constraintSet)
        {
            ((ConstraintsDocument)document).ElectricalNetsConstraintSets.Add(constraintSet);
            this.analyticsService?.TrackFeature("ElectricalNet", "AddConstraintSet");
        }

        public void RemoveElectricalNetsConstraintSet(IConstraintDocument document, IElectricalNetsConstraintSetData constraintSet)
        {
            ((ConstraintsDocument)document).ElectricalNetsConstraintSets.Remove(constraintSet);
            this.analyticsService?.TrackFeature("ElectricalNet", "RemoveConstraintSet");
        }

        /// <summary>
        /// Only links the set by reference and does not change the constraint's rules.
        /// UpdateElectricalNetsConstraintFromData is what copies the set's rules into a constraint.
        /// </summary>
        public void AssignConstraintSet(IElectricalNetsConstraintSetData constraintSet, IElectricalNetsConstraintData constraint)
        {
            ((ElectricalNetsConstraintData)constraint).AssignedConstraint = constraintSet;
            this.analyticsService?.TrackFeature("ElectricalNet", "AssignConstraintSet");
        }

        /// <summary>
        /// Clears the link without touching the rules and without an analytics event.
        /// </summary>
        public void DetachConstraintSet(IElectricalNetsConstraintData constraint)
        {
            ((ElectricalNetsConstraintData)constraint).AssignedConstraint = null;
        }

        /// <summary>
        /// Recognises a serialized nets payload by its XML header name. The pin-pair and diff-pair
        /// string overloads check their own header names the same way.
        /// </summary>
        public bool IsElectricalNetsRules(string text) => SerializationHelper.ContainsXmlHeader(text, "ElectricalNetsItem");

        public bool IsElectricalPinPairsRules(RuleType ruleDataRuleType) => this.electricalPinPairsRules.Contains(ruleDataRuleType);

        public bool IsElectricalPinPairsRules(string text) => SerializationHelper.ContainsXmlHeader(text, "ElectricalPinPairsItem");

        /// <summary>
        /// A pin-pair constraint holds a single rule instead of a per-type map. It starts with no
        /// rule and is registered under its scope, in the same way as
        /// AddElectricalPinPairsConstraint.
        /// </summary>
        public IElectricalPinPairsConstraintData CreateElectricalPinPairsConstraint(IConstraintDocument document, IScopeData scope)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;
            ElectricalPinPairsConstraintData constraint = new(scope);
            doc.ElectricalPinPairsConstraints.Add(scope, constraint);

            return constraint;
        }

        /// <summary>
        /// The rule must implement IMatchedLengthsData or the cast throws. It is stored on the
        /// constraint and also added to the document's rule list.
        /// </summary>
        public void AddElectricalPinPairsRule(IConstraintDocument document, IElectricalPinPairsConstraintData constraint, IRuleData ruleData)
        {
            ((ElectricalPinPairsConstraintData)constraint).RuleData = (IMatchedLengthsData)ruleData;
            ((ConstraintsDocument)document).AddRule(ruleData);
            this.analyticsService?.TrackFeature("ElectricalPinPair", "EditRules");
        }

        /// <summary>
        /// If the constraint holds a rule, it is removed from the document, and then the
        /// constraint's rule is cleared. With no rule, only the analytics event fires. The
        /// constraint stays registered under its scope.
        /// </summary>
        public void RemoveElectricalPinPairsRule(IConstraintDocument document, IElectricalPinPairsConstraintData constraint)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;

            if (constraint.RuleData != null)
            {
                doc.RemoveRule(constraint.RuleData);
            }

            ElectricalPinPairsConstraintData internalConstraint = (ElectricalPinPairsConstraintData)constraint;
            this.analyticsService?.TrackFeature("ElectricalPinPair", "EditRules");
            internalConstraint.RuleData = null;
        }

        public IElectricalPinPairsConstraintData AddElectricalPinPairsConstraint(IConstraintDocument document, IScopeData scope)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;
            ElectricalPinPairsConstraintData constraint = new(scope);
            doc.ElectricalPinPairsConstraints.Add(scope, constraint);

            return constraint;
        }

        /// <summary>
        /// Drops only the scope entry. RemoveElectricalPinPairsRule is the method that takes a rule
        /// out of the document.
        /// </summary>
        public void RemoveElectricalPinPairsConstraint(IConstraintDocument document, IScopeData removedItem)
        {
            ((ConstraintsDocument)document).ElectricalPinPairsConstraints.Remove(removedItem);
        }

        /// <summary>
        /// Works like RemoveElectricalNetsRules for diff pairs: each rule leaves the document and
        /// the map, and then the constraint is removed by its scope.
        /// </summary>
        public void RemoveElectricalDiffPairsRules(IConstraintDocument document, IElectricalDiffPairsConstraintData constraint)
        {
            foreach (var rule in constraint.Rules)
            {
                this.RemoveElectricalDiffPairsRule(document, constraint, rule.RuleType);
            }

            ((ConstraintsDocument)document).ElectricalDiffPairsConstraints.Remove(constraint.Scope);
        }

        /// <summary>
        /// Follows the same rules as RemoveElectricalNetsRule. A missing type only tracks
        /// analytics, and a null entry is removed from the map without a document call.
        /// </summary>
        public void RemoveElectricalDiffPairsRule(IConstraintDocument document, IElectricalDiffPairsConstraintData constraint, RuleType ruleType)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;
            ElectricalDiffPairsConstraintData internalConstraint = (ElectricalDiffPairsConstraintData)constraint;

            if (internalConstraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                var rule = internalConstraint.RulesByTypeMap[ruleType];
                if (rule != null)
                {
                    doc.RemoveRule(rule);
                }

                internalConstraint.RulesByTypeMap.Remove(ruleType);
            }

            this.analyticsService?.TrackFeature("ElectricalDiffPair", "EditRules");
        }

        public IElectricalDiffPairsConstraintData CreateElectricalDiffPairsConstraint(IConstraintDocument document, IScopeData scope)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;
            ElectricalDiffPairsConstraintData constraint = new(scope);
            doc.ElectricalDiffPairsConstraints.Add(scope, constraint);

            return constraint;
        }

        /// <summary>
        /// Goes into the directive diff-pair collection instead of ElectricalDiffPairsConstraints,
        /// so lookups in one collection never see constraints from the other.
        /// </summary>
        public IElectricalDiffPairsConstraintData CreateDirectiveElectricalDiffPairsConstraint(IConstraintDocument document, IScopeData scope)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;
            ElectricalDiffPairsConstraintData constraint = new(scope);
            doc.DirectiveElectricalDiffPairsConstraints.Add(scope, constraint);

            return constraint;
        }

        /// <summary>
        /// Links by reference only, and the constraint's rules stay as they are until
        /// UpdateElectricalDiffPairConstraintFromData runs.
        /// </summary>
        public void AssignConstraintSet(IElectricalDiffPairsConstraintSetData constraintSet, IElectricalDiffPairsConstraintData constraint)
        {
            ((ElectricalDiffPairsConstraintData)constraint).AssignedConstraint = constraintSet;
            this.analyticsService?.TrackFeature("ElectricalDiffPair", "AssignConstraintSet");
        }

        public void DetachConstraintSet(IElectricalDiffPairsConstraintData constraint)
        {
            ((ElectricalDiffPairsConstraintData)constraint).AssignedConstraint = null;
        }

        /// <summary>
        /// Works like AddElectricalNetsRule, except that a matched-lengths rule is first flagged
        /// through SetMatchedLengthsWithinDiffPairLength(lengths, true) before it is stored, so
        /// every matched-lengths rule added this way carries that flag.
        /// </summary>
        public void AddElectricalDiffPairsRule(IConstraintDocument document, IElectricalDiffPairsConstraintData constraint, IRuleData ruleData)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;
            ElectricalDiffPairsConstraintData internalConstraint = (ElectricalDiffPairsConstraintData)constraint;

            if (internalConstraint.RulesByTypeMap.TryGetValue(ruleData.RuleType, out var existingType))
            {
                doc.RemoveRule(existingType);
            }

            if (ruleData is IMatchedLengthsData lengths)
            {
                this.ruleRepository.SetMatchedLengthsWithinDiffPairLength(lengths, true);
            }

            internalConstraint.RulesByTypeMap[ruleData.RuleType] = ruleData;
            doc.AddRule(ruleData);
            this.analyticsService?.TrackFeature("ElectricalDiffPair", "EditRules");
        }

        #region Differential Pair Constraint Sets

        /// <summary>
        /// Same cloning as the nets version: a new Guid and CloneRule copies, so the clone and the
        /// source share no rule objects.
        /// </summary>
        public IElectricalDiffPairsConstraintSetData CloneElectricalDiffPairsConstraintSet(IElectricalDiffPairsConstraintSetData constraintSet)
        {
            ElectricalDiffPairsConstraintSetData clone = new(Guid.NewGuid());
            foreach (var kv in constraintSet.RulesByTypeMap)
            {
                clone.RuleByTypeMap.Add(kv.Key, this.ruleRepository.CloneRule(kv.Value, false));
            }

            return clone;
        }

        /// <summary>
        /// Rebuilds the assigned diff-pair set from this constraint's rules, then copies that set
        /// into every diff-pair constraint in the document assigned to it. A constraint with no
        /// assigned set returns at once because casting null yields null.
        /// </summary>
        public void UpdateElectricalDiffPairConstraintSetFromData(IConstraintDocument document, IElectricalDiffPairsConstraintData constraint, IRepository repositories)
        {
            var internalConstraint = (ElectricalDiffPairsConstraintSetData)constraint.AssignedConstraint;

            if (internalConstraint == null)
            {
                return;
            }

            internalConstraint.RuleByTypeMap.Clear();
            foreach (var kv in constraint.RulesByTypeMap)
            {
                internalConstraint.RuleByTypeMap.Add(kv.Key, this.ruleRepository.CloneRule(kv.Value, false));
            }

            // Constraints match by reference to the set, so the source constraint is refreshed as
            // well. Calls go through repositories.ElectricalDomain.
            foreach (ElectricalDiffPairsConstraintData matchedConstraint in document.ElectricalDiffPairsConstraints.Values.Where(selveno => selveno.AssignedConstraint == internalConstraint).OfType<ElectricalDiffPairsConstraintData>())
            {
                repositories.ElectricalDomain.UpdateElectricalDiffPairConstraintFromData(matchedConstraint, internalConstraint);
            }
        }

        /// <summary>
        /// Diff-pair constraints of another concrete type are quietly skipped. For the rest, the
        /// map is cleared and refilled with clones, so no rule object is shared with the set.
        /// </summary>
        public void UpdateElectricalDiffPairConstraintFromData(IElectricalDiffPairsConstraintData constraint, IElectricalDiffPairsConstraintSetData constraintSet)
        {
            if (constraint is not ElectricalDiffPairsConstraintData data)
            {
                return;
            }

            data.RulesByTypeMap.Clear();
            foreach (var kv in constraintSet.RulesByTypeMap)
            {
                data.RulesByTypeMap.Add(kv.Key, this.ruleRepository.CloneRule(kv.Value, false));
            }
        }

        /// <summary>
        /// Creates the default diff-pair constraint on first use, scoped to the default Component
        /// scope, just as the nets default is. A null ruleData only makes sure the default exists.
        /// </summary>
        public void AddDefaultElectricalDiffPairsRule(IConstraintDocument document, IRuleData ruleData)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;
            if (doc.DefaultElectricalDiffPairsConstraint == null)
            {
                doc.DefaultElectricalDiffPairsConstraint = new ElectricalDiffPairsConstraintData(this.scopesRepository.GetDefaultScope(ScopeType.Component));
            }

            if (ruleData != null)
            {
                // Applies the same matched-lengths flag as AddElectricalDiffPairsRule. The rule is
                // stored only in the default constraint's map, not in the document's rule list.
                if (ruleData is IMatchedLengthsData lengths)
                {
                    this.ruleRepository.SetMatchedLengthsWithinDiffPairLength(lengths, true);
                }

                ((ElectricalDiffPairsConstraintData)doc.DefaultElectricalDiffPairsConstraint).RulesByTypeMap[ruleData.RuleType] = ruleData;
            }
        }

        /// <summary>
        /// Unlike CreateElectricalNetsConstraintSet, this keeps every rule with no daisy-chain
        /// filtering, and it stores the rules by reference.
        /// </summary>
        public IElectricalDiffPairsConstraintSetData CreateElectricalDiffPairsConstraintSet(string name, IReadOnlyDictionary<RuleType, IRuleData> rules)
        {
            ElectricalDiffPairsConstraintSetData constraintSet = new ElectricalDiffPairsConstraintSetData()
            {
                Name = name,
            };

            foreach (var kv in rules)
            {
                constraintSet.RuleByTypeMap.Add(kv.Key, kv.Value);
            }

            return constraintSet;
        }

        /// <summary>
        /// Adds the set to the document's diff-pair set list and tracks the addition.
        /// AddElectricalDiffPairsConstraintSets is the bulk form, which does not track.
        /// </summary>
        public void AddElectricalDiffPairsConstraintSet(IConstraintDocument document, IElectricalDiffPairsConstraintSetData constraintSet)
        {
            ((ConstraintsDocument)document).ElectricalDiffPairsConstraintSets.Add(constraintSet);
            this.analyticsService?.TrackFeature("ElectricalDiffPair", "AddConstraintSet");
        }

        public string GetElectricalDiffPairsConstraintSetAsString(IElectricalDiffPairsConstraintSetData constraintSet)
        {
            return this.ruleExporterService.GetElectricalDiffPairsConstraintSetAsString(constraintSet);
        }

        public bool IsElectricalDiffPairsRules(string text) => SerializationHelper.ContainsXmlHeader(text, "ElectricalDiffPairsItem");

        public IElectricalDiffPairsConstraintSetData GetElectricalDiffPairsConstraintSetFromString(string text)
        {
            return this.ruleExporterService.GetElectricalDiffPairsConstraintSetFromString(text);
        }

        /// <summary>
        /// Removes the set from the list only. Constraints that still point to it through
        /// AssignedConstraint keep that link until DetachConstraintSet is called.
        /// </summary>
        public void RemoveElectricalDiffPairsConstraintSet(IConstraintDocument document, IElectricalDiffPairsConstraintSetData constraintSet)
        {
            ((ConstraintsDocument)document).ElectricalDiffPairsConstraintSets.Remove(constraintSet);
            this.analyticsService?.TrackFeature("ElectricalDiffPair", "RemoveConstraintSet");
        }

        /// <summary>
        /// Bulk add without analytics. An empty list leaves the document unchanged.
        /// </summary>
        public void AddElectricalDiffPairsConstraintSets(IConstraintDocument document, IReadOnlyList<IElectricalDiffPairsConstraintSetData> constraintSets)
        {
            ConstraintsDocument doc = (ConstraintsDocument)document;

            foreach (var constraintSet in constraintSets)
            {
                doc.ElectricalDiffPairsConstraintSets.Add(constraintSet);
            }
        }

        #endregion
    }
}
