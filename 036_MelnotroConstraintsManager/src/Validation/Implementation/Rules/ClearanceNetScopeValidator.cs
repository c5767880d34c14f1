/*
 * Checks that each clearance rule's 'Net scope' setting agrees with whether the rule's managed
 * constraint is scoped to a diff pair. Validate reads every clearance rule from the document, and
 * ValidateRuleValues checks a single rule. Both pass the rule to ValidateRule, which looks up the
 * managed constraint and tests the two mismatch cases. Any mismatch is recorded as an internal
 * conclusion, wrapped in a parent conclusion that names the rule. The conclusion kind and
 * validation kind given to the constructor are stamped on every conclusion it creates.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.ValidationResults;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Rules;

public class ClearanceNetScopeValidator : IChildRuleErrorsValidator
{
    private IConstraintDocument document;
    private ConclusionKind conclusionKind;
    private ValidationKind validationKind;
    
    /// <summary>
    /// These are the two net scopes that are consistent only when the rule's scope group is a diff
    /// pair. Every other net scope is consistent only when the scope group is not a diff pair.
    /// </summary>
    private NetScope[] diffPairNetScoped = new[] { NetScope.DifferentDiffPairsOnly, NetScope.SameDiffPairOnly };
    
    public ClearanceNetScopeValidator(IConstraintDocument document, ConclusionKind conclusionKind, ValidationKind validationKind)
    {
        this.document = document;
        this.conclusionKind = conclusionKind;
        this.validationKind = validationKind;
    }

    public IEnumerable<IValidationConclusion> Validate()
    {
        var conclusions = new List<IValidationConclusion>();
        
        // If the document has no clearance entry, TryGetValue leaves rules null. The loop then
        // falls back to an empty list, so Validate returns an empty list.
        document.AllRules.TryGetValue(RuleType.Clearance, out var rules);

        foreach (var ruleData in rules ?? new List<IRuleData>())
        {
            // The cast requires every entry stored under RuleType.Clearance to be a ClearanceData.
            // Any other type throws InvalidCastException.
            var conclusion = ValidateRule((ClearanceData) ruleData);
            conclusions.AddRange(conclusion);
        }
        
        return conclusions;
    }

    public IEnumerable<IValidationConclusion> ValidateRuleValues(IRuleData ruleDate) 
    {
        var conclusions = new List<IValidationConclusion>();
        
        // Rules of any other type are ignored, and an empty list is returned for them.
        if (ruleDate.RuleType == RuleType.Clearance)
        {
            conclusions.AddRange(ValidateRule((ClearanceData) ruleDate));
        }

        return conclusions;
    }

    private IEnumerable<IValidationConclusion> ValidateRule(ClearanceData rule)
    {
        var conclusions = new List<IValidationConclusion>();
        
        var managedConstraint = document.GetManagedConstraintByRule(rule);
        
        // First mismatch: the constraint is scoped to a diff pair, but the net scope is neither of
        // the two diff-pair values.
        if (managedConstraint?.ScopeGroup?.GroupType == ScopeGroupType.Diffpair && 
            !diffPairNetScoped.Contains(rule.NetScope))
        {
            var internalConclusion = new ValidationConclusion(conclusionKind, rule, 
                "Clearance setting 'Net scope' is not consistent with the scope of the rule", 
                validationKind);
            conclusions.Add(internalConclusion);
        }
        else if ((managedConstraint == null || managedConstraint.ScopeGroup?.GroupType != ScopeGroupType.Diffpair) &&
                 diffPairNetScoped.Contains(rule.NetScope))
        {
            var internalConclusion = new ValidationConclusion(conclusionKind, rule,
                "Clearance setting 'Net scope' is not consistent with the scope of the rule", 
                validationKind);
            conclusions.Add(internalConclusion);
        }
        
        // The two branches exclude each other, so at most one internal conclusion exists. This
        // iterator therefore yields either nothing or a single parent conclusion.
        if (conclusions.Any())
        {
            yield return CreateConclusion(rule, 
                $"Clearance setting 'Net scope' is not consistent with the scope of the rule '{rule.Name}'", 
                conclusions);
        }
    }

    /// <summary>
    /// Builds a conclusion with the validator's own conclusion kind and validation kind. Any
    /// internal conclusions are attached in the order they were given, and a null list attaches
    /// nothing.
    /// </summary>
    private IValidationConclusion CreateConclusion(object obj, string description, IEnumerable<IValidationConclusion>? internalConclusions = null)
    {
        var conclusion = new ValidationConclusion(conclusionKind, obj, description, validationKind);
        if (internalConclusions != null)
        {
            foreach (var internalConclusion in internalConclusions)
            {
                conclusion.AddInternal(internalConclusion);
            }
        }
        
        return conclusion;
    }
}
