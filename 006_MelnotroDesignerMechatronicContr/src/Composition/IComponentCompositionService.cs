/*
 * Service-locator contract. Resolve returns a non-null instance by type or by contract name, while
 * TryResolve's result may be null. ResolveAll returns every match, and RegisterComponent adds an
 * instance or a type.
 */
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.Designer.Mechatronic.Contracts.Composition;

public interface IComponentCompositionService
{
    [return: NotNull]
    T Resolve<T>();

    [return: NotNull]
    T Resolve<T>(string contractName);

    T? TryResolve<T>();

    T? TryResolve<T>(string contractName);

    T[] ResolveAll<T>();

    IComponentScope<T> Create<T>() where T : class;

    void ComposeParts(object component);

    void SatisfyImportsOnce(object component);

    void RegisterComponent<T>([DisallowNull]T instance);

    void RegisterComponent<T>();
}
