/*
 * Stores a single integer routing priority for a rule that may be scoped to the base scope types
 * plus Net. The value is written through Set, and its changed flag reads the ModelStates entry
 * named Priority. The GetPropertiesState overloads create that entry either from the value
 * captured now or from a source rule's live Priority. Copy builds a new rule from a default
 * source, sets the priority field, then calls CopyData.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.State;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class RoutingPriorityData : BaseRuleData
    {
        [OverviewProperty("Priority", 0)]
        [ComparableProperty(nameof(Priority))]
        public int Priority
        {
            get => priority;
            set => Set(ref priority, value);
        }
        /// <summary>
        /// Holds 0 until it is set.
        /// </summary>
        private int priority;
        public bool IsPriorityChanged => ModelStates[nameof(Priority)].IsChanged;

        public override RuleType RuleType => RuleType.RoutingPriority;

        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            // Union keeps Net only once, even when the base scope types already include it.
            ScopeType[] allowedScopes = GetAvailableScopeTypes().Union(new List<ScopeType>(new[] { ScopeType.Net }))
                .ToArray();

            return ScopeTypesValidation(availableScopes, allowedScopes);
        }

        public RoutingPriorityData()
        {
        }

        public RoutingPriorityData(IRuleData source)
            : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The field is set directly, so the copy's value does not pass through Set.
            RoutingPriorityData copy = new RoutingPriorityData(defaultSource)
            {
                priority = this.Priority
            };

            CopyData(copy, skipScope);

            return copy;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // The key must match the one IsPriorityChanged reads from ModelStates.
            return new List<PropertyState>
            {
                new PropertyState(nameof(Priority), new StateObject<int>(priority, () => Priority))
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // A source of another rule type makes this cast throw InvalidCastException.
            RoutingPriorityData typedSource = (RoutingPriorityData)source;

            // The source side is a getter, so later changes to the source rule's Priority are
            // seen.
            return new List<PropertyState>
            {
                new PropertyState(nameof(Priority), new StateObject<int>(() => typedSource.Priority, () => Priority))
            };
        }
    }
}
