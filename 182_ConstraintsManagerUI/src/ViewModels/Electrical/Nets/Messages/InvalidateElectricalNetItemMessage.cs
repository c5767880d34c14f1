/*
 * Message identifying one scope, and optionally one rule type, whose row is to be invalidated.
 * RuleType is nullable so the message can be sent without a rule type.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets.Messages;

public class InvalidateElectricalNetItemMessage : IMessage
{
    public InvalidateElectricalNetItemMessage(object sender, IScopeData scope, RuleType? ruleType)
    {
        Sender = sender;
        Scope = scope;
        RuleType = ruleType;
    }
    public object Sender { get; }
    public IScopeData Scope { get; }
    
    public RuleType? RuleType { get; }
}
