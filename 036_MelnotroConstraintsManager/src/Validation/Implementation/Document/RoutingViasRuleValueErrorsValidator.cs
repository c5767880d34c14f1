/*
 * Checks that the minimum, preferred and maximum values of a RoutingVias rule are ordered, for via
 * diameter and for via hole size. Validate checks every RoutingVias rule in the document, and
 * ValidateRuleValues checks a single rule while ignoring other rule types. A rule with any
 * violation yields one parent conclusion that holds a child conclusion for each offending field.
 * Template vias are not checked.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.ValidationResults;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Document;

public class RoutingViasRuleValueErrorsValidator : IChildRuleErrorsValidator
{
    private IConstraintDocument document;
    private ConclusionKind conclusionKind;
    private ValidationKind validationKind;

    public RoutingViasRuleValueErrorsValidator(IConstraintDocument document, 
        ConclusionKind conclusionKind, ValidationKind validationKind)
    {
        this.document = document;
        this.conclusionKind = conclusionKind;
        this.validationKind = validationKind;
    }

    public IEnumerable<IValidationConclusion> Validate()
    {
        var conclusions = new List<IValidationConclusion>();
        // A document with no RoutingVias entry gives an empty list.
        if (!document.AllRules.TryGetValue(RuleType.RoutingVias, out var rules))
            return conclusions;
        foreach (var item in rules)
        {
            // The cast requires every rule stored under RoutingVias to be a RoutingViasData.
            conclusions.AddRange(ValidateRule((RoutingViasData)item));
        }
        return conclusions;
    }

    /// <summary>
    /// Rule types other than RoutingVias produce an empty list.
    /// </summary>
    public IEnumerable<IValidationConclusion> ValidateRuleValues(IRuleData ruleDate)
    {
        var conclusions = new List<IValidationConclusion>();
        switch (ruleDate.RuleType)
        {
            case RuleType.RoutingVias:
                conclusions.AddRange(ValidateRule((RoutingViasData)ruleDate));
                break;
            default:
                break;
        }

        return conclusions;
    }


    /// <summary>
    /// Iterator: nothing runs until enumerated, and both callers materialise it with AddRange.
    /// Template vias yield nothing.
    /// </summary>
    private IEnumerable<IValidationConclusion> ValidateRule(RoutingViasData rule)
    {
        var conclusions = new List<IValidationConclusion>();
        if (rule.ViaType == RoutingViaType.Template) yield break;

        // Each field is checked on its own, so a single inversion flags two fields. For example,
        // min 0.6, preferred 0.5 and max 0.8 trip this check and the preferred check, but not the
        // maximum check.
        if (rule.ViaDiameterMin > rule.ViaDiameterPreferred || rule.ViaDiameterMin > rule.ViaDiameterMax)
        {
            var newError = new RoutingViasValidationConclusion(conclusionKind, rule,
                "Via Diameter Minimum can not be greater than Via Diameter Preferred or Via Diameter Maximum",
                validationKind, RoutingViasObjectHasError.ViaDiameterMin);
            conclusions.Add(newError);
        }

        if (rule.ViaDiameterPreferred < rule.ViaDiameterMin || rule.ViaDiameterPreferred > rule.ViaDiameterMax)
        {
            var newError = new RoutingViasValidationConclusion(conclusionKind, rule,
                "Via Diameter Preferred can not be less than Via Diameter Minimum or greater than Via Diameter Maximum",
                validationKind, RoutingViasObjectHasError.ViaDiameterPreferred);
            conclusions.Add(newError);
        }

        if (rule.ViaDiameterMax < rule.ViaDiameterPreferred || rule.ViaDiameterMax < rule.ViaDiameterMin)
        {
            var newError = new RoutingViasValidationConclusion(conclusionKind, rule,
                "Via Diameter Maximum can not be less than Via Diameter Minimum or Via Diameter Preferred",
                validationKind, RoutingViasObjectHasError.ViaDiameterMax);
            conclusions.Add(newError);
        }

        // Same three ordering checks as for the diameter, applied to hole size, each tagged with
        // its own RoutingViasObjectHasError value.
        if (rule.ViaHoleSizeMin > rule.ViaHoleSizePreferred || rule.ViaHoleSizeMin > rule.ViaHoleSizeMax)
        {
            var newError = new RoutingViasValidationConclusion(conclusionKind, rule,
                "Via Hole Minimum can not be greater than Via Hole Preferred or Via Hole Maximum",
                validationKind, RoutingViasObjectHasError.ViaHoleSizeMin);
            conclusions.Add(newError);
        }

        if (rule.ViaHoleSizePreferred < rule.ViaHoleSizeMin || rule.ViaHoleSizePreferred > rule.ViaHoleSizeMax)
        {
            var newError = new RoutingViasValidationConclusion(conclusionKind, rule,
                "Via Hole Preferred can not be less than Via Hole Minimum or greater than Via Hole Maximum",
                validationKind, RoutingViasObjectHasError.ViaHoleSizePreferred);
            conclusions.Add(newError);
        }

        if (rule.ViaHoleSizeMax < rule.ViaHoleSizePreferred || rule.ViaHoleSizeMax < rule.ViaHoleSizeMin)
        {
            var newError = new RoutingViasValidationConclusion(conclusionKind, rule,
                "Via Hole Maximum can not be less than Via Hole Minimum or Via Hole Preferred",
                validationKind, RoutingViasObjectHasError.ViaHoleSizeMax);
            conclusions.Add(newError);
        }


        // Only rules with at least one violation produce a result, and each produces exactly one
        // parent.
        if (conclusions.Any())
        {
            yield return CreateConclusion(rule, $"Value erorrs in the '{rule.Name}'", conclusions);
        }
    }

    /// <summary>
    /// With null internalConclusions the conclusion is returned with no children; otherwise each
    /// one is attached through AddInternal in order.
    /// </summary>
    private IValidationConclusion CreateConclusion(
        object obj, string description, IEnumerable<IValidationConclusion> internalConclusions = null)
    {
        var conclusion = new ValidationConclusion(conclusionKind, obj, description, validationKind);
        if (internalConclusions is not null)
        {
            foreach (var internalConclusion in internalConclusions)
            {
                conclusion.AddInternal(internalConclusion);
            }
        }

        return conclusion;
    }
}
