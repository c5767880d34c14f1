/*
 * Loads components depth first: each descriptor first loads the descriptors it depends on,
 * recursively. Only then is it created with the owner, the container and the dependencies it got.
 * The loaded map answers queries, and the created list keeps creation order for disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Infrastructure.Components
{
    /// <summary>
    /// Makes the provider's components, each after its dependencies, as children of the container
    /// the loader lives in (the owner component's). A component whose non-optional dependency is
    /// unknown, disabled, fails or depends back on itself is not loaded; an optional one that is
    /// missing is left out of its dependency list. A SingleInstance descriptor of the owner's own
    /// type is the owner itself. The default set is loaded on first use.
    /// </summary>
    public class ComponentLoader : IComponentLoader, IDisposable
    {
        private readonly IComponentProvider provider;
        private readonly IDIContainer container;
        /// <summary>
        /// Maps each id to its component, including the owner when the owner stands for a
        /// descriptor.
        /// </summary>
        private readonly Dictionary<ComponentId, IComponent> loaded = new Dictionary<ComponentId, IComponent>();
        /// <summary>
        /// Holds only the components made here, so the owner is never disposed by this loader.
        /// </summary>
        private readonly List<IComponent> created = new List<IComponent>();
        private bool initialized;

        public ComponentLoader(IComponentProvider provider, IDIContainer container)
        {
            this.provider = provider ?? throw new ArgumentNullException(nameof(provider));
            this.container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public void RestoreDefaultComponentSet()
        {
            Unload();
            // The flag is set before loading, so a query made while components are being built
            // does not start another load.
            initialized = true;
            var descriptors = provider.Descriptors.ToList();
            var owner = container.TryResolve<IComponent>();
            // failed remembers ids that could not load, so each is tried once per set; loading
            // holds the ids on the current dependency chain.
            var failed = new HashSet<ComponentId>();
            var loading = new HashSet<ComponentId>();
            foreach (var descriptor in descriptors.Where(d => d.Enabled))
                Load(descriptor, descriptors, owner, loading, failed);
        }

        public bool IsComponentLoaded(ComponentId id)
        {
            EnsureLoaded();
            return id != null && loaded.ContainsKey(id);
        }

        public T GetComponent<T>(ComponentId id)
        {
            EnsureLoaded();
            // A null id, an unknown id or a component of another type gives default.
            return id != null && loaded.TryGetValue(id, out var component) && component is T typed ? typed : default;
        }

        public IEnumerable<T> GetAllComponents<T>()
        {
            EnsureLoaded();
            return loaded.Values.OfType<T>().ToList();
        }

        public void Dispose() => Unload();

        private void EnsureLoaded()
        {
            if (!initialized)
                RestoreDefaultComponentSet();
        }

        private IComponent Load(RuntimeComponentDescriptor descriptor, List<RuntimeComponentDescriptor> descriptors,
            IComponent owner, HashSet<ComponentId> loading, HashSet<ComponentId> failed)
        {
            if (loaded.TryGetValue(descriptor.Id, out var existing))
                return existing;
            // An id already on the chain is a cycle. For A needing B and B needing A, loading A
            // then B meets A again and gets null, so B fails and then A does.
            if (failed.Contains(descriptor.Id) || !loading.Add(descriptor.Id))
                return null;
            try
            {
                if (descriptor.ComponentType == ComponentType.SingleInstance && owner != null
                    && descriptor.AttributesType.IsInstanceOfType(owner))
                {
                    loaded[descriptor.Id] = owner;
                    return owner;
                }

                var dependencies = new List<IComponent>();
                foreach (var dependency in descriptor.Dependencies)
                {
                    // Only an enabled descriptor with that id counts; a disabled one is treated as
                    // missing.
                    var target = descriptors.FirstOrDefault(d => d.Id.Equals(dependency.Id) && d.Enabled);
                    var component = target == null ? null : Load(target, descriptors, owner, loading, failed);
                    if (component != null)
                        dependencies.Add(component);
                    else if (!dependency.IsOptional)
                    {
                        failed.Add(descriptor.Id);
                        return null;
                    }
                }

                // The type needs a constructor taking the owner, the container and the dependency
                // list. MissingMethodException marks the id failed when there is none, as do a
                // constructor that throws and a type that is not an IComponent.
                var made = (IComponent)Activator.CreateInstance(descriptor.AttributesType, owner, container, dependencies);
                created.Add(made);
                loaded[descriptor.Id] = made;
                return made;
            }
            catch (Exception e) when (e is MissingMethodException || e is InvalidCastException
                                      || e is System.Reflection.TargetInvocationException)
            {
                failed.Add(descriptor.Id);
                return null;
            }
            finally
            {
                // Runs on every exit, early returns included, so the chain only holds ids still
                // being loaded.
                loading.Remove(descriptor.Id);
            }
        }

        private void Unload()
        {
            // Dependents were made after their dependencies, so they are disposed first.
            for (int i = created.Count - 1; i >= 0; i--)
                created[i].Dispose();
            created.Clear();
            loaded.Clear();
            // Cleared so the next query loads the default set again.
            initialized = false;
        }
    }
}
