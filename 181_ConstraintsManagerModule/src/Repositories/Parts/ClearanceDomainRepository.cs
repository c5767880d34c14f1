/*
 * Keeps a constraints document's clearance data in step: per-scope clearance constraints, reusable
 * constraint sets and clearance filters. Constraints live in the document's ClearanceConstraints
 * keyed by their "from" scope. Each constraint maps a "to" scope to per-layer rules, plus separate
 * creepage and z-axis maps keyed by scope. Most rule and set edits are mirrored: after changing
 * constraint A for target B, the same change is written to the document's constraint for B under
 * A's scope. Rules are registered with and unregistered from the document through AddRule and
 * RemoveRule as the maps change. Constraint sets are copied to and from constraints as cloned
 * rules.
 */
using ConstraintsManager.Contracts.DataModels;
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Filters;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.ConstraintSets;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.Filters;
using ConstraintsManager.Module.Helpers;
using System.Linq;
using System;

namespace ConstraintsManager.Module.Repositories.Parts;

public class ClearanceDomainRepository : IClearanceDomainRepository
{
    private readonly IScopesRepository scopesRepository;
    private readonly IBoardInformationRepository boardInformationRepository;
    private readonly IRuleExporterService ruleExporterService;
    private readonly IRulesRepository ruleRepository;
    private readonly IAnalyticsService analyticsService;

    /// <summary>
    /// Scope types offered for clearance rules; because it is a HashSet, GetClearanceScopeTypes
    /// can't rely on insertion order, which HashSet does not promise.
    /// </summary>
    private readonly HashSet<ScopeType> clearanceScopeTypes = new HashSet<ScopeType>
    {
        ScopeType.OBJECT,
        ScopeType.NET_CLASS,
        ScopeType.ALL,
    };

    /// <summary>
    /// Only stores dependencies; analyticsService may be null because every tracking call below
    /// goes through the null-conditional operator.
    /// </summary>
    public ClearanceDomainRepository(
        IAnalyticsService analyticsService,
        IRuleExporterService ruleExporterService,
        IRulesRepository ruleRepository,
        IScopesRepository scopesRepository,
        IBoardInformationRepository boardInformationRepository
    )
    {
        this.scopesRepository = scopesRepository;
        this.boardInformationRepository = boardInformationRepository;
        this.ruleExporterService = ruleExporterService;
        this.ruleRepository = ruleRepository;
        this.analyticsService = analyticsService;
    }

    /// <summary>
    /// Returns a new list on each call, so callers can't change the shared set through it.
    /// </summary>
    public IReadOnlyList<ScopeType> GetClearanceScopeTypes()
    {
        return clearanceScopeTypes.ToList();
    }

    /// <summary>
    /// Unconditional: no board or document state is consulted.
    /// </summary>
    public bool IsMatrixCreepageSupported()
    {
        return true;
    }

    /// <summary>
    /// Serialization is left entirely to the exporter service; the matching parser follows.
    /// </summary>
    public string GetClearanceConstraintSetAsString(IClearanceConstraintSetData constraintSet)
    {
        return ruleExporterService.GetClearanceConstraintSetAsString(constraintSet);
    }

    public IClearanceConstraintSetData GetClearanceConstraintSetFromString(string text)
    {
        return ruleExporterService.GetClearanceConstraintSetFromString(text);
    }

    /// <summary>
    /// Recognises clearance rule text only by an XML header naming ClearanceMatrixItem, via the
    /// ContainsXmlHeader helper; the rest of the text is not checked here.
    /// </summary>
    public bool IsClearanceRules(string text)
    {
        return text.ContainsXmlHeader("ClearanceMatrixItem");
    }

