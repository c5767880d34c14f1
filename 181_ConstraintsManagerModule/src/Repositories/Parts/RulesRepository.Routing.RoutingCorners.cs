/*
 * Each setter writes the minimum set-back, the maximum set-back or the corner type on the concrete
 * RoutingCornersData. It then passes the rule to SetSourceBoard.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.Routing;

namespace ConstraintsManager.Module.Repositories.Parts
{
    public partial class RulesRepository
    {
        /// <summary>
        /// Nothing here compares MinSetBack with MaxSetBack, so each is stored exactly as given.
        /// </summary>
        public void RoutingCornersSetMinSetBack(IRoutingCornersData ruleData, LengthValue value)
        {
            (ruleData as RoutingCornersData).MinSetBack = value;
            SetSourceBoard(ruleData);
        }

        public void RoutingCornersSetMaxSetBack(IRoutingCornersData ruleData, LengthValue value)
        {
            (ruleData as RoutingCornersData).MaxSetBack = value;
            SetSourceBoard(ruleData);
        }

        public void RoutingCornersSetCornerType(IRoutingCornersData ruleData, RoutingCornerType value)
        {
            (ruleData as RoutingCornersData).CornerType = value;
            SetSourceBoard(ruleData);
        }
    }
}
