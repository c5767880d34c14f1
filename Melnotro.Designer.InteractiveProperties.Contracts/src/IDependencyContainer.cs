using System.Collections.Generic;

namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// The host's dependency container as the plug-ins see it.
    /// </summary>
    public interface IDependencyContainer
    {
        T Resolve<T>();
        IEnumerable<T> ResolveAll<T>();
    }
}
