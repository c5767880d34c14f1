using Melnotro.GenericComponents.Contracts.Filters;

namespace Melnotro.Edp.ComponentSearch.Interfaces.Generics;

/// <summary>
/// The generic components' templates and their filters by category, as last loaded from the
/// server, and the state of that loading.
/// </summary>
public interface IGenericComponentsCache
{
    bool IsAvailable { get; }

    bool IsLoading { get; }

    Task LoadingTask { get; }

    bool IsError { get; }

    string ErrorMessage { get; }

    IReadOnlyCollection<IGenericComponentTemplateInfo> Templates { get; }

    IReadOnlyDictionary<string, IReadOnlyCollection<IGenericTypedFilter>> Filters { get; }
}
