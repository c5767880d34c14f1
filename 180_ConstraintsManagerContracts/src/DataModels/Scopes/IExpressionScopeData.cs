/*
 * Expression-based scope: a Guid identity, an editable name and expression, and user-defined and
 * default flags.
 */
using System;

namespace ConstraintsManager.Contracts.DataModels.Scopes;

public interface IExpressionScopeData
{
    Guid Identity { get; }
    string Name { get; set; }
    bool IsUserDefined { get; }
    string Expression { get; set; }
    bool IsDefault { get; }
}
