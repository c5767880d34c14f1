/*
 * Checks the rules of each used, non-default, net-scoped constraint profile against every document
 * rule of the same type. Findings are reported as Outside conclusions. For each profile rule, the
 * rules of its RuleType are looked up in Document.AllRules. Each one goes to ValidateWithPattern
 * with the profile rule as the pattern, together with the validators from CreateValidators and a
 * local factory that writes the message. The result is a deferred query, so nothing is read or
 * compared until the caller enumerates it.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.ValidationResults;
using Melnotro.ConstraintsManager.Validation.Validators;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Document
{
    public class ManufacturingConstraintProfilesValidator : PatternableDocumentValidator
    {
        public ManufacturingConstraintProfilesValidator(IConstraintDocument document) : base(document)
        {
        }
         public override ValidationKind ValidationKind => ValidationKind.ManufacturingConstraintProfiles;

         /// <summary>
         /// Findings are Outside conclusions; this kind is copied into the config that every
         /// validator below receives.
         /// </summary>
         protected override ConclusionKind ConclusionKind => ConclusionKind.Outside;

         protected override IEnumerable< PatternableValidator > CreateValidators()
         {
             // One config, carrying this validator's kind and conclusion kind, is shared by all
             // validators.
             ValidationConfig config = new ValidationConfig( ValidationKind, ConclusionKind );
             // Entries given no pattern use their validator's own default. Most generic
             // comparisons use MoreThan, while NetAntennaeData.Tolerance uses LessThan, and each
             // generic entry compares only the single property it names.
             return new PatternableValidator[]
                    {
                        new ClearanceValidator( config ),
                        new BoardOutlineClearanceValidator( config ),
                        new WidthValidator( config ),
                        new ComparisonValidator< ComponentClearanceData >( config, nameof( ComponentClearanceData.Horizontal ), ComparisonPattern.MoreThan ),
                        new HoleToHoleClearanceValidator( config ),
                        new ComparisonValidator< SilkToSilkClearanceData >( config, nameof( SilkToSilkClearanceData.Clearance ), ComparisonPattern.MoreThan ),
                        new SilkToSolderMaskClearanceValidator( config ),
                        new ComparisonValidator< MinimumSolderMaskSliverData >( config, nameof( MinimumSolderMaskSliverData.Sliver ), ComparisonPattern.MoreThan ),
                        new ComparisonValidator< AcuteAngleData >( config, nameof( AcuteAngleData.MinimumAngle ), ComparisonPattern.MoreThan ),
                        new ComparisonValidator< MinimumAnnularRingData >( config,nameof(MinimumAnnularRingData.Thickness), ComparisonPattern.MoreThan),
                        new HoleSizeValidator(config),
                        new ComparisonValidator< NetAntennaeData >(config, nameof(NetAntennaeData.Tolerance), ComparisonPattern.LessThan),
                        new PermittedLayersValidator(config),
                        new SolderMaskExpansionValidator(config),
                        new ComparisonValidator< PasteMaskExpansionData >(config,nameof(PasteMaskExpansionData.Expansion), ComparisonPattern.MoreThan),
                        new ComparisonValidator< PlaneClearanceData >(config , nameof(PlaneClearanceData.Clearance), ComparisonPattern.MoreThan),
                        new PowerPlaneConnectStyleValidator(config),
                        new PolygonConnectStyleValidator(config),
                        new DiffPairsRoutingValidator(config),
                    };
         }

        private IEnumerable< IValidationConclusion > ValidateWithConstraintSetRule(IRuleData constraintSetRule, ConclusionFactory conclusionFactory)
        {
            // A rule type that does not occur in the document yields no conclusions rather than an
            // error.
            if( !Document.AllRules.TryGetValue( constraintSetRule.RuleType, out var rules ) )
                return Enumerable.Empty< IValidationConclusion >();

            // Each document rule of this type is validated against the profile rule as the
            // pattern, and all their conclusions are concatenated.
            return rules.SelectMany( r => ValidateWithPattern( r, constraintSetRule, conclusionFactory ) );
        }

        private IEnumerable< IValidationConclusion > ValidateWithConstraintSet( IConstraintSetData constraintSet )
        {
            // Conclusion factory handed to ValidateWithPattern. It captures constraintSet for the
            // message and, being an iterator, builds its single conclusion only when the result is
            // enumerated.
            IEnumerable< IValidationConclusion > CreateConclusions( object obj, object pattern, ValidationProperty property, IDifference difference )
            {
                // The display text of the property's comparison pattern fills the slot between the
                // two property names in the message.
                string preposition = EnumHelper.GetDisplayValue( property.ComparisonPattern );
                var conclusion = new PropertyValidationConclusion(ConclusionKind,
                                                                  obj,
                                                                  $"The {property.DisplayName} of the {pattern} in Constraint Profile {constraintSet} is {preposition} the {property.DisplayName} of the {obj}",
                                                                  property.PropertyName,
                                                                  ValidationKind);
                // Each internal difference becomes a nested conclusion that points at its second
                // object and carries that difference's own description.
                foreach ( var diff in difference.InternalDifferences )
                {
                    conclusion.AddInternal(new ValidationConclusion(ConclusionKind, diff.Object2, diff.Description, ValidationKind));
                }
                yield return conclusion;
            }

            // Every rule of the profile is checked, and the conclusions from all of them are
            // flattened into one sequence.
            return constraintSet.Rules.SelectMany( csr => ValidateWithConstraintSetRule( csr, CreateConclusions ) );
        } 

        public override IEnumerable< IValidationConclusion > Validate()
        {
            // Only profiles that are not the default, are scoped to nets and are marked Used are
            // checked; all other constraint sets are skipped.
            return Document.ConstraintSets.Where(cs => !cs.ScopeGroup.IsDefault && cs.ScopeGroup.GroupType == ScopeGroupType.Net && cs.Used)
                           .SelectMany( cs => ValidateWithConstraintSet( cs ) );
        }
    }
}
