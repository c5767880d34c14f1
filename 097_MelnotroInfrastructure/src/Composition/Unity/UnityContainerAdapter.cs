using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Unity.Resolution;

namespace Melnotro.Infrastructure.Composition.Unity
{
    /// <summary>
    /// The program's <see cref="IDIContainer"/> over a Unity container: registrations and resolves
    /// go to Unity, which makes a type through its public constructor with the most parameters it
    /// can fill, and an unregistered concrete class the same way. Overrides given to a resolve are
    /// Unity parameter overrides by name (and type, when given); those given to a registration fill
    /// the named parameters whenever Unity makes that registration. The container resolves itself
    /// as IDIContainer. Named registrations are what ResolveAll returns. A child container sees its
    /// parents' registrations and may override them.
    /// </summary>
    public class UnityContainerAdapter : IDIContainer
    {
        private readonly IUnityContainer container;

        public UnityContainerAdapter()
            : this(new UnityContainer())
        {
        }

        private UnityContainerAdapter(IUnityContainer container)
        {
            this.container = container;
            // Not owned by Unity: disposing the Unity container must not call back into this adapter.
            container.RegisterInstance(typeof(IDIContainer), null, this, new ExternalLifetimeManager());
        }

        public object Engine => container;

        public void Configure(Action<IContainerConfiguration> configuration)
        {
            configuration(new Configuration(container));
        }

        public IDIContainer CreateChildContainer() => new UnityContainerAdapter(container.CreateChildContainer());

        public object Resolve(Type type, params CtorParameterOverride[] ctorParams) => Resolve(type, null, ctorParams);

        public object TryResolve(Type type, params CtorParameterOverride[] ctorParams) => TryResolve(type, null, ctorParams);

        public object Resolve(Type type, string name, params CtorParameterOverride[] ctorParams)
        {
            try
            {
                return container.Resolve(type, name, Overrides(ctorParams));
            }
            catch (ResolutionFailedException e)
            {
                throw new InvalidOperationException($"Can not resolve {type.FullName}{(name == null ? "" : $" named '{name}'")}: {e.Message}", e);
            }
        }

        public object TryResolve(Type type, string name, params CtorParameterOverride[] ctorParams)
        {
            try
            {
                return container.Resolve(type, name, Overrides(ctorParams));
            }
            catch (ResolutionFailedException)
            {
                return null;
            }
        }

        public IEnumerable ResolveAll(Type type, params CtorParameterOverride[] ctorParams) =>
            ResolveAllCore(type, false, ctorParams);

        public bool IsRegistered(Type type) => IsRegistered(type, null);

        public bool IsRegistered(Type type, string name) => container.IsRegistered(type, name);

        public T Resolve<T>(params CtorParameterOverride[] ctorParams) => (T)Resolve(typeof(T), null, ctorParams);

        public T TryResolve<T>(params CtorParameterOverride[] ctorParams) => TryResolve<T>(null, ctorParams);

        public T Resolve<T>(string name, params CtorParameterOverride[] ctorParams) => (T)Resolve(typeof(T), name, ctorParams);

        public T TryResolve<T>(string name, params CtorParameterOverride[] ctorParams) =>
            TryResolve(typeof(T), name, ctorParams) is T value ? value : default;

        public IEnumerable<T> ResolveAll<T>(bool includeDefault = false, params CtorParameterOverride[] ctorParams) =>
            ResolveAllCore(typeof(T), includeDefault, ctorParams).Cast<T>().ToList();

        public bool IsRegistered<T>() => IsRegistered(typeof(T));

        public bool IsRegistered<T>(string name) => IsRegistered(typeof(T), name);

        /// <summary>
        /// Disposes the Unity container: its child containers, then the objects it owns (those of
        /// Singleton, ContainerControlled, Hierarchical and PerContainer registrations, instances
        /// included). Transient objects and External ones are left alone.
        /// </summary>
        public void Dispose()
        {
            container.Dispose();
        }

        private List<object> ResolveAllCore(Type type, bool includeDefault, CtorParameterOverride[] ctorParams)
        {
            var overrides = Overrides(ctorParams);
            var all = new List<object>();
            try
            {
                if (includeDefault && container.IsRegistered(type, null))
                    all.Add(container.Resolve(type, null, overrides));
                // Unity's ResolveAll gives the objects of the named registrations, the parents' included.
                all.AddRange(container.ResolveAll(type, overrides));
            }
            catch (ResolutionFailedException e)
            {
                throw new InvalidOperationException($"Can not resolve every {type.FullName}: {e.Message}", e);
            }

            return all;
        }

        private static ResolverOverride[] Overrides(CtorParameterOverride[] ctorParams) =>
            (ctorParams ?? Array.Empty<CtorParameterOverride>())
                .Select(o => o.ParameterType == null
                    ? new ParameterOverride(o.ParameterName, o.Value)
                    : new ParameterOverride(o.ParameterType, o.ParameterName, o.Value))
                .Cast<ResolverOverride>()
                .ToArray();

