/*
 * Navigation message for the differential-pair grid. It passes a sender, a scope and a rule type
 * to BaseCellNavigationMessage and adds no members of its own.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.ViewModels.Common.Interfaces;
using ConstraintsManager.UI.ViewModels.Common.Messages;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair.Messages
{
    internal class ElectricalDiffPairsCellNavigationMessage : BaseCellNavigationMessage
    {
        public ElectricalDiffPairsCellNavigationMessage(object sender, IScopeData scopeData, RuleType ruleType)
            : base(sender, scopeData, ruleType)
        {
        }
    }
}
