/*
 * Cell-navigation message for the electrical nets grid that passes sender, scope and rule type
 * straight to BaseCellNavigationMessage.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.ViewModels.Common.Messages;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets.Messages;

internal class ElectricalNetsCellNavigationMessage : BaseCellNavigationMessage
{
    public ElectricalNetsCellNavigationMessage(object sender, IScopeData scopeData, RuleType ruleType) : base(sender,
        scopeData, ruleType)
    {
    }
}
