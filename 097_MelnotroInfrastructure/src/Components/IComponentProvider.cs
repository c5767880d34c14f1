using System.Collections.Generic;

namespace Melnotro.Infrastructure.Components
{
    /// <summary>
    /// The descriptors of the components a loader may load.
    /// </summary>
    public interface IComponentProvider
    {
        IEnumerable<RuntimeComponentDescriptor> Descriptors { get; }
    }
}
