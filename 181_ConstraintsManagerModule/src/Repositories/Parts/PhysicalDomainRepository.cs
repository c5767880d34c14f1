/*
 * Manages the physical part of a constraints document: it fixes which rule and scope types count
 * as physical, creates and removes per-scope physical constraints, keeps each constraint's
 * rule-by-type map in step with the document's rule list, and handles named constraint sets.
 * Document-facing methods cast the interface to ConstraintsDocument and work on its collections
 * directly, so any other implementation throws InvalidCastException. Assigned sets are synced in
 * two steps: UpdatePhysicalConstraintSetFromData copies one constraint's rules into its set, then
 * pushes the set's rules through UpdatePhysicalConstraintFromData to each constraint assigned to
 * that set.
 */
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.ConstraintSets;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.Helpers;


using RT_PCB;

namespace ConstraintsManager.Module.Repositories.Parts;

/// <summary>
/// Репозиторий физических ограничений в домене
/// </summary>
public class PhysicalDomainRepository : IPhysicalDomainRepository
{
    #region Properties

    private readonly IScopesRepository scopesRepository;

    private readonly IRuleExporterService ruleExporterService;

    private readonly IRulesRepository ruleRepository;

    private readonly IAnalyticsService analyticsService;

    private readonly IUndoManager undoManager;

    #endregion

    #region Constructors

    /// <summary>
    /// Rule types accepted as physical, built once in the constructor; a HashSet, so a type listed
    /// twice collapses to one entry.
    /// </summary>
    private readonly HashSet<RuleType> physicalRules;

    /// <summary>
    /// Physical rule types that may be absent from a constraint, as answered by IsRuleOptional.
    /// </summary>
    private readonly HashSet<RuleType> optionalRules;

    /// <summary>
    /// Scope kinds a physical constraint may be attached to.
    /// </summary>
    private readonly HashSet<ScopeType> physicalScopeTypes;

    public PhysicalDomainRepository(
        IAnalyticsService analyticsService,
        IRuleExporterService ruleExporterService,
        IRulesRepository ruleRepository,
        IScopesRepository scopesRepository,
        IUndoManager undoManager)
    {
        this.scopesRepository = scopesRepository;
        this.ruleExporterService = ruleExporterService;
        this.ruleRepository = ruleRepository;
        this.analyticsService = analyticsService;
        this.undoManager = undoManager;

        physicalRules = new HashSet<RuleType>(GetPhysicalRuleTypes());
        optionalRules = new HashSet<RuleType>
                        {
                            RuleType.AnalysisModeMaterial,
                            RuleType.RT_MAX_VIAS
                        };
        physicalScopeTypes = new HashSet<ScopeType>
                             {
                                 ScopeType.All,
                                 ScopeType.Net,
                                 ScopeType.NetClass,
                                 ScopeType.UserDefined
                             };
    }

    /// <summary>
    /// Converts each entry of Consts.cPhysicalRuleKinds to a RuleType and appends
    /// AnalysisModeMaterial, so that type is physical even if the constant list omits it.
    /// </summary>
    private static IEnumerable<RuleType> GetPhysicalRuleTypes()
    {
        foreach (var ruleType in Consts.cPhysicalRuleKinds)
        {
            yield return RuleTypeHelper.ToRuleType(ruleType);
        }
        yield return RuleType.AnalysisModeMaterial;
    }

    #endregion

    #region IPhysicalDomain impl

    public bool IsPhysicalRule(RuleType ruleDataRuleType)
    {
        return physicalRules.Contains(ruleDataRuleType);
    }

    /// <summary>
    /// Returns a fresh list on each call, so callers cannot change the set; order follows HashSet
    /// enumeration and is not guaranteed.
    /// </summary>
    public IReadOnlyList<RuleType> GetPhysicalRules()
    {
        return physicalRules.ToList();
    }

    public IReadOnlyList<ScopeType> GetPhysicalScopeTypes()
    {
        return physicalScopeTypes.ToList();
    }

    public bool IsRuleOptional(RuleType ruleType)
    {
        return optionalRules.Contains(ruleType);
    }

    /// <summary>
    /// Unlike AddPhysicalRule, this only writes into the default constraint's map; it neither adds
    /// the rule to the document's rule list nor removes a replaced one, and records no analytics.
    /// </summary>
    public void AddDefaultPhysicalRule(IConstraintDocument document, IRuleData ruleData)
    {
        var internalDocument = (ConstraintsDocument)document;

        // The default constraint is created lazily on first use, bound to the default scope of
        // type All.
        internalDocument.DefaultPhysicalConstraint ??= new PhysicalConstraintData(scopesRepository.GetDefaultScope(ScopeType.All));

        ((PhysicalConstraintData)internalDocument.DefaultPhysicalConstraint).RulesByTypeMap[ruleData.RuleType] = ruleData;
    }

