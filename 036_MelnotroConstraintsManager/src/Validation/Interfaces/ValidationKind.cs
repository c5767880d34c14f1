using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Validation.Interfaces
{
    /// <summary>
    /// Undefined is value 0, has no display name, and is the default value.
    /// </summary>
    public enum ValidationKind
    {
        Undefined,
        [Display(Name = "Rule value checking against Manufacturing Constraint Profiles")]
        ManufacturingConstraintProfiles,
        [Display(Name = "Same object/scopes with different values")]
        SameObjectWithDifferentValues,
        [Display(Name ="Overlapping class members with different values")]
        OverlappingClassMembers,
        [Display(Name = "Scope expression syntax")]
        ScopeExpressionSyntax,
        [Display(Name = "Duplicate rules")]
        DuplicateRules,
        /// <summary>
        /// Dead rules are rules whose scope expression result is empty.
        /// </summary>
        [Display(Name = "Dead (zero expression result) rules")]
        DeadRules,
        [Display(Name = "Rule value errors")]
        RuleValueErrors,
        [Display(Name = "Rule value warnings")]
        RuleValueWarnings,

        /// <summary>
        /// The scope expression syntax kind under the name the validation brief uses.
        /// </summary>
        Syntax = ScopeExpressionSyntax,

        // The kinds that the views of part 039 name and no kind above stands for.
        RulesOnly = RuleValueWarnings + 1,
        ScopePartsRuleObjectDiffPairsPatternNotMatched,
        Structure,
        TrackWidth,
        ViaDiameter,
        ViaHoleSize,

        // Another version's names that 038 reads: aliases of the kinds they name.
        DeadRule = DeadRules,
        OverlappingClassMember = OverlappingClassMembers
    }
}
