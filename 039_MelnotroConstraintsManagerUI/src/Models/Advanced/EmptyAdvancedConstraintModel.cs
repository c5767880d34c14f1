/*
 * Placeholder constraint row that has an empty name, no scopes, a priority and visual order of
 * 9999, and only a rule type. CompareTo sorts it after every other AdvancedConstraintModel. The
 * parameterless constructor passes null for the source and every service.
 */
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.UI.Models.Advanced
{
    public sealed class EmptyAdvancedConstraintModel : AdvancedConstraintModel
    {
        private const uint MaxValue = 9999;

        private readonly RuleType ruleType;

        public override int VisualOrder { get; set; } = 9999;

        public EmptyAdvancedConstraintModel()
            : base(null, null, null, null)
        {
        }

        public EmptyAdvancedConstraintModel(IConstraintData source, RuleType ruleType, IEditingService editingService,
            Validation.Interfaces.IValidationService validationService, Violation.IViolationService violationService)
            : base(source, editingService, validationService, violationService)
        {
            this.ruleType = ruleType;
        }

        public override string Name => string.Empty;

        /// <summary>
        /// MaxValue is the fixed priority shown for this row.
        /// </summary>
        public override uint Priority => MaxValue;

        public override AdvancedScopeExpressionModel FromScope => null;

        public override AdvancedScopeExpressionModel ToScope => null;

        public override bool IsCustomModel => true;

        public override RuleType? Type => ruleType;

        /// <summary>
        /// Returns 1 against any other AdvancedConstraintModel, so the empty row sorts last; 0
        /// against another empty model; and -1 against null or any other type.
        /// </summary>
        public override int CompareTo(object obj)
        {
            if (obj == null)
                return -1;

            if (obj is EmptyAdvancedConstraintModel)
                return 0;

            if (obj is AdvancedConstraintModel)
                return 1;

            return -1;
        }
    }
}
