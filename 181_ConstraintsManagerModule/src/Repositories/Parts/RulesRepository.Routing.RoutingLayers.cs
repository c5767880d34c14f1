/*
 * Copies routing-layer rules and toggles a single layer's IsEnabled flag, passing the owning rule
 * to SetSourceBoard after a toggle.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using System.Linq;

namespace ConstraintsManager.Module.Repositories.Parts
{
    public partial class RulesRepository
    {
        /// <summary>
        /// The clone starts as a fresh rule from CreateRule and takes IsEnabled only for entries
        /// whose Identity matches. For example, source A on and B off, with a clone holding A, B
        /// and C, gives A on, B off and C as created. Source entries with no match are dropped.
        /// </summary>
        private IRuleData CloneRoutingLayers(IRuleData ruleData)
        {
            RoutingLayersData rule = (RoutingLayersData)ruleData;
            RoutingLayersData clone = (RoutingLayersData)CreateRule(RuleType.RoutingLayers);
            clone.Comment = ruleData.Comment;
            foreach (var item in rule.RoutingLayers)
            {
                foreach (var routingLayerItem in clone.RoutingLayers.OfType<RoutingByLayerData>())
                {
                    if (routingLayerItem.Identity == item.Identity)
                    {
                        routingLayerItem.IsEnabled = item.IsEnabled;
                    }
                }
            }
            clone.SrcBoardName = ruleData.SrcBoardName;
            return clone;
        }

        public void RoutingLayersSetRoutingByLayerItem(IRoutingByLayerData layerData, bool value)
        {
            (layerData as RoutingByLayerData).IsEnabled = value;
            SetSourceBoard(layerData.Rule);
        }
    }
}
