/*
 * Stores the priority number on the concrete RoutingPriorityData as given, with no range check,
 * and then passes the rule to SetSourceBoard.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.Routing;

namespace ConstraintsManager.Module.Repositories.Parts
{
    public partial class RulesRepository
    {
        public void RoutingPrioritySetPriority(IRoutingPriorityData ruleData, int value)
        {
            (ruleData as RoutingPriorityData).RoutingPriority = value;
            SetSourceBoard(ruleData);
        }
    }
}