        private static LifetimeManager LifetimeManagerFor(LifetimePolicy lifetime)
        {
            switch (lifetime)
            {
                case LifetimePolicy.Singleton:
                case LifetimePolicy.ContainerControlled:
                    return new ContainerControlledLifetimeManager();
                case LifetimePolicy.Hierarchical:
                case LifetimePolicy.PerContainer:
                    return new HierarchicalLifetimeManager();
                case LifetimePolicy.External:
                case LifetimePolicy.ExternallyControlled:
                    return new ExternalLifetimeManager();
                default:
                    return new TransientLifetimeManager();
            }
        }

        /// <summary>
        /// The constructor Unity is to call for a registration with overrides: the one that takes the
        /// most of the overridden parameters, then the one with the most parameters (overrides no
        /// constructor takes are ignored); an overridden parameter gets its value, one with a default
        /// value gets the default when Unity can not resolve it, any other is resolved. A resolve's
        /// own overrides still come first. Null when the type has no public constructor.
        /// </summary>
        private static InjectionConstructor ConstructorFor(Type typeTo, CtorParameterOverride[] ctorParams)
        {
            var ctor = typeTo.GetConstructors()
                .OrderByDescending(c => ctorParams.Count(o => c.GetParameters().Any(o.Matches)))
                .ThenByDescending(c => c.GetParameters().Length)
                .FirstOrDefault();
            if (ctor == null)
                return null;

            var values = ctor.GetParameters().Select(p =>
            {
                var match = ctorParams.FirstOrDefault(o => o.Matches(p));
                if (match != null)
                    return new InjectionParameter(p.ParameterType, match.Value);
                return p.HasDefaultValue ? new DefaultedParameter(p.ParameterType) : (object)new ResolvedParameter(p.ParameterType);
            }).ToArray();
            return new InjectionConstructor(ctor, values);
        }

        /// <summary>
        /// A parameter resolved by the container, falling back to its default value when that fails.
        /// </summary>
        private sealed class DefaultedParameter : ResolvedParameter, IResolverFactory<ParameterInfo>
        {
            public DefaultedParameter(Type parameterType)
                : base(parameterType)
            {
            }

            ResolveDelegate<TContext> IResolverFactory<ParameterInfo>.GetResolver<TContext>(ParameterInfo info) =>
                (ref TContext context) =>
                {
                    try
                    {
                        return context.Resolve(info.ParameterType, null);
                    }
                    catch (Exception)
                    {
                        return info.DefaultValue;
                    }
                };
        }

        /// <summary>
        /// External objects: one for the registration, held for as long as the registration stands
        /// and never disposed by the container (Unity's externally controlled manager would hold it
        /// only weakly, so an object nobody else keeps could be collected).
        /// </summary>
        private sealed class ExternalLifetimeManager : LifetimeManager, IInstanceLifetimeManager, ITypeLifetimeManager, IFactoryLifetimeManager
        {
            private object value = NoValue;

            public override object GetValue(ILifetimeContainer container = null) => value;

            public override void SetValue(object newValue, ILifetimeContainer container = null) => value = newValue;

            public override void RemoveValue(ILifetimeContainer container = null) => value = NoValue;

            protected override LifetimeManager OnCreateLifetimeManager() => new ExternalLifetimeManager();
        }

        private sealed class Configuration : IContainerConfiguration
        {
            private readonly IUnityContainer container;

            public Configuration(IUnityContainer container)
            {
                this.container = container;
            }

            public IContainerConfiguration RegisterInstance(Type type, string name, object instance, LifetimePolicy lifetime = LifetimePolicy.Singleton)
            {
                // An instance has no Transient form: the container did not make it, so it does not own it.
                var manager = LifetimeManagerFor(lifetime) as IInstanceLifetimeManager ?? new ExternalLifetimeManager();
                container.RegisterInstance(type, name, instance, manager);
                return this;
            }

            public IContainerConfiguration RegisterType(Type typeFrom, Type typeTo, string name, LifetimePolicy lifetime, params CtorParameterOverride[] ctorParams)
            {
                if (!typeTo.ContainsGenericParameters && !typeFrom.IsAssignableFrom(typeTo))
                    throw new ArgumentException($"{typeTo.FullName} is not a {typeFrom.FullName}.", nameof(typeTo));
                var ctor = ctorParams == null || ctorParams.Length == 0 ? null : ConstructorFor(typeTo, ctorParams);
                var members = ctor == null ? Array.Empty<InjectionMember>() : new InjectionMember[] { ctor };
                container.RegisterType(typeFrom, typeTo, name, (ITypeLifetimeManager)LifetimeManagerFor(lifetime), members);
                return this;
            }
        }
    }
}