    /// <summary>
    /// Builds a set that is not attached to any document; AddClearanceConstraintSet does that. Each
    /// layer's clearance is cloned with CloneClearanceRule(…, false), while the creepage and z-axis
    /// objects are stored by reference as passed in, so they stay shared with the caller.
    /// </summary>
    public IClearanceConstraintSetData CreateClearanceConstraintSet(
        string name,
        Dictionary<ILayerData, IClearanceData> clearances,
        ICreepageData creepage,
        IZAxisClearanceData zAxisClearance
    )
    {
        var set = new ClearanceConstraintSetData { Name = name };

        foreach (var clearance in clearances)
        {
            // Keys come from the source dictionary, so each layer is added once.
            set.ClearanceRulesMap.Add(clearance.Key, ruleRepository.CloneClearanceRule(clearance.Value, false));
        }

        set.CreepageRule = creepage;
        set.ZAxisClearanceRule = zAxisClearance;

        return set;
    }

    public void AddClearanceConstraintSet(IConstraintDocument document, IClearanceConstraintSetData constraintSet)
    {
        // Methods that touch the document's own collections cast to ConstraintsDocument; any other
        // IConstraintDocument implementation makes the cast throw.
        var doc = (ConstraintsDocument)document;

        doc.ClearanceConstraintSets.Add(constraintSet);
        analyticsService?.TrackFeature("Clearance", "AddConstraintSet");
    }

    /// <summary>
    /// Records the set on the constraint for ruleScope, then mirrors it. Example: constraint A gets
    /// set S for target B; if the document has a constraint keyed by B, that constraint gets S for
    /// target A. The mirror call goes through repositories.ClearanceDomain rather than this
    /// instance.
    /// </summary>
    public void AssignConstraintSet(
        IConstraintDocument document,
        IClearanceConstraintSetData constraintSet,
        IClearanceConstraintData constraint,
        IScopeData ruleScope,
        IRepository repositories
    )
    {
        // constraint -> constraintSet
        AddAssignedConstraintSet(constraintSet, constraint, ruleScope);

        // Global: if DocumentRules
        // constraintSet <- Constraints (1 Constraint in most cases via Rules Dialog)
        if (
            document.ClearanceConstraints.TryGetValue(
                ruleScope,
                out IClearanceConstraintData globalConstraintForSpecificScope
            )
        )
        {
            repositories.ClearanceDomain.AddAssignedConstraintSet(
                constraintSet,
                globalConstraintForSpecificScope,
                constraint.Scope
            );
        }

        analyticsService?.TrackFeature("Clearance", "AssignConstraintSet");
    }

    /// <summary>
    /// Reverse of AssignConstraintSet: drops the set from the constraint for ruleScope and, when
    /// the document has a constraint for ruleScope, from that one under the constraint's own scope.
    /// No analytics are tracked here.
    /// </summary>
    public void DetachConstraintSet(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData ruleScope,
        IRepository repositories
    )
    {
        // constraint -> remove constraintSet
        RemoveAssignedConstraintSet(constraint, ruleScope);

        // Global: if DocumentRules
        // remove constraintSet <- Constraints
        if (
            document.ClearanceConstraints.TryGetValue(
                ruleScope,
                out IClearanceConstraintData globalConstraintForSpecificScope
            )
        )
        {
            repositories.ClearanceDomain.RemoveAssignedConstraintSet(globalConstraintForSpecificScope, constraint.Scope);
        }
    }

    /// <summary>
    /// Re-registers with the rules repository every rule this pairing touches: the constraint's
    /// layer rules for ruleScope, then the mirrored rules held by the document's constraint for
    /// ruleScope under constraint.Scope. The first part runs only for the concrete
    /// ClearanceConstraintData type; other implementations get just the mirrored part.
    /// </summary>
    public void ReattachClearanceRulesInMap(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData ruleScope,
        IRepository repositories
    )
    {
        // Local Constraint
        if (
            constraint is ClearanceConstraintData localConstraint
            && localConstraint.ScopesToClearanceRulesMap.TryGetValue(
                ruleScope,
                out IReadOnlyDictionary<ILayerData, IRuleData> localConstraintRules
            )
        )
        {
            foreach (var localConstraintRule in localConstraintRules.Values)
            {
                repositories.Rules.ReattachRule(localConstraintRule);
            }
        }

        // Global Constraint
        if (
            document.ClearanceConstraints.TryGetValue(
                ruleScope,
                out IClearanceConstraintData globalConstraint
            )
            && globalConstraint.ScopesToClearanceRulesMap.TryGetValue(
                constraint.Scope,
                out IReadOnlyDictionary<ILayerData, IRuleData> globalConstraintRules
            )
        )
        {
            foreach (var globalConstraintRule in globalConstraintRules.Values)
            {
                repositories.Rules.ReattachRule(globalConstraintRule);
            }
        }
    }

