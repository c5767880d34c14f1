/*
 * Defines a generic repository that reads and writes one configuration data object, and a section
 * view variant that also exposes repositories for plane options.
 */
namespace MultiBoardAssembly.DocumentPanel.Services;

using System.Collections.Generic;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;

public interface IMultiboardAssemblyRepository<T>
{
    T Read();

    void Write(T dataObject);

}

public interface IMultiboardAssemblySectionViewRepository : IMultiboardAssemblyRepository<SectionViewOptionsDataObject>
{
    IEnumerable<IMultiboardAssemblyRepository<SectionViewPlaneOptionsDataObject>> PlaneRepositories
    {
        get;
    }
}
