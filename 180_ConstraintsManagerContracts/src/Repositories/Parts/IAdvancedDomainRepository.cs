/*
 * Operations on a document's advanced rules: changing priorities per rule type, setting a rule's
 * expression scope, adding, updating or removing custom rules, pushing advanced rules into the
 * domain rules, and turning an advanced constraint set into a string and back. Some parameters
 * carry the UndoItem attribute and some methods carry IgnoreTrackModification.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Attributes;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.Repositories.Parts;

public interface IAdvancedDomainRepository
{
    /// <summary>
    /// Receives the rules whose priority changed as a HashSet, so each rule appears at most once.
    /// </summary>
    void ProcessChangePriorities(RuleType ruleType, IConstraintDocument document, IRepository repositories, HashSet<IRuleData> rulesWithChangedPriority);
    void SetRuleExpressionScopeData([UndoItem] IRuleData ruleData, IExpressionScopeData value, IConstraintDocument document);
    /// <summary>
    /// Same signature and UndoItem mark as SetRuleExpressionScopeData above.
    /// </summary>
    void SetRuleExpressionScopeData2([UndoItem] IRuleData ruleData, IExpressionScopeData value, IConstraintDocument document);

    /// <summary>
    /// Here UndoItem marks the document, not a rule, and the newly added rule is returned.
    /// </summary>
    IRuleData AddNewCustomRule([UndoItem] IConstraintDocument document, IRepository repositories, RuleType ruleType);
    /// <summary>
    /// Takes no UndoItem mark, unlike the add and remove methods beside it.
    /// </summary>
    void AddOrUpdateAdvancedRule(IConstraintDocument document, IRuleData rule, IRepository repositories);
    /// <summary>
    /// UndoItem marks the document, as in AddNewCustomRule; the rule to remove is a plain
    /// parameter.
    /// </summary>
    void RemoveCustomRule([UndoItem] IConstraintDocument document, IRuleData ruleData, IRepository repositories);

    [IgnoreTrackModification]
    void UpdateDomainRulesBasedOnAdvanced(IConstraintDocument document);

    /// <summary>
    /// Paired with GetAdvancedConstraintSetFromString below, which builds a set from such a string.
    /// </summary>
    [IgnoreTrackModification]
    string GetAdvancedConstraintSetAsString(IAdvancedConstraintSetData constraintSet);

    /// <summary>
    /// The reverse of GetAdvancedConstraintSetAsString, turning a string back into an advanced
    /// constraint set.
    /// </summary>
    [IgnoreTrackModification]
    IAdvancedConstraintSetData GetAdvancedConstraintSetFromString(string constraintSetString);
}