    /// <summary>
    /// Indexer assignment overwrites any set already assigned for that scope, so a scope holds at
    /// most one set per constraint. The cast to the internal interface throws for other
    /// implementations.
    /// </summary>
    public void AddAssignedConstraintSet(
        IClearanceConstraintSetData constraintSet,
        IClearanceConstraintData constraint,
        IScopeData ruleScope
    )
    {
        ((IInternalClearanceConstraintData)constraint).AssignedConstraintsSets[ruleScope] = constraintSet;
    }

    public void RemoveAssignedConstraintSet(IClearanceConstraintData constraint, IScopeData ruleScope)
    {
        ((IInternalClearanceConstraintData)constraint).AssignedConstraintsSets.Remove(ruleScope);
    }

    /// <summary>
    /// Bulk variant of AddClearanceConstraintSet; unlike the single add, it tracks no analytics.
    /// </summary>
    public void AddClearanceConstraintSets(
        IConstraintDocument document,
        IReadOnlyList<IClearanceConstraintSetData> constraintSets
    )
    {
        var doc = (ConstraintsDocument)document;
        foreach (var set in constraintSets)
        {
            doc.ClearanceConstraintSets.Add(set);
        }
    }

    public void RemoveClearanceConstraintSet(IConstraintDocument document, IClearanceConstraintSetData constraintSet)
    {
        var doc = (ConstraintsDocument)document;
        doc.ClearanceConstraintSets.Remove(constraintSet);
        analyticsService?.TrackFeature("Clearance", "RemoveConstraintSet");
    }

    /// <summary>
    /// The clone gets a new Guid identity, and Name is not copied here. Every layer rule, and the
    /// creepage and z-axis rules when non-null, goes through CloneRule with overrideSourceBoard
    /// false; the results are cast back to their specific interfaces.
    /// </summary>
    public IClearanceConstraintSetData CloneClearanceConstraintSet(IClearanceConstraintSetData set)
    {
        var clone = new ClearanceConstraintSetData(Guid.NewGuid());

        foreach (var item in set.ClearanceRulesMap)
        {
            clone.ClearanceRulesMap.Add(item.Key, ruleRepository.CloneRule(item.Value, overrideSourceBoard: false));
        }

        if (set.CreepageRule != null)
        {
            clone.CreepageRule = (ICreepageData)ruleRepository.CloneRule(set.CreepageRule, overrideSourceBoard: false);
        }
        if (set.ZAxisClearanceRule != null)
        {
            clone.ZAxisClearanceRule = (IZAxisClearanceData)ruleRepository.CloneRule(set.ZAxisClearanceRule, overrideSourceBoard: false);
        }

        return clone;
    }

    /// <summary>
    /// A constraint with no set assigned for the scope is left alone. Otherwise the set is first
    /// overwritten from the constraint's rules, then pushed out to every document constraint that
    /// has the set assigned. The order matters: pushing first would spread the stale set contents.
    /// If the edited constraint is itself among the document's constraints, it is rebuilt from the
    /// refreshed set as well.
    /// </summary>
    public void UpdateClearanceConstraintSetFromData(
        IConstraintDocument document,
        IScopeData scopeData,
        IClearanceConstraintData constraintData,
        IRepository repositories
    )
    {
        if (!constraintData.AssignedConstraintsSets.TryGetValue(scopeData, out var constraintSet))
        {
            return;
        }
        // constraintSet -> constraint
        UpdateConstraintSetImpl(scopeData, constraintData, constraintSet);

        // constraintSet <- constraint
        UpdateRelatedClearanceConstraintsImpl(document, constraintSet, repositories);
    }

