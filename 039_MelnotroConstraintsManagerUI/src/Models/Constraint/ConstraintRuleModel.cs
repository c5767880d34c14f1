/*
 * Models one row in a tree of constraint rules. A row is either a leaf that wraps one BaseRule
 * with its supported scope groups, or a group that owns an array of child rows and becomes their
 * Parent. A group's enabled state is derived from its visible children: true when all are enabled,
 * false when all are disabled, and null when they are mixed. Setting it on a group pushes the
 * value down to each child. Every change notifies the parent so its derived state refreshes.
 * Collapsing a group hides its direct children, which drops them from that calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Models.Constraint
{
    public class ConstraintRuleModel : EntityModel
    {
        private bool isExpanded = true;
        /// <summary>
        /// Used only by leaves; a group never reads this field and computes its value from its
        /// children instead.
        /// </summary>
        private bool? isEnabled = false;
        private readonly BaseRule source;

        public ConstraintRuleModel(string name, BaseRule rule, List<ScopeGroupType> ruleSupportedScopeGroups)
        {
            Name = name;
            IsGroup = false;
            SupportedScopeGroups = ruleSupportedScopeGroups;
            this.source = rule;
        }

        /// <summary>
        /// Group constructor: it has no source, so RuleType is null, and its supported scope group
        /// list starts empty.
        /// </summary>
        public ConstraintRuleModel(string name, ConstraintRuleModel[] rules)
        {
            Name = name;
            IsGroup = true;
            ChildrenRules = rules;
            SupportedScopeGroups = new List<ScopeGroupType>();
            foreach (ConstraintRuleModel rule in rules)
            {
                rule.Parent = this;
            }
        }

        public string Name { get; }
        public RuleType? RuleType => source?.RuleData.RuleType;

        public BaseRule Source => source;

        public ConstraintRuleModel Parent { get; set; }

        public bool? IsEnabled
        {
            get
            {
                if (!IsGroup)
                    return isEnabled;

                // Hidden children are skipped. If every child is hidden, All on the empty sequence
                // is true, so the group reports true.
                if (ChildrenRules.Where(x => !x.Hidden).All(x => x.IsEnabled == true))
                    return true;

                if (ChildrenRules.Where(x => !x.Hidden).All(x => x.IsEnabled == false))
                    return false;

                return null;
            }
            set
            {
                if (!IsGroup)
                {
                    isEnabled = value;
                }
                else
                {
                    foreach (ConstraintRuleModel childrenRule in ChildrenRules)
                    {
                        // Recursive: a child that is itself a group forwards the value further
                        // down. Each child also notifies its own parent, so this group is notified
                        // once per child and then once more for itself.
                        childrenRule.IsEnabled = value;
                    }
                }
                // The parent is told before this row so its tri-state value is recomputed from the
                // new child state.
                Parent?.OnPropertyChanged(nameof(IsEnabled));
                OnPropertyChanged(nameof(IsEnabled));
                OnEnabledChanged(value);
            }
        }

        public event EventHandler<bool?> EnabledChanged;

        public bool IsGroup { get; }
        public bool Hidden { get; set; }

        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                // Assigning the same value raises no events and touches no children.
                if (isExpanded != value)
                {
                    isExpanded = value;
                    if (ChildrenRules?.Any() ?? false)
                    {
                        foreach (ConstraintRuleModel childrenRule in ChildrenRules)
                        {
                            // Only direct children are hidden or shown; grandchildren keep their
                            // own Hidden value.
                            childrenRule.Hidden = !isExpanded;
                        }
                    }

                    OnPropertyChanged(nameof(IsExpanded));
                    OnExpandedChanged(isExpanded);
                }
            }
        }

        public ConstraintRuleModel[] ChildrenRules { get; }
        public List<ScopeGroupType> SupportedScopeGroups { get; }

        public bool IsScopeGroupSupported(ScopeGroupType scopeGroupType)
        {
            return SupportedScopeGroups.Contains(scopeGroupType);
        }

        public event EventHandler<bool> ExpandedChanged;

        protected virtual void OnExpandedChanged(bool e)
        {
            ExpandedChanged?.Invoke(this, e);
        }

        protected virtual void OnEnabledChanged(bool? e)
        {
            EnabledChanged?.Invoke(this, e);
        }
    }
}
