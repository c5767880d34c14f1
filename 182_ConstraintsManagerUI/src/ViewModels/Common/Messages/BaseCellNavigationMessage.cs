/*
 * Immutable message holding a sender, a scope and a rule type, each set once by the constructor
 * and exposed through get-only properties.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Messages;

/// <summary>
/// The class is public and not sealed, so subclasses can add data while keeping these three values.
/// </summary>
public class BaseCellNavigationMessage : IMessage
{
    public BaseCellNavigationMessage(object sender, IScopeData scopeData, RuleType ruleType)
    {
	    Sender = sender;
        ScopeData = scopeData;
        RuleType = ruleType;
    }
    
    public object Sender { get;}
    
    public IScopeData ScopeData { get; }
    
    public RuleType RuleType { get; }
}
