/*
 * Stores the topology choice of a routing rule as a single enum value written through Set.
 * IsTopologyChanged reads the ModelStates entry named Topology. That entry comes from one of the
 * GetPropertiesState overloads: one freezes the field's current value, and the other reads a
 * source rule's Topology each time. Scopes allowed are the base scope types plus Net, and Copy
 * moves the topology into a new rule before calling CopyData.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.State;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class RoutingTopologyData : BaseRuleData
    {
        [OverviewProperty("Topology", 0)]
        [ComparableProperty(nameof(Topology))]
        public RoutingTopologyType Topology
        {
            get => topology;
            set => Set(ref topology, value);
        }
        /// <summary>
        /// Holds the enum's default value until it is set.
        /// </summary>
        private RoutingTopologyType topology;

        public bool IsTopologyChanged => ModelStates[nameof(Topology)].IsChanged;

        public override RuleType RuleType => RuleType.RoutingTopology;

        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            // Union merges Net into the base scope types without duplicating it.
            ScopeType[] allowedScopes = GetAvailableScopeTypes().Union(new List<ScopeType>(new[] { ScopeType.Net }))
                .ToArray();

            return ScopeTypesValidation(availableScopes, allowedScopes);
        }

        public RoutingTopologyData()
        {
        }

        public RoutingTopologyData(IRuleData source)
            : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // Writing the field directly gives the copy its topology without going through Set.
            RoutingTopologyData copy = new RoutingTopologyData(defaultSource)
            {
                topology = this.Topology
            };

            CopyData(copy, skipScope);

            return copy;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // The state key must match the one IsTopologyChanged reads.
            return new List<PropertyState>
            {
                new PropertyState(nameof(Topology), new StateObject<RoutingTopologyType>(topology, () => Topology))
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // Any source that is not a RoutingTopologyData makes this cast throw
            // InvalidCastException.
            RoutingTopologyData typedSource = (RoutingTopologyData)source;

            // The reference value is read live from the source rule rather than captured at this
            // call.
            return new List<PropertyState>
            {
                new PropertyState(nameof(Topology), new StateObject<RoutingTopologyType>(() => typedSource.Topology, () => Topology))
            };
        }
    }
}
