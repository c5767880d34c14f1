/*
 * Declares the physical-domain contract, a single family of rule and scope types laid out like the
 * electrical nets operations. A caller can classify and list rule types, create a constraint for a
 * scope, and add or remove its rules. It can also manage named constraint sets that are created
 * from a rule map, cloned, converted to and from text, added to or removed from a document, and
 * assigned to or detached from a constraint.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Attributes;

namespace ConstraintsManager.Contracts.Repositories.Parts;

public interface IPhysicalDomainRepository
{
    /// <summary>
    /// IsPhysicalRule checks one RuleType, while IsPhysicalRules further down takes text instead.
    /// </summary>
    [IgnoreTrackModification] bool IsPhysicalRule(RuleType ruleDataRuleType);
    [IgnoreTrackModification] IReadOnlyList<RuleType> GetPhysicalRules();
    [IgnoreTrackModification] IReadOnlyList<ScopeType> GetPhysicalScopeTypes();
    IPhysicalConstraintData CreatePhysicalConstraint([UndoItem] IConstraintDocument document, IScopeData scope);
    /// <summary>
    /// Same parameters as CreatePhysicalConstraint, but the document carries no [UndoItem] mark.
    /// </summary>
    IPhysicalConstraintData CreateDirectivePhysicalConstraint(IConstraintDocument document, 
        IScopeData scope);

    void AddPhysicalRule([UndoItem] IConstraintDocument document, 
        [UndoItem] IPhysicalConstraintData constraint, IRuleData ruleData);

    /// <summary>
    /// Removes by constraint alone; RemovePhysicalRule narrows removal to one RuleType.
    /// </summary>
    void RemovePhysicalRules([UndoItem] IConstraintDocument document, 
        [UndoItem] IPhysicalConstraintData constraint);

    void RemovePhysicalRule([UndoItem] IConstraintDocument document, 
        [UndoItem] IPhysicalConstraintData constraint, RuleType ruleType);

    /// <summary>
    /// Takes the document and the rule but no constraint.
    /// </summary>
    void AddDefaultPhysicalRule(IConstraintDocument document, IRuleData ruleData);
    [IgnoreTrackModification] string GetPhysicalConstraintSetAsString(IPhysicalConstraintSetData constraintSet);
    [IgnoreTrackModification] IPhysicalConstraintSetData GetPhysicalConstraintSetFromString(string text);
    [IgnoreTrackModification] bool IsPhysicalRules(string text);

    void AddPhysicalConstraintSets(IConstraintDocument document,
        IReadOnlyList<IPhysicalConstraintSetData> constraintSets);

    /// <summary>
    /// The map is keyed by RuleType, so it can hold at most one IRuleData per rule type; like
    /// cloning and text parsing, creation takes no document.
    /// </summary>
    [IgnoreTrackModification] IPhysicalConstraintSetData CreatePhysicalConstraintSet(string name, 
        IReadOnlyDictionary<RuleType, IRuleData> physicalRulesMap);

    void AddPhysicalConstraintSet([UndoItem] IConstraintDocument document, 
        IPhysicalConstraintSetData constraintSet);

    /// <summary>
    /// Only the constraint is marked [UndoItem]; the set is passed unmarked.
    /// </summary>
    void AssignConstraintSet(IPhysicalConstraintSetData constraintSet, 
        [UndoItem] IPhysicalConstraintData constraint);

    void DetachConstraintSet([UndoItem] IPhysicalConstraintData constraint);

    void RemovePhysicalConstraintSet(
        [UndoItem] IConstraintDocument document, IPhysicalConstraintSetData constraintSet);

    [IgnoreTrackModification] IPhysicalConstraintSetData ClonePhysicalConstraintSet(
        IPhysicalConstraintSetData set);

    /// <summary>
    /// Receives the document, the constraint and the whole IRepository, whereas
    /// UpdatePhysicalConstraintFromData takes only a constraint and a set.
    /// </summary>
    void UpdatePhysicalConstraintSetFromData(
        [UndoItem] IConstraintDocument document, [UndoItem] IPhysicalConstraintData constraint, 
        IRepository repositories);

    void UpdatePhysicalConstraintFromData(
        [UndoItem] IPhysicalConstraintData constraint, 
        IPhysicalConstraintSetData constraintSet);
    
    /// <summary>
    /// Answers for a single RuleType and needs no document.
    /// </summary>
    [IgnoreTrackModification] bool IsRuleOptional(RuleType ruleType);
}
