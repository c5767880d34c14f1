/*
 * Holds a named scope expression. Identity and both flags are fixed once it is built, while Name
 * and Expression can be edited later. ToString returns the name, so a list bound to these objects
 * shows each name. Two scopes built without a Guid never share an Identity, even with the same
 * text.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.DataModels.Scopes;

/// <summary>
/// A named scope expression; the overload without a Guid makes a new identity.
/// </summary>
public class ExpressionScopeData : IExpressionScopeData
{
    public ExpressionScopeData(Guid identity, string name, string expression, bool isUserDefined, bool isDefault)
    {
        Identity = identity;
        Name = name;
        Expression = expression;
        IsUserDefined = isUserDefined;
        IsDefault = isDefault;
    }

    public ExpressionScopeData(string name, string expression, bool isUserDefined, bool isDefault)
        : this(Guid.NewGuid(), name, expression, isUserDefined, isDefault)
    {
    }

    public Guid Identity { get; }
    public string Name { get; set; }
    public bool IsUserDefined { get; }
    public string Expression { get; set; }
    public bool IsDefault { get; }

    public override string ToString() => Name;
}
