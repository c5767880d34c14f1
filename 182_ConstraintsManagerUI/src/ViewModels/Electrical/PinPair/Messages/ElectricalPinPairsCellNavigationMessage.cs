/*
 * Pin-pair grid navigation message carrying sender, scope and rule type; it only gives the base
 * message a distinct type.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.ViewModels.Common.Messages;

namespace ConstraintsManager.UI.ViewModels.Electrical.PinPair.Messages;

internal class ElectricalPinPairsCellNavigationMessage : BaseCellNavigationMessage
{
    public ElectricalPinPairsCellNavigationMessage(object sender, IScopeData scopeData, RuleType ruleType) : base(sender, scopeData, ruleType)
    {
    }
}
