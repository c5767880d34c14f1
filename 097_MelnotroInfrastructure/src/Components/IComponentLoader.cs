using System.Collections.Generic;

namespace Melnotro.Infrastructure.Components
{
    /// <summary>
    /// Makes the components of a provider with their dependencies and keeps them.
    /// </summary>
    public interface IComponentLoader
    {
        /// <summary>
        /// Disposes the loaded components and loads every enabled descriptor whose non-optional
        /// dependencies can be loaded.
        /// </summary>
        void RestoreDefaultComponentSet();

        bool IsComponentLoaded(ComponentId id);

        /// <summary>
        /// The loaded component of that id as T, or default when none is.
        /// </summary>
        T GetComponent<T>(ComponentId id);

        IEnumerable<T> GetAllComponents<T>();
    }
}