    /// <summary>
    /// Drops the constraint's whole rule map for scopeData, and unregisters those rules, only when
    /// every check passes. The given rule must not be partial and must have no overridden matrix
    /// entry. The constraint must hold rules for the scope. Every clearance rule in that map must
    /// have no overridden entries. If any check fails, nothing changes.
    /// </summary>
    public void TryRemoveRuleIsNotOverridden(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scopeData,
        IClearanceData ruleData
    )
    {
        var doc = (ConstraintsDocument)document;
        var constraintImpl = (IInternalClearanceConstraintData)constraint;

        if (
            !ruleData.IsPartial
            &&
            ruleData.ClearanceByObjectTypeMatrix.Values.All(item => !item.IsOverridden)
            && constraint.ScopesToClearanceRulesMap.ContainsKey(scopeData)
        )
        {
            var rules = constraintImpl.ScopesToClearanceRulesMap[scopeData];

            // OfType skips null entries and rules that are not IClearanceData, so only clearance
            // rules can veto the removal.
            if (
                !rules
                    .Values.OfType<IClearanceData>()
                    .All(clearanceData =>
                        clearanceData.ClearanceByObjectTypeMatrix.Values.All(item => !item.IsOverridden)
                    )
            )
            {
                return;
            }

            // The map entry is removed first; the local rules reference still holds the layer
            // dictionary, so the loop below can still unregister its rules.
            constraintImpl.ScopesToClearanceRulesMap.Remove(scopeData);
            foreach (var rule in rules)
            {
                doc.RemoveRule(rule.Value);
            }
        }
    }

    /// <summary>
    /// Stores ruleData for subScope in the constraint's map for toScope. The same rule object is
    /// then mirrored into the document's constraint for toScope under constraint.Scope. Example:
    /// A→B on TOP with rule R; the constraint for B gets B→A… keyed as A, TOP → R. The rule is
    /// registered with the document once, after both maps are written.
    /// </summary>
    public void AddClearanceConstraint(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData toScope,
        ILayerData subScope,
        IRuleData ruleData,
        IRepository repositories
    )
    {
        var doc = (ConstraintsDocument)document;

        // constraint -> rules
        AddRuleToClearanceConstraint(constraint, toScope, subScope, ruleData);

        // constraintSet <- rules
        if (document.ClearanceConstraints.TryGetValue(toScope, out IClearanceConstraintData constraintForScopeData))
        {
            repositories.ClearanceDomain.AddRuleToClearanceConstraint(
                constraintForScopeData,
                constraint.Scope,
                subScope,
                ruleData
            );
        }
        doc.AddRule(ruleData);
    }

    /// <summary>
    /// Replaces the creepage rule for a scope: any previous rule is unregistered before the new one
    /// is stored and registered. Unlike layer rules, creepage is not mirrored into another
    /// constraint.
    /// </summary>
    public void ClearanceConstraintAddCreepage(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scopeData,
        IRuleData ruleData
    )
    {
        var constraintImpl = (IInternalClearanceConstraintData)constraint;
        var doc = (ConstraintsDocument)document;
        if (constraintImpl.ScopesToCreepageRulesMap.TryGetValue(scopeData, out IRuleData oldRule))
        {
            doc.RemoveRule(oldRule);
        }
        constraintImpl.ScopesToCreepageRulesMap[scopeData] = ruleData;
        doc.AddRule(ruleData);
    }

    /// <summary>
    /// Same replace-and-register steps as the creepage version, for the z-axis map.
    /// </summary>
    public void ClearanceConstraintAddZAxisClearance(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scopeData,
        IRuleData ruleData
    )
    {
        var constraintImpl = (IInternalClearanceConstraintData)constraint;
        var doc = (ConstraintsDocument)document;
        if (constraintImpl.ScopesToZAxisClearanceRulesMap.TryGetValue(scopeData, out IRuleData oldRule))
        {
            doc.RemoveRule(oldRule);
        }
        constraintImpl.ScopesToZAxisClearanceRulesMap[scopeData] = ruleData;
        doc.AddRule(ruleData);
    }

