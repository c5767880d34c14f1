using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Contracts.DataModels.Directives;

/// <summary>
/// What a constraints document keeps of the schematic directives it was imported from: the unique
/// ids of the imported directives, and the directive parameters each scope came from, so that an
/// export back to the schematic updates those directives.
/// </summary>
public interface ISchConstraintDirectivesData
{
    ICollection<string> ImportedDirectiveUniqueId { get; }
    IReadOnlyCollection<string> ImportedDirectiveUniqueIds { get; }
    IReadOnlyDictionary<IScopeData, IReadOnlyCollection<string>> ScopeToOriginDirectiveParamsIds { get; }

    void AddDirectiveParamIdToScope(IScopeData scope, string directiveParamUniqueId);
}
