using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.Repositories.Parts;

namespace ConstraintsManager.Module.SchIntegrations.Repository;

/// <summary>
/// Scopes of a schematic project's document.
/// </summary>
public class SchScopesRepository : BaseScopesRepository
{
    public SchScopesRepository(IAnalyticsService analyticsService) : base(analyticsService)
    {
    }

    /// <summary>
    /// The schematic's classes carry no id of their own (the importer gives their scopes new ids
    /// on each import), so no class has an identity in the source: null.
    /// </summary>
    public override string GetClassScopeIdentityByName(ScopeType scopeType, string className) => null;
}