    /// <summary>
    /// Visits only document constraints of the concrete ClearanceConstraintData type. For each
    /// scope whose assigned set is this set, it rebuilds that constraint's rules for that scope.
    /// The == check on interface-typed values is reference equality, so only the very same set
    /// object matches.
    /// </summary>
    private void UpdateRelatedClearanceConstraintsImpl(
        IConstraintDocument document,
        IClearanceConstraintSetData constraintSet,
        IRepository repositories
    )
    {
        foreach (var globalConstraint in document.ClearanceConstraints.Values.OfType<ClearanceConstraintData>())
        {
            foreach (var assignedConstraint in globalConstraint.AssignedConstraintsSets)
            {
                if (assignedConstraint.Value == constraintSet)
                {
                    repositories.ClearanceDomain.UpdateClearanceConstraintFromConstraintSet(
                        document,
                        globalConstraint,
                        assignedConstraint.Key,
                        constraintSet,
                        repositories
                    );
                }
            }
        }
    }

    /// <summary>
    /// The constraint must already hold a rules map for the scope, because the indexer lookup does
    /// not create one. The map is cleared in place, so the same dictionary object stays in the
    /// constraint and is refilled by AddClearanceConstraint. That call also mirrors each cloned
    /// rule into the partner constraint.
    /// </summary>
    public void UpdateClearanceConstraintFromConstraintSet(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scope,
        IClearanceConstraintSetData constraintSet,
        IRepository repositories
    )
    {
        if (constraint is not ClearanceConstraintData constraintImpl)
        {
            return;
        }

        // Clear the previous Clearance rules
        var previousClearanceRules = (IDictionary<ILayerData, IRuleData>)constraintImpl.ScopesToClearanceRulesMap[scope];
        foreach (var previousClearanceRule in previousClearanceRules.Values)
        {
            if (previousClearanceRule != null)
            {
                ((ConstraintsDocument)document).RemoveRule(previousClearanceRule);
            }
        }
        // Old rules are unregistered first, skipping null layer entries, then the map is emptied.
        previousClearanceRules.Clear();

        // Update the Clearance rules from the set
        foreach (var clearanceRuleEntry in constraintSet.ClearanceRulesMap)
        {
            AddClearanceConstraint(
                document,
                constraintImpl,
                scope,
                clearanceRuleEntry.Key,
                ruleRepository.CloneRule(clearanceRuleEntry.Value),
                repositories
            );
        }

        // Remove previous Creepage rule
        ClearanceConstraintRemoveCreepage(document, constraintImpl, scope);

        // Update Creepage rule from the set
        if (constraintSet.CreepageRule != null)
        {
            ClearanceConstraintAddCreepage(document, constraintImpl, scope, ruleRepository.CloneRule(constraintSet.CreepageRule));
        }

        // Remove previous ZAxisClearance rule
        ClearanceConstraintRemoveZAxisClearance(document, constraintImpl, scope);

        // Update ZAxisClearance rule from the set
        if (constraintSet.ZAxisClearanceRule != null)
        {
            ClearanceConstraintAddZAxisClearance(
                document,
                constraintImpl,
                scope,
                ruleRepository.CloneRule(constraintSet.ZAxisClearanceRule)
            );
        }
    }

    /// <summary>
    /// Creates an empty constraint for fromScope. It returns null, not the existing constraint,
    /// when one is already registered, so callers must handle null. Analytics are tracked only when
    /// a constraint is created.
    /// </summary>
    public IClearanceConstraintData AddClearanceConstraint(IConstraintDocument document, IScopeData fromScope)
    {
        var doc = (ConstraintsDocument)document;
        if (doc.ClearanceConstraints.ContainsKey(fromScope))
        {
            return null;
        }

        var clearanceConstraint = new ClearanceConstraintData(fromScope);
        doc.ClearanceConstraints.Add(fromScope, clearanceConstraint);

        analyticsService?.TrackFeature("Clearance", "EditRules");
        return clearanceConstraint;
    }

    /// <summary>
    /// Drops the constraint's whole map for scope. It also drops the mirrored map held by the
    /// document's constraint for scope under constraint.Scope.
    /// </summary>
    public void RemoveScopeFromClearanceConstraint(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scope
    )
    {
        RemoveScopeFromClearanceConstraintImpl(constraint, scope);
        if (document.ClearanceConstraints.ContainsKey(scope))
        {
            RemoveScopeFromClearanceConstraintImpl(document.ClearanceConstraints[scope], constraint.Scope);
        }
        analyticsService?.TrackFeature("Clearance", "EditRules");
    }