    public IPhysicalConstraintData CreatePhysicalConstraint(
        IConstraintDocument document,
        IScopeData scope)
    {
        var internalDocument = (ConstraintsDocument)document;

        var physicalConstraint = new PhysicalConstraintData(scope);
        // The new constraint is keyed by its scope in the document's PhysicalConstraints.
        internalDocument.PhysicalConstraints.Add(scope, physicalConstraint);
        return physicalConstraint;
    }

    public IPhysicalConstraintData CreateDirectivePhysicalConstraint(
        IConstraintDocument document,
        IScopeData scope)
    {
        var internalDocument = (ConstraintsDocument)document;

        var physicalConstraint = new PhysicalConstraintData(scope);
        // Same as CreatePhysicalConstraint but stored in DirectivePhysicalConstraints, which
        // RemovePhysicalRules and the set sync below do not touch.
        internalDocument.DirectivePhysicalConstraints.Add(scope, physicalConstraint);
        return physicalConstraint;
    }

    public void AddPhysicalRule(IConstraintDocument document, IPhysicalConstraintData constraint, IRuleData ruleData)
    {
        var internalDocument = (ConstraintsDocument)document;
        var internalConstraint = (PhysicalConstraintData)constraint;
        // If a rule of the same type is already present, it is removed from the document first;
        // otherwise the document would keep a rule the map no longer points to. Example: map holds
        // width rule A, adding width rule B removes A from the document, maps the type to B, then
        // adds B.
        if (internalConstraint.RulesByTypeMap.TryGetValue(ruleData.RuleType, out IRuleData? val))
        {
            var oldRuleData = val;
            internalDocument.RemoveRule(oldRuleData);
        }
        internalConstraint.RulesByTypeMap[ruleData.RuleType] = ruleData;
        internalDocument.AddRule(ruleData);
        analyticsService?.TrackFeature("Physical", "EditRules");
    }

    /// <summary>
    /// Removes every rule through RemovePhysicalRule so the document's rule list shrinks too, then
    /// drops the constraint from PhysicalConstraints by its scope.
    /// </summary>
    public void RemovePhysicalRules(IConstraintDocument document, IPhysicalConstraintData constraint)
    {
        foreach (var ruleData in constraint.Rules)
        {
            RemovePhysicalRule(document, constraint, ruleData.RuleType);
        }

        var internalDocument = (ConstraintsDocument)document;
        internalDocument.PhysicalConstraints.Remove(constraint.Scope);
    }

    public void RemovePhysicalRule(IConstraintDocument document, IPhysicalConstraintData constraint, RuleType ruleType)
    {
        var internalDocument = (ConstraintsDocument)document;
        var internalConstraint = (PhysicalConstraintData) constraint;
        if (internalConstraint.RulesByTypeMap.ContainsKey(ruleType))
        {
            var oldRuleData = internalConstraint.RulesByTypeMap[ruleType];

            // The map may hold a null entry for a type; the key is still removed below.
            if (oldRuleData != null)
            {
                internalDocument.RemoveRule(oldRuleData);
            }

            internalConstraint.RulesByTypeMap.Remove(ruleType);
        }

        // Tracked even when the rule type was not present.
        analyticsService?.TrackFeature("Physical", "EditRules");
    }

    public string GetPhysicalConstraintSetAsString(IPhysicalConstraintSetData constraintSet)
    {
        return ruleExporterService.GetPhysicalConstraintSetAsString(constraintSet);
    }

    public IPhysicalConstraintSetData? GetPhysicalConstraintSetFromString(string text)
    {
        return ruleExporterService.GetPhysicalConstraintSetFromString(text);
    }

    /// <summary>
    /// Decided only by SerializationHelper.ContainsXmlHeader with the PhysicalItem element name, so
    /// no full parse happens here.
    /// </summary>
    public bool IsPhysicalRules(string text)
    {
        return SerializationHelper.ContainsXmlHeader(text, "PhysicalItem");
    }

    public void AddPhysicalConstraintSets(IConstraintDocument document, IReadOnlyList<IPhysicalConstraintSetData> constraintSets)
    {
        var internalDocument = (ConstraintsDocument)document;

        foreach (var set in constraintSets)
        {
            internalDocument.PhysicalConstraintSets.Add(set);
        }
    }

