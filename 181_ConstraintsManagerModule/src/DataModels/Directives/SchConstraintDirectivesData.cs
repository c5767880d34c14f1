using ConstraintsManager.Contracts.DataModels.Directives;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.DataModels.Directives;

/// <summary>
/// What the document keeps of the schematic's directives: the unique ids of the imported
/// directives, and for each scope the ids of the directive parameters it came from.
/// </summary>
public class SchConstraintDirectivesData : ISchConstraintDirectivesData
{
    private readonly HashSet<string> importedDirectiveUniqueIds = new();
    private readonly Dictionary<IScopeData, IReadOnlyCollection<string>> scopeToOriginDirectiveParamsIds = new();

    public ICollection<string> ImportedDirectiveUniqueId => importedDirectiveUniqueIds;
    public IReadOnlyCollection<string> ImportedDirectiveUniqueIds => importedDirectiveUniqueIds;
    public IReadOnlyDictionary<IScopeData, IReadOnlyCollection<string>> ScopeToOriginDirectiveParamsIds => scopeToOriginDirectiveParamsIds;

    public void AddDirectiveParamIdToScope(IScopeData scope, string directiveParamUniqueId)
    {
        if (!scopeToOriginDirectiveParamsIds.TryGetValue(scope, out var ids))
        {
            scopeToOriginDirectiveParamsIds.Add(scope, ids = new HashSet<string>());
        }
        ((HashSet<string>)ids).Add(directiveParamUniqueId);
    }

    public void Clear()
    {
        importedDirectiveUniqueIds.Clear();
        scopeToOriginDirectiveParamsIds.Clear();
    }
}