    /// <summary>
    /// Removes one layer's rule on both sides of the pairing: the constraint's map for scope, then
    /// the document's constraint for scope under constraint.Scope.
    /// </summary>
    public void RemoveClearanceConstraint(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scope,
        ILayerData subScope
    )
    {
        RemoveClearanceConstraintImpl(document, constraint, scope, subScope);

        if (document.ClearanceConstraints.ContainsKey(scope))
        {
            RemoveClearanceConstraintImpl(document, document.ClearanceConstraints[scope], constraint.Scope, subScope);
        }

        analyticsService?.TrackFeature("Clearance", "EditRules");
    }

    /// <summary>
    /// Deletes the document's constraint for scope, then strips every remaining constraint's rules
    /// that target that scope. The casts require ClearanceConstraints to be a Dictionary and the
    /// per-scope maps to be IDictionary.
    /// </summary>
    public void RemoveClearanceConstraint(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scope
    )
    {
        var doc = (ConstraintsDocument)document;

        ((Dictionary<IScopeData, IClearanceConstraintData>)document.ClearanceConstraints).Remove(scope);

        //Remove rules with matching scope.
        foreach (var constraintInfo in document.ClearanceConstraints.Values)
        {
            if (constraintInfo.ScopesToClearanceRulesMap.ContainsKey(scope))
            {
                var scopesDict = (IDictionary<IScopeData, IReadOnlyDictionary<ILayerData, IRuleData?>>)
                    constraintInfo.ScopesToClearanceRulesMap;

                // Non-null rules are unregistered before the scope entry is removed, so this loop
                // never enumerates a map that is being changed.
                foreach (var ruleData in constraintInfo.ScopesToClearanceRulesMap[scope].Values)
                {
                    if (ruleData != null)
                    {
                        doc.RemoveRule(ruleData);
                    }
                }

                scopesDict.Remove(scope);
            }
        }
        analyticsService?.TrackFeature("Clearance", "EditRules");
    }

    /// <summary>
    /// No-op when the scope has no creepage rule; otherwise the entry is removed and its rule
    /// unregistered.
    /// </summary>
    public void ClearanceConstraintRemoveCreepage(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scopeData
    )
    {
        var constraintImpl = (IInternalClearanceConstraintData)constraint;
        var doc = (ConstraintsDocument)document;

        if (constraintImpl.ScopesToCreepageRulesMap.ContainsKey(scopeData))
        {
            var rule = constraintImpl.ScopesToCreepageRulesMap[scopeData];
            constraintImpl.ScopesToCreepageRulesMap.Remove(scopeData);
            doc.RemoveRule(rule);
        }
    }

    public void ClearanceConstraintRemoveZAxisClearance(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scopeData
    )
    {
        var constraintImpl = (IInternalClearanceConstraintData)constraint;
        var doc = (ConstraintsDocument)document;

        // Remove with an out value does the lookup and removal in one step; a rule is unregistered
        // only when one was actually stored.
        if (constraintImpl.ScopesToZAxisClearanceRulesMap.Remove(scopeData, out var rule))
        {
            doc.RemoveRule(rule);
        }
    }

    /// <summary>
    /// Gets or creates the constraint for fromScope. It then replaces the whole layer map for
    /// toScope with a new map that holds only the board's default layer mapped to ruleData, so
    /// earlier layer entries for toScope are no longer in the map. This path neither mirrors into
    /// another constraint nor tracks analytics.
    /// </summary>
    public IClearanceConstraintData AddClearanceConstraintWithDefaultSubScope(
        IConstraintDocument document,
        IScopeData fromScope,
        IScopeData toScope,
        IRuleData ruleData
    )
    {
        var doc = (ConstraintsDocument)document;
        IInternalClearanceConstraintData constraint;

        if (!doc.ClearanceConstraints.ContainsKey(fromScope))
        {
            constraint = new ClearanceConstraintData(fromScope);
            doc.ClearanceConstraints.Add(fromScope, constraint);
        }
        else
        {
            constraint = (IInternalClearanceConstraintData)document.ClearanceConstraints[fromScope];
        }

        var rulesByLayer = new Dictionary<ILayerData, IRuleData?>();
        rulesByLayer.Add(boardInformationRepository.GetDefaultLayerSubScope(), ruleData);
        constraint.ScopesToClearanceRulesMap[toScope] = rulesByLayer;
        doc.AddRule(ruleData);

        return constraint;
    }

