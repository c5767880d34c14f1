/*
 * Checks the per-layer width and gap values of differential-pair routing rules for the ordering
 * minimum ≤ preferred ≤ maximum. Validate covers every rule stored under the DiffPairsRouting key.
 * ValidateRuleValues checks one rule, and only when its type matches. Each broken ordering becomes
 * a child conclusion tagged with the offending field. A rule with at least one violation yields a
 * single parent conclusion that groups them. The conclusion kind and validation kind are injected
 * through the constructor rather than fixed here, and are stamped on both the parent and the child
 * conclusions.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.Implementation.Models;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.ValidationResults;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Document
{
    public class DiffPairsRoutingRuleValueErrorsValidator : IChildRuleErrorsValidator
    {
        IConstraintDocument document;

        ConclusionKind conclusionKind;

        ValidationKind validationKind;

        public DiffPairsRoutingRuleValueErrorsValidator(IConstraintDocument document, ConclusionKind conclusionKind , ValidationKind validationKind)
        {
            this.document = document;
            this.conclusionKind = conclusionKind;
            this.validationKind = validationKind;
        }

        public IEnumerable<IValidationConclusion> Validate()
        {
            var conclusions = new List<IValidationConclusion>();
            // A document with no differential-pair rules gives an empty list rather than an error.
            if (!document.AllRules.TryGetValue(RuleType.DiffPairsRouting, out var rules))
            {
                return conclusions;
            }

            // The foreach casts each entry to DiffPairsRoutingData, so the list is expected to
            // hold only that type.
            foreach (DiffPairsRoutingData rule in rules)
            {
                var ruleConclusions = ValidateRule(rule);
                conclusions.AddRange(ruleConclusions);
            }

            return conclusions;
        }

        /// <summary>
        /// Other rule types give an empty list. Adding to a list forces the lazy ValidateRule
        /// iterator to run immediately.
        /// </summary>
        public IEnumerable<IValidationConclusion> ValidateRuleValues(IRuleData ruleDate)
        {
                                    var conclusions = new List<IValidationConclusion>();

            if (ruleDate.RuleType == RuleType.DiffPairsRouting)
            {
                conclusions.AddRange(ValidateRule((DiffPairsRoutingData)ruleDate));
            }

            return conclusions;
        }

        /// <summary>
        /// The six checks are independent, so one inversion usually flags two fields. Example:
        /// minimum width 5, preferred 4, maximum 6 flags MinimumWidth (5 &gt; 4) and PreferredWidth
        /// (4 &lt; 5) but not MaximumWidth (6 is not below 4 or 5).
        /// </summary>
        private IEnumerable<IValidationConclusion> ValidateRule(DiffPairsRoutingData rule)
        {
            var conclusions = new List<IValidationConclusion>();

            // Each layer entry is checked separately, and its child conclusions carry that entry
            // so the faulty layer can be identified.
            foreach (var dpr in rule.DiffPairsRoutingByLayerMap)
            {
                if (dpr.MinimumWidth > dpr.PreferredWidth || dpr.MinimumWidth > dpr.MaximumWidth)
                {
                    var modelResult = new DiffPairsRoutingValidationResult(dpr, DiffPairsRoutingObjectHasError.MinimumWidth);
                    var conclusion = new DiffPairsRoutingValidationConclusion(conclusionKind, rule, "Minimum Width can not be greater than Preferred Width or Maximum Width", validationKind, modelResult);
                    conclusions.Add(conclusion);
                }

                if (dpr.PreferredWidth < dpr.MinimumWidth || dpr.PreferredWidth > dpr.MaximumWidth)
                {
                    var modelResult = new DiffPairsRoutingValidationResult(dpr, DiffPairsRoutingObjectHasError.PreferredWidth);
                    var conclusion = new DiffPairsRoutingValidationConclusion(conclusionKind, rule, "Preferred Width can not be less than Minimum Width or greater than Maximum Width", validationKind, modelResult);
                    conclusions.Add(conclusion);

                }

                if (dpr.MaximumWidth < dpr.PreferredWidth || dpr.MaximumWidth < dpr.MinimumWidth)
                {
                    var modelResult = new DiffPairsRoutingValidationResult(dpr, DiffPairsRoutingObjectHasError.MaximumWidth);
                    var conclusion = new DiffPairsRoutingValidationConclusion(conclusionKind, rule, "Maximum Width can not be less than Minimum Width or Preferred Width", validationKind, modelResult);
                    conclusions.Add(conclusion);

                }

                if (dpr.MinimumGap > dpr.PreferredGap || dpr.MinimumGap > dpr.MaximumGap)
                {
                    var modelResult = new DiffPairsRoutingValidationResult(dpr, DiffPairsRoutingObjectHasError.MinimumGap);
                    var conclusion = new DiffPairsRoutingValidationConclusion(conclusionKind, rule, "Minimum Gap can not be greater than Preferred Gap or Maximum Gap", validationKind, modelResult);
                    conclusions.Add(conclusion);

                }

                if (dpr.PreferredGap < dpr.MinimumGap || dpr.PreferredGap > dpr.MaximumGap)
                {
                    var modelResult = new DiffPairsRoutingValidationResult(dpr, DiffPairsRoutingObjectHasError.PreferredGap);
                    var conclusion = new DiffPairsRoutingValidationConclusion(conclusionKind, rule, "Preferred Gap can not be less than Minimum Gap or greater than Maximum Gap", validationKind, modelResult);
                    conclusions.Add(conclusion);

                }

                if (dpr.MaximumGap < dpr.PreferredGap || dpr.MaximumGap < dpr.MinimumGap)
                {
                    var modelResult = new DiffPairsRoutingValidationResult(dpr, DiffPairsRoutingObjectHasError.MaximumGap);
                    var conclusion = new DiffPairsRoutingValidationConclusion(conclusionKind, rule, "Maximum Gap can not be less than Minimum Gap or Preferred Gap", validationKind, modelResult);
                    conclusions.Add(conclusion);

                }
            }

            // At most one parent conclusion per rule, and only when some layer failed, so a clean
            // rule contributes nothing.
            if (conclusions.Any())
            {
                yield return CreateConclusion(rule, $"Value erorrs in the '{rule.Name}'", conclusions);
            }
        }

        /// <summary>
        /// Builds the parent conclusion from the injected kinds; with a null child list it has no
        /// internal conclusions.
        /// </summary>
        private IValidationConclusion CreateConclusion(object obj, string description, IEnumerable<IValidationConclusion> internalConclusions = null)
        {
            var validatioConclusion = new ValidationConclusion(conclusionKind, obj, description, validationKind);

            if (internalConclusions != null)
            {
                foreach (var internalConclusion in internalConclusions)
                {
                    validatioConclusion.AddInternal(internalConclusion);
                }
            }

            return validatioConclusion;
        }
    }
}
