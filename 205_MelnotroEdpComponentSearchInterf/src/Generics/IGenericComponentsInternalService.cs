using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.ComponentSearch.Interfaces.Generics;

/// <summary>
/// Loads the generic components' templates and filters of the current server source.
/// </summary>
public interface IGenericComponentsInternalService
{
    void OnSearchSourceUpdated(IServerSearchSource newServerSearchSource);

    Task<IReadOnlyCollection<IGenericComponentTemplateInfo>> GetAllGenericComponentTemplatesAsync();

    void SetIsGenericsInfoLoadingAllowed(Func<bool> isLoadingAllowed);

    Task LoadAsync();
}