    /// <summary>
    /// Runs once per document: if DefaultClearanceConstraint is already set, it returns before
    /// changing anything. Otherwise it builds a constraint on the ALL default scope that targets
    /// that same scope. The same ruleData object is used for both the TOP and BOTTOM predefined
    /// layers. The constraint is stored in ClearanceConstraints only after both adds, and the
    /// indexer overwrites any existing entry for that scope.
    /// </summary>
    public void AddDefaultClearanceRule(IConstraintDocument document, IRuleData ruleData, IRepository repositories)
    {
        var doc = (ConstraintsDocument)document;
        var scopeData = scopesRepository.GetDefaultScope(ScopeType.ALL);

        if (doc.DefaultClearanceConstraint != null)
        {
            return;
        }

        var constraint = doc.DefaultClearanceConstraint = new ClearanceConstraintData(scopeData);

        AddClearanceConstraint(
            document,
            constraint,
            scopeData,
            boardInformationRepository.GetPredefinedLayer(LayerType.TOP),
            ruleData,
            repositories
        );

        AddClearanceConstraint(
            document,
            constraint,
            scopeData,
            boardInformationRepository.GetPredefinedLayer(LayerType.BOTTOM),
            ruleData,
            repositories
        );

        doc.ClearanceConstraints[scopeData] = constraint;
    }

    /// <summary>
    /// The chained indexers require a constraint under the ALL default scope with a map for that
    /// same scope, as AddDefaultClearanceRule creates. Only a missing layer returns null. The
    /// stored rule must be IClearanceData for the cast, and a clone is returned so the default rule
    /// stays unchanged.
    /// </summary>
    public IRuleData? CloneDefaultClearanceRule(ILayerData subScope, IConstraintDocument document)
    {
        var scopeData = scopesRepository.GetDefaultScope(ScopeType.ALL);

        if (
            !document
                .ClearanceConstraints[scopeData]
                .ScopesToClearanceRulesMap[scopeData]
                .TryGetValue(subScope, out var ruleData)
        )
        {
            return null;
        }

        return ruleRepository.CloneRule((IClearanceData)ruleData);
    }

    public IClearanceFilterData CreateClearanceFilter(string name, string expression)
    {
        return new ClearanceFilterData(name, expression);
    }

    public void AddClearanceFilter(IConstraintDocument document, IClearanceFilterData filterData)
    {
        ((ConstraintsDocument)document).ClearanceFilters.Add(filterData);
    }

    public void AddClearanceFilters(IConstraintDocument document, IReadOnlyList<IClearanceFilterData> filterData)
    {
        var doc = (ConstraintsDocument)document;
        foreach (var data in filterData)
        {
            doc.ClearanceFilters.Add(data);
        }
    }

    public void RemoveClearanceFilter(IConstraintDocument document, IClearanceFilterData filterData)
    {
        ((ConstraintsDocument)document).ClearanceFilters.Remove(filterData);
    }

    /// <summary>
    /// Only the concrete ClearanceFilterData type is updated; any other implementation is silently
    /// ignored.
    /// </summary>
    public void UpdateClearanceFilterFromData(IClearanceFilterData data, string newName, string newExpression)
    {
        if (data is not ClearanceFilterData clearanceFilterData)
            return;

        clearanceFilterData.Name = newName;
        clearanceFilterData.Expression = newExpression;
    }

