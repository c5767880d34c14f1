/*
 * Models a constraint set of design or manufacturing kind, either a group or a single set, built
 * over an optional IConstraintSetData source. Name and the descriptive fields are copied from the
 * source at construction and raise change notifications through Set. Custom sets report Used as
 * false and ignore writes to it. Expansion applies only to groups, and collapsing hides the child
 * sets. Rules are added and removed inside an editing transaction. The rule data goes to the
 * source, and an undoable weak action keeps the model's rule list in step. Add and remove do these
 * two steps in opposite order.
 */
using System;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Annotations;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Infrastructure.Extensions;
using Melnotro.ConstraintsManager.UI.Models.Events;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Properties;
using ConstraintsType = Melnotro.ConstraintsManager.Abstractions.DataModel.ConstraintsType;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;

namespace Melnotro.ConstraintsManager.UI.Models.Constraint
{
    public sealed class ConstraintSetModel : ConstraintModel<ConstraintSetModel>
    {
        private string description;
        private string introducedBy;
        private DateTime? date;
        private bool? used;
        private bool isHidden;
        private bool isCustom = false;
        private bool isExpanded = true;

        /// <summary>
        /// Kind, type and the default flag are fixed. With a null source, Name, IntroducedBy,
        /// Description and Date stay unset.
        /// </summary>
        public ConstraintSetModel([NotNull] ConstraintSetKind kind, [NotNull] ConstraintSetType type, [CanBeNull] IConstraintSetData source, IEditingService editingService, IValidationService validationService, IViolationService violationService, bool isDefault = false, bool isCustom = false) : base(source, editingService, validationService, violationService)
        {
            Kind = kind;
            Type = type;
            IsDefault = isDefault;

            if (source != null)
            {
                Name = source.ScopeGroup.Name;
                IntroducedBy = source.IntroducedBy;
                Description = source.Description;
                Date = source.Date;
            }
            this.isCustom = isCustom;
        }

        public bool IsDefault { get; }

        public bool IsGroup => Type == ConstraintSetType.Group;

        public ConstraintSetType Type { get; }

        public ConstraintSetKind Kind { get; }

        public ScopeGroupType ScopeType { get; set; }

        public bool IsManufacturingSet => Kind == ConstraintSetKind.Manufacturing;

        public override bool IsCustomModel => isCustom;

        /// <summary>
        /// By operator precedence this reads (group &amp;&amp; default) || custom, and then gives
        /// an empty string. Otherwise design sets show their ScopeType display value, and every
        /// other kind shows the Net scope group display value.
        /// </summary>
        public string RelevantTo => Type == ConstraintSetType.Group && IsDefault || isCustom ? string.Empty : Kind switch
        {
            ConstraintSetKind.Design => ScopeType.GetDisplayValue(),
            _ => ScopeGroupType.Net.GetDisplayValue()
        };

        public string Description
        {
            get => description;
            set => Set(ref description, value);
        }

        public string IntroducedBy
        {
            get => introducedBy;
            set => Set(ref introducedBy, value);
        }

        public DateTime? Date
        {
            get => date;
            set => Set(ref date, value);
        }

        public bool? Used
        {
            get
            {
                // Custom sets never report usage. Otherwise the value is read from the source and
                // is null when the source is not IConstraintSetData.
                if (isCustom) return false;
                return (Source as IConstraintSetData)?.Used;
            }
            set
            {
                if (IsCustomModel) return;
                if (Source is IConstraintSetData setData)
                {
                    if (value.HasValue)
                    {
                        setData.Used = value.Value;
                    }
                    else
                    {
                        // The source holds a plain bool, so a null assignment is stored there as
                        // false. Because the getter reads the source, it then returns false rather
                        // than the null kept in the local field.
                        setData.Used = false;
                    }
                }
                Set(ref used, value);
            }
        }

        /// <summary>
        /// Gets / sets whether the constraint model is expanded in the grids associated with the model.
        /// </summary>
        public bool IsExpanded
        {
            // A non-group set always reports collapsed, whatever the stored field holds.
            get => IsGroup && isExpanded;
            set
            {
                // Writes to a non-group set are dropped without raising any event.
                if (!IsGroup)
                    return;

                // IsExpandedChanged is raised through the callback passed here.
                SetAndRun(ref isExpanded, value, () => OnIsExpandedChanged(value));

                // Collapsing hides the direct child sets. Expanding does not clear IsHidden on
                // children in this setter.
                if (!value)
                    foreach (ConstraintSetModel child in Children.OfType<ConstraintSetModel>())
                        child.IsHidden = true;
            }
        }

        /// <summary>
        /// Gets / sets whether the constraint model is hidden in the grids associated with the model.
        /// </summary>
        public bool IsHidden
        {
            get => isHidden;
            set => Set(ref isHidden, value);
        }

        public event EventHandler<bool> IsExpandedChanged;

        private void OnIsExpandedChanged(bool e)
        {
            IsExpandedChanged?.Invoke(this, e);
        }

        public void AddRuleInTransaction(BaseRule rule)
        {
            // An open transaction is required. Rule data is written to the source first, and then
            // the weak action runs AddRule with RemoveRule registered as its undo.
            EditingService.CheckTransaction();

            AddRulesDataToSource(rule.GetRulesData());

            EditingService.ExecuteWeakAction(this,
                (ConstraintSetModel obj) => AddRule(rule),
                (ConstraintSetModel obj) => RemoveRule(rule));
        }

        public void RemoveRuleInTransaction(BaseRule rule)
        {
            // A rule the model does not contain is ignored, so no transaction is checked in that
            // case.
            if (!ContainsRule(rule))
            {
                return;
            }

            EditingService.CheckTransaction();
            EditingService.ExecuteWeakAction(this,
                (ConstraintSetModel obj) => obj.RemoveRule(rule),
                (ConstraintSetModel obj) => obj.AddRule(rule));

            // Here the weak removal runs first and the rule data leaves the source afterward, the
            // reverse of the add order.
            RemoveRulesDataFromSource(rule.GetRulesData());
        }

        protected override void OnRuleDataAddedToSource(IRuleData addedRuleData, BaseRule rule, bool setAsCurrent, string propertyName = null)
        {
            // The added data is attached only when the rule has no current RuleData, so existing
            // rule data is not replaced.
            if (rule.RuleData == null)
            {
                rule.AddRuleData(addedRuleData, setAsCurrent);
            }
            base.OnRuleDataAddedToSource(addedRuleData, rule, setAsCurrent, propertyName);
        }

        protected override void OnRuleDataRemovedFromSource(IRuleData removedRuleData, BaseRule rule)
        {
            // The removed data is detached from the rule before the base class handles the
            // removal.
            rule.RemoveRule(removedRuleData);
            base.OnRuleDataRemovedFromSource(removedRuleData, rule);
        }
    }
}
