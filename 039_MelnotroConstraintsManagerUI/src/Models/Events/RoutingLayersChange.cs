/*
 * A RuleChange that also carries a uint Identity next to the property name and value passed to the
 * base.
 */
using Melnotro.ConstraintsManager.Implementation.Rules.RoutingRules;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class RoutingLayersChange : RuleChange
    {
        public RoutingLayersChange(string propertyName, object newValue, uint identity)
            : base(propertyName, newValue)
        {
            Identity = identity;
        }

        public uint Identity { get; }
    }
}