    /// <summary>
    /// Unregisters and removes one layer's rule when both the scope map and the layer entry exist;
    /// otherwise nothing happens. The stored map must be a concrete Dictionary, as created by
    /// AddRuleToClearanceConstraint and AddClearanceConstraintWithDefaultSubScope.
    /// </summary>
    private void RemoveClearanceConstraintImpl(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scope,
        ILayerData subScope
    )
    {
        var doc = (ConstraintsDocument)document;
        if (
            ((IInternalClearanceConstraintData)constraint).ScopesToClearanceRulesMap.TryGetValue(
                scope,
                out var constraintInfos
            )
        )
        {
            var rulesByLayer = (Dictionary<ILayerData, IRuleData?>)constraintInfos;

            if (rulesByLayer.ContainsKey(subScope))
            {
                doc.RemoveRule(rulesByLayer[subScope]);

                rulesByLayer.Remove(subScope);
            }
        }
    }

    /// <summary>
    /// Removes only the map entry for the scope; the rules it held are not passed to the document
    /// here.
    /// </summary>
    private void RemoveScopeFromClearanceConstraintImpl(IClearanceConstraintData constraint, IScopeData scope)
    {
        var constraintInfo = (IInternalClearanceConstraintData)constraint;

        if (constraintInfo.ScopesToClearanceRulesMap.ContainsKey(scope))
        {
            constraintInfo.ScopesToClearanceRulesMap.Remove(scope);
        }
    }

    /// <summary>
    /// Empties the set and refills it with clones of the constraint's rules for the scope. The
    /// constraint must have a layer map for scopeData. Creepage and z-axis rules are cloned only
    /// when present, otherwise they stay null. The set must be the concrete
    /// ClearanceConstraintSetData type.
    /// </summary>
    private void UpdateConstraintSetImpl(
        IScopeData scopeData,
        IClearanceConstraintData constraintData,
        IClearanceConstraintSetData constraintSet
    )
    {
        var set = (ClearanceConstraintSetData)constraintSet;

        // Remove the previous rules
        set.CreepageRule = null;
        set.ZAxisClearanceRule = null;
        set.ClearanceRulesMap.Clear();

        // Update the rules from the clearance constraint
        foreach (var ruleEntry in constraintData.ScopesToClearanceRulesMap[scopeData])
        {
            set.ClearanceRulesMap.Add(ruleEntry.Key, ruleRepository.CloneRule(ruleEntry.Value));
        }

        if (constraintData.ScopesToCreepageRulesMap.TryGetValue(scopeData, out var creepageRule))
        {
            set.CreepageRule = (ICreepageData)ruleRepository.CloneRule(creepageRule);
        }

        if (constraintData.ScopesToZAxisClearanceRulesMap.TryGetValue(scopeData, out var zAxisClearanceRule))
        {
            set.ZAxisClearanceRule = (IZAxisClearanceData)ruleRepository.CloneRule(zAxisClearanceRule);
        }
    }

    /// <summary>
    /// Creates an empty layer map for toScope on first use, then adds or replaces the rule for
    /// subScope. Example: the first call for B/TOP with R1 gives B → {TOP: R1}; a later call with
    /// R2 gives B → {TOP: R2}. A null ruleData is stored as a null entry, which is why readers
    /// elsewhere check for null.
    /// </summary>
    public void AddRuleToClearanceConstraint(
        IClearanceConstraintData constraint,
        IScopeData toScope,
        ILayerData subScope,
        IRuleData? ruleData
    )
    {
        var constraintInfo = (IInternalClearanceConstraintData)constraint;

        if (!constraintInfo.ScopesToClearanceRulesMap.ContainsKey(toScope))
        {
            constraintInfo.ScopesToClearanceRulesMap.Add(
                toScope,
                new Dictionary<ILayerData, IRuleData?>()
            );
        }

        // If the stored map is not a Dictionary, the as cast yields null and the null-conditional
        // calls below do nothing for that scope.
        var rulesByLayer = constraintInfo.ScopesToClearanceRulesMap[toScope] as Dictionary<ILayerData, IRuleData?>;

        if (rulesByLayer?.ContainsKey(subScope) == true)
        {
            rulesByLayer[subScope] = ruleData;
        }
        else
        {
            rulesByLayer?.Add(subScope, ruleData);
        }
    }
}
