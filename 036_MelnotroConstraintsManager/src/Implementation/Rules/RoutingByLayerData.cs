/*
 * Represents one layer entry inside a layer-routing rule, tied to its owning rule through the base
 * constructor. Only IsEnabled is tracked for changes, while Order, Identity and Name are plain
 * properties. Identity is what the owning rule uses to find the matching entry when a template
 * layer raises a change.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Implementation.State;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class RoutingByLayerData : RuleChildData
    {
        public RoutingByLayerData(BaseRuleData rule)
            : base(rule)
        {
        }

        public RoutingByLayerData(BaseRuleData rule, RuleChildData source)
            : base(rule, source)
        {
        }

        public int Order { get; set; }

        public uint Identity { get; set; }

        private bool isEnabled;
        public bool IsEnabled
        {
            get => isEnabled;
            set => Set(ref isEnabled, value, nameof(IsEnabled));
        }
        /// <summary>
        /// Changes to Order, Identity or Name never make this entry count as changed.
        /// </summary>
        public override bool IsChanged => ModelStates[nameof(IsEnabled)].IsChanged;
        public string Name { get; set; }

        public RoutingByLayerData Copy(BaseRuleData rule)
        {
            // Passes this entry as the state source and sets isEnabled directly, bypassing Set.
            // The new entry belongs to the rule that is passed in, not to this entry's rule.
            return new RoutingByLayerData(rule, this)
            {
                Order = Order,
                Identity = Identity,
                isEnabled = IsEnabled,
                Name = Name
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>
            {
                new PropertyState(nameof(IsEnabled), new StateObject<bool>(isEnabled, () => IsEnabled))
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(RuleChildData source)
        {
            var typedSource = (RoutingByLayerData)source;

            return new List<PropertyState>
            {
                new PropertyState(nameof(IsEnabled), new StateObject<bool>(() => typedSource.IsEnabled, () => IsEnabled))
            };
        }
    }
}