    /// <summary>
    /// The given rule objects are put into the new set as they are, not cloned, unlike
    /// ClonePhysicalConstraintSet.
    /// </summary>
    public IPhysicalConstraintSetData CreatePhysicalConstraintSet(string name, IReadOnlyDictionary<RuleType, IRuleData> physicalRulesMap)
    {
        var set = new PhysicalConstraintSetData();
        set.Name = name;
        foreach (var t in physicalRulesMap)
        {
            set.RuleByTypeMap.Add(t.Key, t.Value);
        }
        return set;
    }

    public void AddPhysicalConstraintSet(IConstraintDocument document, IPhysicalConstraintSetData constraintSet)
    {
        var internalDocument = (ConstraintsDocument)document;

        internalDocument.PhysicalConstraintSets.Add(constraintSet);
        analyticsService?.TrackFeature("Physical", "AddConstraintSet");
    }

    /// <summary>
    /// Only links the set; the constraint's rules stay unchanged until
    /// UpdatePhysicalConstraintFromData copies them.
    /// </summary>
    public void AssignConstraintSet(IPhysicalConstraintSetData constraintSet, IPhysicalConstraintData constraint)
    {
        var internalConstraint = (PhysicalConstraintData)constraint;

        internalConstraint.AssignedConstraint = constraintSet;
        analyticsService?.TrackFeature("Physical", "AssignConstraintSet");
    }

    /// <summary>
    /// Clears the link but keeps whatever rules the constraint currently holds.
    /// </summary>
    public void DetachConstraintSet(IPhysicalConstraintData constraint)
    {
        var internalConstraint = (PhysicalConstraintData)constraint;

        internalConstraint.AssignedConstraint = null;
    }

    public void RemovePhysicalConstraintSet(IConstraintDocument document, IPhysicalConstraintSetData constraintSet)
    {
        var internalDocument = (ConstraintsDocument)document;

        internalDocument.PhysicalConstraintSets.Remove(constraintSet);
        analyticsService?.TrackFeature("Physical", "RemoveConstraintSet");
    }

    /// <summary>
    /// The copy gets a new Guid identity and each rule passes through CloneRule, so the two sets do
    /// not share rule objects; the name is not carried over.
    /// </summary>
    public IPhysicalConstraintSetData ClonePhysicalConstraintSet(IPhysicalConstraintSetData set)
    {
        var newSet = new PhysicalConstraintSetData(System.Guid.NewGuid());
        foreach (var (key, value) in set.RulesByTypeMap)
        {
            newSet.RuleByTypeMap.Add(key,
                ruleRepository.CloneRule(value, false));
        }

        return newSet;
    }

    public void UpdatePhysicalConstraintSetFromData(IConstraintDocument document, IPhysicalConstraintData constraint, IRepository repository)
    {
        // A null AssignedConstraint stays null through the cast and ends the method; a set of
        // another implementation type makes the cast throw.
        var internalConstraint = (PhysicalConstraintSetData)constraint.AssignedConstraint;

        if (internalConstraint == null)
        {
            return;
        }

        // The set's rules are replaced wholesale by clones of this constraint's rules, so types
        // missing from the constraint vanish from the set.
        internalConstraint.RuleByTypeMap.Clear();
        foreach ((RuleType ruleType, IRuleData ruleData) in constraint.RulesByTypeMap)
        {
            internalConstraint.RuleByTypeMap.Add(ruleType, ruleRepository.CloneRule(ruleData, false));
        }

        // Matches constraints holding this very set; if the source constraint is itself in
        // PhysicalConstraints it is rewritten too, from clones of its own rules.
        var attachedConstraints =
            document.PhysicalConstraints.Values.Where(selveno => selveno.AssignedConstraint == internalConstraint).OfType<PhysicalConstraintData>();
        foreach (var attachedConstraint in attachedConstraints)
        {
            // Routed through the passed repository's PhysicalDomain rather than calling this
            // instance directly.
            repository.PhysicalDomain.UpdatePhysicalConstraintFromData(attachedConstraint, internalConstraint);
        }
    }

    public void UpdatePhysicalConstraintFromData(IPhysicalConstraintData constraint, IPhysicalConstraintSetData constraintSet)
    {
        // Constraints of any other implementation are skipped silently.
        if (constraint is not PhysicalConstraintData internalConstraint)
        {
            return;
        }

        // Clears and refills from clones of the set's rules; the document's rule list is not
        // updated here, since no document is passed in.
        internalConstraint.RulesByTypeMap.Clear();
        foreach ((RuleType ruleType, IRuleData ruleData) in constraintSet.RulesByTypeMap)
        {
            internalConstraint.RulesByTypeMap.Add(ruleType, ruleRepository.CloneRule(ruleData, false));
        }
    }

    #endregion

}
