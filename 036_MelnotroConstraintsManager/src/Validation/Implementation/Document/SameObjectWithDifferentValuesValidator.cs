/*
 * Reports rules of the same type that apply to the same scopes yet hold values that compare as not
 * equal. Validate gathers the default set and every constraint with their rules and fills the
 * shared scopes cache per constraint. It then hands the flattened rules to a lazy pass that looks
 * up same-scoped rules in that cache. Each pair is tested by the base class's ValidateWithPattern,
 * and a match yields one conclusion naming both rules and their scopes.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Comparison.Interfaces.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.Validators;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Validation.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.ValidationResults;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Document
{
    public class SameObjectWithDifferentValuesValidator : PatternableDocumentValidator
    {
        /// <summary>
        /// Validate fills this cache and ValidateRules reads it back, so the fill has to come
        /// first.
        /// </summary>
        private readonly CachesProvider cachesProvider;

        public SameObjectWithDifferentValuesValidator(IConstraintDocument document, CachesProvider cachesProvider) : base(document)
        {
            this.cachesProvider = cachesProvider;
        }

        public override ValidationKind ValidationKind => ValidationKind.SameObjectWithDifferentValues;
        protected override ConclusionKind ConclusionKind => ConclusionKind.Error;

        /// <summary>
        /// Every comparer is built with NotEqual and shares one config that carries this
        /// validator's kind and Error conclusion, so checking another rule type means adding an
        /// entry here.
        /// </summary>
        protected override IEnumerable<PatternableValidator> CreateValidators()
        {
            var config = new ValidationConfig(ValidationKind, ConclusionKind);
            return new PatternableValidator[]
            {
                new ClearanceValidator(config, ComparisonPattern.NotEqual),
                new BoardOutlineClearanceValidator(config, ComparisonPattern.NotEqual),
                new WidthValidator(config, ComparisonPattern.NotEqual),
                new ComparisonValidator<ComponentClearanceData>(config, nameof(ComponentClearanceData.Horizontal), ComparisonPattern.NotEqual),
                new HoleToHoleClearanceValidator(config, ComparisonPattern.NotEqual),
                new ComparisonValidator<SilkToSilkClearanceData>(config, nameof(SilkToSilkClearanceData.Clearance), ComparisonPattern.NotEqual),
                new SilkToSolderMaskClearanceValidator(config, ComparisonPattern.NotEqual),
                new ComparisonValidator<MinimumSolderMaskSliverData>(config, nameof(MinimumSolderMaskSliverData.Sliver), ComparisonPattern.NotEqual),
                new ComparisonValidator<AcuteAngleData>(config, nameof(AcuteAngleData.MinimumAngle), ComparisonPattern.NotEqual),
                new ComparisonValidator<MinimumAnnularRingData>(config, nameof(MinimumAnnularRingData.Thickness), ComparisonPattern.NotEqual),
                new HoleSizeValidator(config, ComparisonPattern.NotEqual),
                new ComparisonValidator<NetAntennaeData>(config, nameof(NetAntennaeData.Tolerance), ComparisonPattern.NotEqual),
                new PermittedLayersValidator(config, ComparisonPattern.NotEqual),
                new SolderMaskExpansionValidator(config, ComparisonPattern.NotEqual),
                new ComparisonValidator<PasteMaskExpansionData>(config, nameof(PasteMaskExpansionData.Expansion), ComparisonPattern.NotEqual),
                new PowerPlaneConnectStyleValidator(config, ComparisonPattern.NotEqual),
                new PolygonConnectStyleValidator(config, ComparisonPattern.NotEqual),
                new DiffPairsRoutingValidator(config, ComparisonPattern.NotEqual),
            };
        }

        /// <summary>
        /// Custom scope groups keep all their rules, while other groups drop mirror copies so that
        /// those copies take no part in the comparison.
        /// </summary>
        private IEnumerable<IRuleData> GetRulesForValidation(IConstraintData constraint)
        {
            return constraint.ScopeGroup.IsCustom
                ? constraint.Rules
                : constraint.Rules.Where(r => !r.IsMirrorCopy);
        }

        /// <summary>
        /// The default set comes first, followed by the document's constraints in their order. The
        /// sequence is lazy and is rebuilt on each call.
        /// </summary>
        private IEnumerable<IConstraintData> GetConstraintsForValidation()
        {
            yield return Document.DefaultSet;
            foreach (var constraint in Document.Constraints)
            {
                yield return constraint;
            }
        }

        private IEnumerable<IValidationConclusion> ValidateRules(IEnumerable<IRuleData> rules)
        {
            // Holds the rules already processed as currentRule, so each pair is reported once.
            // With A current, B is compared and reported; when B becomes current, A is already in
            // the set and is skipped.
            var validatedRules = new HashSet<IRuleData>();
            var comparisonPatternStr = EnumHelper.GetDisplayValue(ComparisonPattern.NotEqual);
            foreach (var currentRule in rules)
            {
                // Reads the cache filled in Validate and narrows it to rules of the current rule's
                // type. The query is lazy, so Any and the loop below each evaluate it.
                var equatedRules = cachesProvider.GetRulesWithSameScoupes(currentRule, out ScopesPair scopes)
                                                 .Where(r => r.RuleType == currentRule.RuleType);

                if (equatedRules.Any())
                {
                    foreach (var rule in equatedRules)
                    {
                        if (!validatedRules.Contains(rule) && ValidateWithPattern(rule, currentRule).Any())
                        {
                            yield return new SameScopedObjectsConclusion(ConclusionKind,
                                currentRule,
                                rule,
                                $"{rule} is {comparisonPatternStr} {currentRule}",
                                ValidationKind,
                                scopes);
                        }
                    }

                    // A rule joins the set only when it had same-scoped partners of its type.
                    validatedRules.Add(currentRule);
                    scopes = null;
                }
            }
        }

        public override IEnumerable<IValidationConclusion> Validate()
        {
            // The rule arrays are materialised so that the cache fill and the comparison pass work
            // on the same rules.
            var constraintGroups = GetConstraintsForValidation().ToDictionary(c => c, c => GetRulesForValidation(c).ToArray());

            foreach (var group in constraintGroups)
            {
                cachesProvider.FillScopesCache(group.Key, group.Value);
            }

            // The cache fill above happens as soon as Validate is called, while the comparisons
            // run only when the returned sequence is enumerated.
            return ValidateRules(constraintGroups.SelectMany(x => x.Value));  
        }
    }
}
