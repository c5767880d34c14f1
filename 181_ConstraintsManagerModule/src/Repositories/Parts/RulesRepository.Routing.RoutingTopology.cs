/*
 * Copies routing-topology rules and changes a rule's topology type. SetSourceBoard runs after a
 * topology change but not after cloning.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.Routing;

namespace ConstraintsManager.Module.Repositories.Parts
{
    public partial class RulesRepository
    {
        private IRuleData CloneRoutingTopology(IRuleData ruleData)
        {
            RoutingTopologyData rule = (RoutingTopologyData)ruleData;
            RoutingTopologyData clone = (RoutingTopologyData)CreateRule(RuleType.RoutingTopology);
            clone.Comment = ruleData.Comment;
            clone.Topology = rule.Topology;
            // CopyFrom fills the clone's own TopologyData object instead of assigning the source's
            // reference, so the two rules keep distinct instances.
            clone.TopologyData.CopyFrom(rule.TopologyData);
            clone.SrcBoardName = ruleData.SrcBoardName;
            return clone;
        }

        public void RoutingTopologySetTopology(IRoutingTopologyData ruleData, RoutingTopologyType value)
        {
            ((RoutingTopologyData)ruleData).Topology = value;
            SetSourceBoard(ruleData);
        }
    }
}
