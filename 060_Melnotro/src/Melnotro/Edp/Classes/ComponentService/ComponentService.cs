/*
 * Routes component-detail requests to a handler chosen by the runtime type of the specification,
 * and lists the local component libraries that can be used. A static map, filled once in the type
 * initializer, pairs each specification type with a handler type. GetSpecification looks up the
 * exact type and creates a fresh handler, and both detail methods forward the specification to it.
 * GetLocalLibraries reads entries from a global reader and wraps each qualifying one in a
 * ComponentLibrary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Interfaces.ComponentService;
using Melnotro.Edp.Interfaces.ComponentService.Data;
using IntegratedLibrary;
using RT_IntegratedLibrary;

namespace Melnotro.Edp.Classes.ComponentService;

public class ComponentService : IComponentService
{
    /// <summary>
    /// Keyed by the exact specification type, so a subclass of a listed type has no entry and ends
    /// in the NotImplementedException in GetSpecification.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, Type> ImplementationComponentServices;

    static ComponentService()
    {
        ImplementationComponentServices = new ConcurrentDictionary<Type, Type>();
        ImplementationComponentServices.TryAdd(typeof(SpecificationComponentData), typeof(ComponentServiceByComponetData));
        ImplementationComponentServices.TryAdd(typeof(SpecificationLibraryId), typeof(ComponentServiceByLibraryId));
        ImplementationComponentServices.TryAdd(typeof(SpecificationVaultComponent), typeof(ComponentServiceByCachedVault));
    }

    public static IEnumerable<IComponentLibrary> GetLocalLibraries()
    {
        ILibraryDataReader? libraryDataReader = GlobalVars.LibraryDataReader;
        if (libraryDataReader is null)
        {
            return Enumerable.Empty<IComponentLibrary>();
        }

        // ToList snapshots the reader's entries at call time, while the filter (including
        // File.Exists) and the wrapping run lazily each time the result is enumerated.
        return Extensions.GetEnumerable<ILibraryData>(libraryDataReader.Count(), libraryDataReader.Get)
            .ToList()
            .Where(l => l.Activated() && GlobalVars.SupportedLocalLibTypes.Contains(l.Kind()) && File.Exists(l.FilePath()))
            .SelectMany(CreateComponentLibrary);
    }

    public ComponentDetails GetComponentDetail(SpecificationComponent specification)
    {
        if (specification is null)
        {
            throw new ArgumentNullException(nameof(specification));
        }

        return GetSpecification(specification).GetComponentDetail(specification);
    }

    public Task<ComponentDetails> GetComponentDetailAsync(SpecificationComponent specification)
    {
        return GetSpecification(specification).GetComponentDetailAsync(specification);
    }

    private static IEnumerable<IComponentLibrary> CreateComponentLibrary(ILibraryData libraryData)
    {
        yield return new ComponentLibrary(libraryData.GUID(), libraryData.Name(), libraryData);
    }

    private ISpecification GetSpecification(SpecificationComponent specification)
    {
        // A new handler is created on every call, so no instance state carries between requests;
        // the handler type needs a public parameterless constructor for Activator.CreateInstance.
        if (ImplementationComponentServices.TryGetValue(specification.GetType(), out Type? implementation) &&
            typeof(ISpecification).IsAssignableFrom(implementation))
        {
            return (ISpecification)Activator.CreateInstance(implementation)!;
        }

        throw new NotImplementedException(
            $"Not found implementation by specification {specification.GetType()}");
    }
}
