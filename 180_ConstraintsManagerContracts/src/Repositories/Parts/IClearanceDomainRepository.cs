/*
 * Clearance constraint operations on an IConstraintDocument. It creates clearance constraint sets,
 * converts them to and from text, and adds or removes clearance constraints with their per-scope
 * rules, creepage and Z-axis clearance. It also attaches, detaches and updates constraint sets,
 * and manages clearance filters. Query and factory members carry [IgnoreTrackModification].
 * Members that change a document or constraint mostly mark those parameters with [UndoItem], and
 * several of them also take an IRepository alongside the document.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Filters;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Attributes;

namespace ConstraintsManager.Contracts.Repositories.Parts;

public interface IClearanceDomainRepository
{
    [IgnoreTrackModification]
    IReadOnlyList<ScopeType> GetClearanceScopeTypes();

    [IgnoreTrackModification]
    bool IsMatrixCreepageSupported();

    /// <summary>
    /// Paired with GetClearanceConstraintSetFromString, which takes a string and returns a
    /// constraint set; IsClearanceRules also takes a string.
    /// </summary>
    [IgnoreTrackModification]
    string GetClearanceConstraintSetAsString(IClearanceConstraintSetData constraintSet);

    [IgnoreTrackModification]
    IClearanceConstraintSetData GetClearanceConstraintSetFromString(string text);

    [IgnoreTrackModification]
    bool IsClearanceRules(string text);

    /// <summary>
    /// clearances is keyed by ILayerData, so as a Dictionary it holds at most one IClearanceData
    /// per layer key.
    /// </summary>
    [IgnoreTrackModification]
    IClearanceConstraintSetData CreateClearanceConstraintSet(
        string name,
        Dictionary<ILayerData, IClearanceData> clearances,
        ICreepageData creepage,
        IZAxisClearanceData zAxisClearance
    );

    void AddClearanceConstraintSet(
        [UndoItem] IConstraintDocument document,
        IClearanceConstraintSetData constraintSet
    );

    void AddDefaultClearanceRule(IConstraintDocument document, IRuleData ruleData, IRepository repositories);

    [IgnoreTrackModification]
    IRuleData CloneDefaultClearanceRule(
        ILayerData subScope, IConstraintDocument document
    );

    /// <summary>
    /// This overload takes only the source scope and returns the new constraint. The other
    /// AddClearanceConstraint overload receives an existing constraint plus a target scope, a
    /// sub-scope layer, a rule and repositories, and returns nothing.
    /// </summary>
    IClearanceConstraintData AddClearanceConstraint(
        [UndoItem] IConstraintDocument document,
        IScopeData fromScope
    );

    /// <summary>
    /// Unlike the neighbouring add methods, none of its parameters carries [UndoItem].
    /// </summary>
    IClearanceConstraintData AddClearanceConstraintWithDefaultSubScope(
        IConstraintDocument document,
        IScopeData fromScope,
        IScopeData toScope,
        IRuleData ruleData
    );


    void AddClearanceConstraint(
        [UndoItem] IConstraintDocument document,
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData toScope,
        ILayerData subScope,
        IRuleData ruleData,
        IRepository repositories
    );

    /// <summary>
    /// Takes no document; only the constraint is marked [UndoItem].
    /// </summary>
    void AddRuleToClearanceConstraint(
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData toScope,
        ILayerData subScope,
        IRuleData ruleData);


    /// <summary>
    /// Creepage and Z-axis clearance each have an add method here and a matching remove method
    /// further down, ClearanceConstraintRemoveCreepage and ClearanceConstraintRemoveZAxisClearance.
    /// All four mark both the document and the constraint as [UndoItem].
    /// </summary>
    void ClearanceConstraintAddCreepage([UndoItem] IConstraintDocument document,
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData scopeData,
        IRuleData ruleData);

    void ClearanceConstraintAddZAxisClearance([UndoItem] IConstraintDocument document,
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData scopeData,
        IRuleData ruleData);

    /// <summary>
    /// There are three removal variants: this one by scope, one by scope and sub-scope layer, and a
    /// scope-only RemoveClearanceConstraint overload whose constraint parameter is not marked
    /// [UndoItem].
    /// </summary>
    void RemoveScopeFromClearanceConstraint(
        [UndoItem] IConstraintDocument document,
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData scope
    );


    void RemoveClearanceConstraint(
        [UndoItem] IConstraintDocument document,
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData scope,
        ILayerData subScope
    );

    void RemoveClearanceConstraint(
        [UndoItem] IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scope
    );

    /// <summary>
    /// AssignConstraintSet, DetachConstraintSet and ReattachClearanceRulesInMap take the document
    /// unmarked and the constraint as [UndoItem], each addressed by ruleScope.
    /// AddAssignedConstraintSet and RemoveAssignedConstraintSet keep the same marking but take no
    /// document or repositories.
    /// </summary>
    void AssignConstraintSet(
        IConstraintDocument document,
        IClearanceConstraintSetData constraintSet,
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData ruleScope,
        IRepository repositories
    );

    void DetachConstraintSet(
        IConstraintDocument document,
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData ruleScope,
        IRepository repositories
    );

    void ReattachClearanceRulesInMap(
        IConstraintDocument document,
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData ruleScope,
        IRepository repositories
    );

    void AddAssignedConstraintSet(
        IClearanceConstraintSetData constraintSet,
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData ruleScope
    );

    void RemoveAssignedConstraintSet(
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData ruleScope
    );

    /// <summary>
    /// This is the list form of AddClearanceConstraintSet, and here the document is not marked
    /// [UndoItem].
    /// </summary>
    void AddClearanceConstraintSets(
        IConstraintDocument document,
        IReadOnlyList<IClearanceConstraintSetData> constraintSets
    );

    void RemoveClearanceConstraintSet(
        [UndoItem] IConstraintDocument document,
        IClearanceConstraintSetData constraintSet
    );

    void ClearanceConstraintRemoveCreepage([UndoItem] IConstraintDocument document,
        [UndoItem] IClearanceConstraintData constraint, IScopeData scopeData);

    void ClearanceConstraintRemoveZAxisClearance([UndoItem] IConstraintDocument document,
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData scopeData);

    /// <summary>
    /// Like CreateClearanceConstraintSet, it returns a set and is marked [IgnoreTrackModification].
    /// </summary>
    [IgnoreTrackModification]
    IClearanceConstraintSetData CloneClearanceConstraintSet(IClearanceConstraintSetData set);

    void UpdateClearanceConstraintSetFromData(
        [UndoItem] IConstraintDocument document,
        IScopeData scopeData,
        [UndoItem] IClearanceConstraintData constraintData,
        IRepository repositories
    );

    void UpdateClearanceConstraintFromConstraintSet(
        [UndoItem] IConstraintDocument document,
        [UndoItem] IClearanceConstraintData constraint,
        IScopeData scope,
        IClearanceConstraintSetData constraintSet,
        IRepository repositories
    );

    /// <summary>
    /// The rule arrives as IClearanceData rather than IRuleData, and no parameter is marked
    /// [UndoItem].
    /// </summary>
    void TryRemoveRuleIsNotOverridden(
        IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scopeData,
        IClearanceData ruleData
    );

    /// <summary>
    /// A filter is built from a name and an expression, then added to a document singly or as a
    /// list. UpdateClearanceFilterFromData changes the name and expression on the filter data
    /// without taking a document.
    /// </summary>
    [IgnoreTrackModification]
    IClearanceFilterData CreateClearanceFilter(string name, string expression);


    void AddClearanceFilter(IConstraintDocument document, IClearanceFilterData filterData);
    
    void AddClearanceFilters(IConstraintDocument document, IReadOnlyList<IClearanceFilterData> filterData);

    void RemoveClearanceFilter(IConstraintDocument document, IClearanceFilterData filterData);

    void UpdateClearanceFilterFromData(IClearanceFilterData data, string newName, string newExpression);
}
