/*
 * Copies a scope into a new ScopeData, whatever IScopeData implementation the source is.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Module.DataModels.Scopes;

namespace ConstraintsManager.Module.Helpers;

public static class ScopeDataExtensions
{
    /// <summary>
    /// Creates a copy of the provided scope.
    /// </summary>
    public static IScopeData CloneScope(this IScopeData scope)
    {
        // The identity fields go through the constructor, and CopyFrom then runs on the new
        // instance.
        ScopeData newScope = new(scope.ScopeType, scope.Identity, scope.Name, scope.IsClass, scope.IsPredefined, false);
        newScope.CopyFrom(scope);

        return newScope;
    }
}
