/*
 * Checks that a rule copied with LogicalRule.Replicate gets its own routing-layer table, so
 * changing the copy's preferred layer leaves the source rule's table as it was.
 */
using Melnotro.WorkspaceManager.DataModel;
using Xunit;

namespace Melnotro.Tests.WorkspaceManagerDataModel
{
    /// <summary>A PCB rule replicated into another document (as a document's rules are copied).</summary>
    public class LogicalRuleTests
    {
        [Fact]
        public void A_replicated_rule_s_preferred_layer_leaves_the_original_s_alone()
        {
            // The rule is created with no owner (null) as a routing-layers rule.
            var rule = new LogicalRule(null, RT_PCB.TRuleKind.eRule_RoutingLayers);
            rule.SetStateFromString_RoutingLayers("TOP LAYER");

            var copy = rule.Replicate(null);
            copy.SetStateFromString_RoutingLayers("BOTTOM LAYER");

            // RoutingLayers is indexed by V6 layer number minus one. The source keeps Top as
            // eRLRouteAuto, and its Bottom stays eRLLayerNotUsed even though the copy chose
            // Bottom.
            Assert.Equal(RT_PCB.TRouteLayer.eRLRouteAuto, rule.RoutingLayers[(int)RT_PCB.TV6_Layer.eTopLayer - 1]);
            Assert.Equal(RT_PCB.TRouteLayer.eRLLayerNotUsed, rule.RoutingLayers[(int)RT_PCB.TV6_Layer.eBottomLayer - 1]);
        }
    }
}
