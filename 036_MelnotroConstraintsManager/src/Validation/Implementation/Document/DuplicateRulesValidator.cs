/*
 * Reports pairs of same-type rules that share scopes and have matching settings, as Error
 * conclusions. Validate collects the rules of the default set and each document constraint, and
 * fills the caches provider's scope cache for each constraint. It then walks all collected rules.
 * For each rule it fetches same-scoped rules of its type from that cache and runs every pair
 * through the NotEqual validators from CreateValidators. A set of rules already visited keeps a
 * pair from being compared a second time from the other side.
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
    public class DuplicateRulesValidator : PatternableDocumentValidator
    {
        /// <summary>
        /// Validate fills this cache and ValidateRules reads from it, so both must use the same
        /// instance, and the filling must come first.
        /// </summary>
        private readonly CachesProvider cachesProvider;

        public DuplicateRulesValidator(IConstraintDocument document, CachesProvider cachesProvider) : base(document)
        {
            this.cachesProvider = cachesProvider;
        }

        public override ValidationKind ValidationKind => ValidationKind.DuplicateRules;

        /// <summary>
        /// Duplicates are reported at Error severity; this kind also goes into the config shared by
        /// every validator built below.
        /// </summary>
        protected override ConclusionKind ConclusionKind => ConclusionKind.Error;

        protected override IEnumerable<PatternableValidator> CreateValidators()
        {
            // Every validator uses NotEqual, so it yields a conclusion only when its compared
            // setting differs between the two rules. Each generic ComparisonValidator compares
            // only the one property it names.
            ValidationConfig config = new ValidationConfig( ValidationKind, ConclusionKind );
            return new PatternableValidator[]
                   {
                       new ClearanceValidator( config, ComparisonPattern.NotEqual ),
                       new BoardOutlineClearanceValidator( config, ComparisonPattern.NotEqual ),
                       new WidthValidator( config, ComparisonPattern.NotEqual ),
                       new ComparisonValidator< ComponentClearanceData >( config, nameof( ComponentClearanceData.Horizontal ), ComparisonPattern.NotEqual ),
                       new HoleToHoleClearanceValidator( config, ComparisonPattern.NotEqual ),
                       new ComparisonValidator< SilkToSilkClearanceData >( config, nameof( SilkToSilkClearanceData.Clearance ), ComparisonPattern.NotEqual ),
                       new SilkToSolderMaskClearanceValidator( config, ComparisonPattern.NotEqual ),
                       new ComparisonValidator< MinimumSolderMaskSliverData >( config, nameof( MinimumSolderMaskSliverData.Sliver ), ComparisonPattern.NotEqual ),
                       new ComparisonValidator< AcuteAngleData >( config, nameof( AcuteAngleData.MinimumAngle ), ComparisonPattern.NotEqual ),
                       new ComparisonValidator< MinimumAnnularRingData >( config, nameof(MinimumAnnularRingData.Thickness),ComparisonPattern.NotEqual),
                       new HoleSizeValidator(config, ComparisonPattern.NotEqual),
                       new ComparisonValidator< NetAntennaeData >(config,nameof(NetAntennaeData.Tolerance),ComparisonPattern.NotEqual),
                       new PermittedLayersValidator(config, ComparisonPattern.NotEqual),
                       new SolderMaskExpansionValidator(config, ComparisonPattern.NotEqual),
                       new ComparisonValidator< PasteMaskExpansionData >(config,nameof(PasteMaskExpansionData.Expansion), ComparisonPattern.NotEqual),
                       new PowerPlaneConnectStyleValidator(config, ComparisonPattern.NotEqual),
                       new PolygonConnectStyleValidator(config, ComparisonPattern.NotEqual),
                       new DiffPairsRoutingValidator(config, ComparisonPattern.NotEqual)
                   };
        }

        /// <summary>
        /// Rules in a custom scope group are all checked; in any other group, mirror copies are
        /// dropped and take no part in the duplicate search.
        /// </summary>
        private IEnumerable<IRuleData> GetRulesForValidation( IConstraintData constraint )
        {
            if ( constraint.ScopeGroup.IsCustom )
                return constraint.Rules;

            return constraint.Rules.Where( r => !r.IsMirrorCopy );
        }

        private IEnumerable<IConstraintData> GetConstraintsForValidation()
        {
            // The default set is yielded first, ahead of the document's constraints.
            yield return Document.DefaultSet;

            foreach ( var constraint in Document.Constraints )
            {
                yield return constraint;
            }
        }

        private IEnumerable<IValidationConclusion> ValidateRules( IEnumerable<IRuleData> rules )
        {
            // Holds the rules that have already served as currentRule; a rule is added only after
            // its lookup found at least one same-scoped rule.
            var validatedRules = new HashSet< IRuleData >();

            foreach ( var currentRule in rules )
            {
                // Reads the cache filled in Validate and also returns the shared scopes through
                // the out parameter; candidates are then narrowed to the current rule's RuleType.
                var entitiesWithSameScopes = cachesProvider.GetRulesWithSameScoupes( currentRule, out var scopes )
                                                           .Where( r => r.RuleType == currentRule.RuleType );

                if ( entitiesWithSameScopes.Any() )
                {
                    foreach ( var entityWithSameScopes in entitiesWithSameScopes )
                    {
                        // Example: rules A and B share scopes and type. A's pass compares B
                        // against A and may report it; on B's pass, A is already in the set and is
                        // skipped, so the pair is compared once.
                        if( validatedRules.Contains(entityWithSameScopes) ) continue;

                        var conclusions = ValidateWithPattern( entityWithSameScopes,
                                                               currentRule,
                                                               out var result,
                                                               null );
                        // A pair counts as a duplicate only when the NotEqual pattern yields no
                        // conclusions and some validator compared the two. With NotEqual, that
                        // means the settings matched.
                        if ( !conclusions.Any() && result > 0 )
                        {
                            // The rule found by the lookup is named the duplicate of the current
                            // rule, and the shared scopes travel with the conclusion.
                            yield return new SameScopedObjectsConclusion( ConclusionKind,
                                                                          currentRule,
                                                                          entityWithSameScopes,
                                                                          $"Rule {entityWithSameScopes} is a duplicate of Rule {currentRule}",
                                                                          ValidationKind , scopes );
                        }
                    }

                    validatedRules.Add( currentRule );
                    scopes = null;
                }
            }
        }

        public override IEnumerable<IValidationConclusion> Validate()
        {
            // ToArray fixes each constraint's rule list, so the cache fill and the later walk see
            // the same rules. ToDictionary throws if DefaultSet also appears in
            // Document.Constraints.
            var constraintsWithRules = GetConstraintsForValidation()
                                       .ToDictionary( c => c, c => GetRulesForValidation(c).ToArray() );
            
            foreach ( var pair in constraintsWithRules )
            {
                // Validate is not an iterator, so this loop runs when Validate is called, before
                // the caller starts enumerating the lazy ValidateRules result.
                cachesProvider.FillScopesCache(pair.Key, pair.Value);
            }

            // All constraints' rules are flattened into one sequence, so duplicates are found
            // across constraints as well as within one.
            return ValidateRules( constraintsWithRules.SelectMany( x => x.Value ) );
        }
    }
}
