/*
 * Constraint row for a managed rule whose name, priority and scopes are held locally instead of
 * being written to the document. Name becomes an auto-property seeded from the rule data name,
 * then the scope group name, then empty. Priority is the sum of BasePriority and InternalPriority.
 * The FromScope and ToScope setters throw, and SetFromScope and SetToScope only store the value,
 * skipping the base class's event wiring and scope group writes.
 */
using System;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Models.Advanced
{
    public sealed class ManagedAdvancedConstraintModel : AdvancedConstraintModel
    {
        public ManagedAdvancedConstraintModel(IConstraintData constraint, IEditingService editingService,
            Validation.Interfaces.IValidationService validationService, Violation.IViolationService violationService, BaseRule baseRule)
            : base(constraint, editingService, validationService, violationService, baseRule)
        {
            // Runs after the base constructor has cached the scope-group name, and because the
            // auto-property overrides Name, nothing is written to the document.
            Name = baseRule?.RuleData?.Name ?? constraint?.ScopeGroup?.Name ?? string.Empty;
        }

        public override string Name { get; set; }

        /// <summary>
        /// For example, BasePriority 1000 with InternalPriority 7 gives 1007.
        /// </summary>
        public override uint Priority => BasePriority + InternalPriority;

        private uint internalPriority;

        public uint InternalPriority
        {
            get => internalPriority;
            // nameof(Priority) is passed because Priority is derived from this field.
            set => SetAndNotifyChangedProperties(ref internalPriority, value, nameof(Priority));
        }

        private uint basePriority;

        public uint BasePriority
        {
            get => basePriority;
            set => SetAndNotifyChangedProperties(ref basePriority, value, nameof(Priority));
        }

        public override RuleType? Type => Rule?.GetRuleType();

        private AdvancedScopeExpressionModel fromScope;

        public override AdvancedScopeExpressionModel FromScope
        {
            get => fromScope;
            set => throw new NotImplementedException($"To avoid changing the data object, use {nameof(SetFromScope)} instead of {nameof(FromScope)}.");
        }

        public override void SetFromScope(AdvancedScopeExpressionModel value) => fromScope = value;

        private AdvancedScopeExpressionModel toScope;

        public override AdvancedScopeExpressionModel ToScope
        {
            get => toScope;
            set => throw new NotImplementedException($"To avoid changing the data object, use {nameof(SetToScope)} instead of {nameof(ToScope)}.");
        }

        public override void SetToScope(AdvancedScopeExpressionModel value) => toScope = value;

        public override string GroupName => "Basic Rules";

        public override bool IsManaged => true;
    }
}
