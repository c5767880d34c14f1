/*
 * Declares the electrical-domain contract in three families keyed by rule and scope type: nets,
 * differential pairs and a smaller pin-pairs group. For nets and diff pairs, a caller can classify
 * or list rule types, create a constraint for a scope, and add or remove rules on it. The same two
 * families also manage named constraint sets, which can be created from a rule map, cloned,
 * written to and read from text, added to or removed from a document, and assigned to or detached
 * from a constraint. Most methods that take an IConstraintDocument mark the document, the
 * constraint or both with [UndoItem], while the type lookups at the top carry
 * [IgnoreTrackModification].
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Attributes;
// ReSharper disable UnusedMethodReturnValue.Global
// ReSharper disable UnusedMemberInSuper.Global

namespace ConstraintsManager.Contracts.Repositories.Parts;

public interface IElectricalDomainRepository
{
    /// <summary>
    /// IsElectricalNetsRules has a string overload further down; the compiler picks between them
    /// from the static type of the argument.
    /// </summary>
    [IgnoreTrackModification] bool IsElectricalNetsRules(RuleType ruleDataRuleType);
    [IgnoreTrackModification] bool IsElectricalDiffPairsRules(RuleType ruleDataRuleType);
    /// <summary>
    /// The rule-type lists are returned as IReadOnlyList, so callers get no add or remove members
    /// through them.
    /// </summary>
    [IgnoreTrackModification] IReadOnlyList<RuleType> GetElectricalNetsRules();
    [IgnoreTrackModification] IReadOnlyList<RuleType> GetElectricalDiffPairsRules();
    [IgnoreTrackModification] IReadOnlyList<RuleType> GetElectricalPinPairsRules();
    /// <summary>
    /// Scope-type lists exist only for nets and diff pairs; pin pairs have a rule-type list but no
    /// scope-type query here.
    /// </summary>
    [IgnoreTrackModification] IReadOnlyList<ScopeType> GetElectricalNetScopeTypes();
    [IgnoreTrackModification] IReadOnlyList<ScopeType> GetElectricalDiffPairsScopeTypes();

    /// <summary>
    /// Takes only the document and the rule, with no constraint argument, unlike
    /// AddElectricalNetsRule below.
    /// </summary>
    void AddDefaultElectricalNetsRule(IConstraintDocument document, IRuleData ruleData);
    IElectricalNetsConstraintData CreateElectricalNetsConstraint(
        [UndoItem] IConstraintDocument document, 
        IScopeData scope);
    /// <summary>
    /// Same parameters and return type as CreateElectricalNetsConstraint, but its document carries
    /// no [UndoItem] mark.
    /// </summary>
    IElectricalNetsConstraintData CreateDirectiveElectricalNetsConstraint(IConstraintDocument document, IScopeData scope);
    void AddElectricalNetsRule([UndoItem] IConstraintDocument document, 
        [UndoItem] IElectricalNetsConstraintData constraint, 
        IRuleData ruleData);

    /// <summary>
    /// The plural form names no rule type, while RemoveElectricalNetsRule narrows removal to one
    /// RuleType on the same constraint.
    /// </summary>
    void RemoveElectricalNetsRules(
        [UndoItem] IConstraintDocument document, 
        [UndoItem] IElectricalNetsConstraintData constraint);

    void RemoveElectricalNetsRule(
        [UndoItem] IConstraintDocument document, 
        [UndoItem] IElectricalNetsConstraintData constraint,
        RuleType ruleType);

    /// <summary>
    /// Cloning, text conversion and set creation take no document argument; within this interface,
    /// the only methods that put a set into a document are AddElectricalNetsConstraintSet and
    /// AddElectricalNetsConstraintSets.
    /// </summary>
    [IgnoreTrackModification] IElectricalNetsConstraintSetData CloneElectricalNetsConstraintSet(
        IElectricalNetsConstraintSetData constraintSet);

    /// <summary>
    /// This update receives the document, the constraint and the whole IRepository, whereas
    /// UpdateElectricalNetsConstraintFromData takes only a constraint and a set.
    /// </summary>
    void UpdateElectricalNetsConstraintSetFromData(
        [UndoItem] IConstraintDocument document, 
        [UndoItem] IElectricalNetsConstraintData constraint, IRepository repositories);

    void UpdateElectricalNetsConstraintFromData(
        [UndoItem] IElectricalNetsConstraintData constraint, 
        IElectricalNetsConstraintSetData constraintSet);

    /// <summary>
    /// One method turns a set into a string and the next builds a set from a string;
    /// IsElectricalNetsRules(string) is the text-taking check in the same family.
    /// </summary>
    [IgnoreTrackModification] string GetElectricalNetsConstraintSetAsString(IElectricalNetsConstraintSetData constraintSet);
    [IgnoreTrackModification] IElectricalNetsConstraintSetData GetElectricalNetsConstraintSetFromString(string text);

    /// <summary>
    /// Because the input map is keyed by RuleType, it can hold at most one IRuleData per rule type.
    /// </summary>
    [IgnoreTrackModification] IElectricalNetsConstraintSetData CreateElectricalNetsConstraintSet(
        string name, IReadOnlyDictionary<RuleType, IRuleData> electricalNetsRulesMap);

    void AddElectricalNetsConstraintSets(
        IConstraintDocument document, 
        IReadOnlyList<IElectricalNetsConstraintSetData> constraintSets);

    void AddElectricalNetsConstraintSet(
        [UndoItem] IConstraintDocument document, 
        IElectricalNetsConstraintSetData constraintSet);

    void RemoveElectricalNetsConstraintSet(
        [UndoItem] IConstraintDocument document, 
        IElectricalNetsConstraintSetData constraintSet);

    /// <summary>
    /// AssignConstraintSet and DetachConstraintSet are overloaded for nets here and for diff pairs
    /// below, chosen at compile time from the argument types; only the constraint is marked
    /// [UndoItem], not the set.
    /// </summary>
    void AssignConstraintSet(
        IElectricalNetsConstraintSetData constraintSet, 
        [UndoItem] IElectricalNetsConstraintData constraint);

    void DetachConstraintSet(
        [UndoItem] IElectricalNetsConstraintData constraint);
    
    [IgnoreTrackModification] bool IsElectricalNetsRules(string text);
    [IgnoreTrackModification] bool IsElectricalPinPairsRules(RuleType ruleDataRuleType);
    [IgnoreTrackModification] bool IsElectricalPinPairsRules(string text);
    /// <summary>
    /// Pin pairs offer both CreateElectricalPinPairsConstraint and AddElectricalPinPairsConstraint
    /// with identical parameters and return type.
    /// </summary>
    IElectricalPinPairsConstraintData CreateElectricalPinPairsConstraint([UndoItem] IConstraintDocument document, IScopeData scope);
    void AddElectricalPinPairsRule([UndoItem] IConstraintDocument document, [UndoItem] IElectricalPinPairsConstraintData constraint, IRuleData ruleData);

    /// <summary>
    /// Unlike the single-rule removals for nets and diff pairs, this one takes no RuleType.
    /// </summary>
    void RemoveElectricalPinPairsRule([UndoItem] IConstraintDocument document, 
        [UndoItem] IElectricalPinPairsConstraintData constraint);

    IElectricalPinPairsConstraintData AddElectricalPinPairsConstraint([UndoItem] IConstraintDocument document, IScopeData scope);

    /// <summary>
    /// Removal here is by scope, not by constraint object.
    /// </summary>
    void RemoveElectricalPinPairsConstraint([UndoItem] IConstraintDocument document, IScopeData removedItem);

    void RemoveElectricalDiffPairsRules(
        [UndoItem] IConstraintDocument document, 
        [UndoItem] IElectricalDiffPairsConstraintData constraint);

    void RemoveElectricalDiffPairsRule(
        [UndoItem] IConstraintDocument document, 
        [UndoItem] IElectricalDiffPairsConstraintData constraint,
        RuleType ruleType);

    IElectricalDiffPairsConstraintData CreateElectricalDiffPairsConstraint(
        [UndoItem] IConstraintDocument document, 
        IScopeData scope);
    IElectricalDiffPairsConstraintData CreateDirectiveElectricalDiffPairsConstraint(IConstraintDocument document, IScopeData scope);

    void AssignConstraintSet(
        IElectricalDiffPairsConstraintSetData constraintSet, 
        [UndoItem] IElectricalDiffPairsConstraintData constraint);

    void DetachConstraintSet(
        [UndoItem] IElectricalDiffPairsConstraintData constraint);

    void AddElectricalDiffPairsRule([UndoItem] IConstraintDocument document, [UndoItem] IElectricalDiffPairsConstraintData constraint, IRuleData ruleData);

    IElectricalDiffPairsConstraintSetData CloneElectricalDiffPairsConstraintSet(
        IElectricalDiffPairsConstraintSetData constraintSet);

    void UpdateElectricalDiffPairConstraintSetFromData(
        [UndoItem] IConstraintDocument document, 
        [UndoItem] IElectricalDiffPairsConstraintData constraint, IRepository repositories);

    void UpdateElectricalDiffPairConstraintFromData(
        [UndoItem] IElectricalDiffPairsConstraintData constraint, 
        IElectricalDiffPairsConstraintSetData constraintSet);

    void AddDefaultElectricalDiffPairsRule(IConstraintDocument document, IRuleData ruleData);

    /// <summary>
    /// The rules map follows the same one-entry-per-RuleType rule as the nets set factory.
    /// </summary>
    IElectricalDiffPairsConstraintSetData CreateElectricalDiffPairsConstraintSet(
        string name, IReadOnlyDictionary<RuleType, IRuleData> rules);

    void AddElectricalDiffPairsConstraintSet(
        [UndoItem] IConstraintDocument document, 
        IElectricalDiffPairsConstraintSetData constraintSet);

    string GetElectricalDiffPairsConstraintSetAsString(IElectricalDiffPairsConstraintSetData constraintSet);
    bool IsElectricalDiffPairsRules(string text);

    IElectricalDiffPairsConstraintSetData GetElectricalDiffPairsConstraintSetFromString(string text);

    void RemoveElectricalDiffPairsConstraintSet(
        [UndoItem] IConstraintDocument document, 
        IElectricalDiffPairsConstraintSetData constraintSet);

    void AddElectricalDiffPairsConstraintSets(IConstraintDocument document,
        IReadOnlyList<IElectricalDiffPairsConstraintSetData> constraintSets);

    /// <summary>
    /// Takes only a RuleType, so a type from any of the three families can be passed.
    /// </summary>
    [IgnoreTrackModification] bool IsRuleOptional(RuleType ruleType);
}
