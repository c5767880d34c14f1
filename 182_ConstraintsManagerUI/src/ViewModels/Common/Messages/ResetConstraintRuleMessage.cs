/*
 * Immutable message holding a sender, scope, rule type and data domain, all fixed at construction
 * and read only through getters; being internal, it can only be created or read within this
 * assembly.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Messages;

internal class ResetConstraintRuleMessage : IMessage
{
    /// <summary>
    /// Arguments are stored exactly as given with no checks, so a null sender or scope stays null
    /// on the message.
    /// </summary>
    public ResetConstraintRuleMessage(object sender, IScopeData scope, RuleType ruleType, DataDomain dataDomain)
    {
        Sender = sender;
        Scope = scope;
        RuleType = ruleType;
        DataDomain = dataDomain;
    }
    
    public object Sender { get; }
    
    public RuleType RuleType { get; }
    
    public DataDomain DataDomain { get; }
    
    public IScopeData Scope { get; }
}
