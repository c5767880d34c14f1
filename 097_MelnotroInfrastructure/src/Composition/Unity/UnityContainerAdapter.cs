using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Melnotro.Infrastructure.Composition.Unity
{
    /// <summary>
    /// The program's <see cref="IDIContainer"/>. It resolves as a Unity container does: a registered
    /// type is made through its public constructor with the most parameters that can all be filled
    /// (from overrides by name, from the container, or from their defaults); an unregistered concrete
    /// class is made the same way; the container resolves itself as IDIContainer. Named
    /// registrations are what ResolveAll returns. A child container sees its parents'
    /// registrations and may override them.
    /// The Unity library itself is not served here, so the resolution is done in this class.
    /// </summary>
    public class UnityContainerAdapter : IDIContainer
    {
        private readonly UnityContainerAdapter parent;
        private readonly Dictionary<(Type, string), Registration> registrations = new Dictionary<(Type, string), Registration>();
        private readonly Dictionary<Registration, object> perContainerInstances = new Dictionary<Registration, object>();
        private readonly List<IDisposable> owned = new List<IDisposable>();
        private readonly List<UnityContainerAdapter> children = new List<UnityContainerAdapter>();
        private readonly object sync = new object();
        private bool disposed;

        [ThreadStatic] private static HashSet<Type> building;

        public UnityContainerAdapter()
        {
        }

        private UnityContainerAdapter(UnityContainerAdapter parent)
        {
            this.parent = parent;
        }

        public object Engine => this;

        public void Configure(Action<IContainerConfiguration> configuration)
        {
            configuration(new Configuration(this));
        }

        public IDIContainer CreateChildContainer()
        {
            var child = new UnityContainerAdapter(this);
            lock (sync)
                children.Add(child);
            return child;
        }

        public object Resolve(Type type, params CtorParameterOverride[] ctorParams) => Resolve(type, null, ctorParams);

        public object TryResolve(Type type, params CtorParameterOverride[] ctorParams) => TryResolve(type, null, ctorParams);

        public object Resolve(Type type, string name, params CtorParameterOverride[] ctorParams)
        {
            if (!TryResolveCore(type, name, ctorParams, out var instance, out var failure))
                throw new InvalidOperationException($"Can not resolve {type.FullName}{(name == null ? "" : $" named '{name}'")}: {failure}");
            return instance;
        }

        public object TryResolve(Type type, string name, params CtorParameterOverride[] ctorParams) =>
            TryResolveCore(type, name, ctorParams, out var instance, out _) ? instance : null;

        public IEnumerable ResolveAll(Type type, params CtorParameterOverride[] ctorParams) =>
            ResolveAllCore(type, false, ctorParams);

        public bool IsRegistered(Type type) => IsRegistered(type, null);

        public bool IsRegistered(Type type, string name) => Find(type, name, out _) != null;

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
        /// Disposes the child containers, then the objects this container made and owns, last made
        /// first. Instances given to it and External objects are left alone.
        /// </summary>
        public void Dispose()
        {
            List<IDisposable> toDispose;
            List<UnityContainerAdapter> childList;
            lock (sync)
            {
                if (disposed)
                    return;
                disposed = true;
                toDispose = owned.AsEnumerable().Reverse().ToList();
                childList = children.ToList();
                owned.Clear();
                children.Clear();
                registrations.Clear();
                perContainerInstances.Clear();
            }

            foreach (var child in childList)
                child.Dispose();
            foreach (var item in toDispose)
                item.Dispose();
        }

        private List<object> ResolveAllCore(Type type, bool includeDefault, CtorParameterOverride[] ctorParams)
        {
            var names = new List<string>();
            for (var c = this; c != null; c = c.parent)
            {
                lock (c.sync)
                {
                    foreach (var key in c.registrations.Keys)
                    {
                        if (key.Item1 == type && (key.Item2 != null || includeDefault) && !names.Contains(key.Item2))
                            names.Add(key.Item2);
                    }
                }
            }

            return names.Select(n => Resolve(type, n, ctorParams)).ToList();
        }

        private Registration Find(Type type, string name, out UnityContainerAdapter owner)
        {
            for (var c = this; c != null; c = c.parent)
            {
                lock (c.sync)
                {
                    if (c.registrations.TryGetValue((type, name), out var registration))
                    {
                        owner = c;
                        return registration;
                    }
                }
            }

            owner = null;
            return null;
        }

        private bool TryResolveCore(Type type, string name, CtorParameterOverride[] ctorParams, out object instance, out string failure)
        {
            failure = null;
            var registration = Find(type, name, out var owner);
            if (registration == null)
            {
                if (name == null && type == typeof(IDIContainer))
                {
                    instance = this;
                    return true;
                }

                if (name != null || type.IsAbstract || type.IsInterface || type.IsPrimitive || type == typeof(string)
                    || type.ContainsGenericParameters)
                {
                    instance = null;
                    failure = "it is not registered";
                    return false;
                }

                return TryBuild(type, ctorParams, Array.Empty<CtorParameterOverride>(), this, true, out instance, out failure);
            }

            if (registration.HasInstance)
            {
                instance = registration.Instance;
                return true;
            }

            switch (registration.Lifetime)
            {
                case LifetimePolicy.Transient:
                    return TryBuild(registration.TypeTo, ctorParams, registration.CtorParams, this, true, out instance, out failure);

                case LifetimePolicy.Hierarchical:
                case LifetimePolicy.PerContainer:
                    lock (sync)
                    {
                        if (perContainerInstances.TryGetValue(registration, out instance))
                            return true;
                    }

                    if (!TryBuild(registration.TypeTo, ctorParams, registration.CtorParams, this, true, out instance, out failure))
                        return false;
                    lock (sync)
                        perContainerInstances[registration] = instance;
                    return true;

                default:
                    // Singleton, ContainerControlled, External, ExternallyControlled: one object for
                    // the registration, owned (or not, for External) by the registering container.
                    lock (registration)
                    {
                        if (registration.Made)
                        {
                            instance = registration.Instance;
                            return true;
                        }

                        var owns = registration.Lifetime != LifetimePolicy.External && registration.Lifetime != LifetimePolicy.ExternallyControlled;
                        if (!TryBuild(registration.TypeTo, ctorParams, registration.CtorParams, owner, owns, out instance, out failure))
                            return false;
                        registration.Instance = instance;
                        registration.Made = true;
                        return true;
                    }
            }
        }

        private bool TryBuild(Type type, CtorParameterOverride[] overrides, CtorParameterOverride[] registered,
            UnityContainerAdapter owner, bool owns, out object instance, out string failure)
        {
            instance = null;
            building ??= new HashSet<Type>();
            if (!building.Add(type))
            {
                failure = $"{type.FullName} depends on itself";
                return false;
            }

            try
            {
                var all = (overrides ?? Array.Empty<CtorParameterOverride>()).Concat(registered).ToArray();
                failure = $"{type.FullName} has no public constructor whose parameters can all be filled";
                foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
                {
                    if (!TryFill(ctor.GetParameters(), all, out var args, out var parameterFailure))
                    {
                        failure = parameterFailure;
                        continue;
                    }

                    try
                    {
                        instance = ctor.Invoke(args);
                    }
                    catch (TargetInvocationException e) when (e.InnerException != null)
                    {
                        throw e.InnerException;
                    }

                    if (owns && instance is IDisposable disposable && owner != null)
                    {
                        lock (owner.sync)
                            owner.owned.Add(disposable);
                    }

                    failure = null;
                    return true;
                }

                return false;
            }
            finally
            {
                building.Remove(type);
            }
        }

        private bool TryFill(ParameterInfo[] parameters, CtorParameterOverride[] overrides, out object[] args, out string failure)
        {
            args = new object[parameters.Length];
            failure = null;
            for (var i = 0; i < parameters.Length; i++)
            {
                var parameter = parameters[i];
                var match = overrides.FirstOrDefault(o => o.Matches(parameter));
                if (match != null)
                {
                    args[i] = match.Value;
                    continue;
                }

                // Overrides reach only the object asked for, not the objects it depends on.
                if (TryResolveCore(parameter.ParameterType, null, Array.Empty<CtorParameterOverride>(), out var value, out var inner))
                {
                    args[i] = value;
                    continue;
                }

                if (parameter.HasDefaultValue)
                {
                    args[i] = parameter.DefaultValue;
                    continue;
                }

                failure = $"parameter '{parameter.Name}' of {parameter.Member.DeclaringType?.FullName}: {inner}";
                return false;
            }

            return true;
        }

        private void Register(Type typeFrom, string name, Registration registration)
        {
            lock (sync)
            {
                if (disposed)
                    throw new ObjectDisposedException(nameof(UnityContainerAdapter));
                // A new registration under the same type and name replaces the earlier one.
                registrations[(typeFrom, name)] = registration;
            }
        }

        private sealed class Registration
        {
            public Type TypeTo;
            public LifetimePolicy Lifetime;
            public CtorParameterOverride[] CtorParams = Array.Empty<CtorParameterOverride>();
            public bool HasInstance;
            public bool Made;
            public object Instance;
        }

        private sealed class Configuration : IContainerConfiguration
        {
            private readonly UnityContainerAdapter container;

            public Configuration(UnityContainerAdapter container)
            {
                this.container = container;
            }

            public IContainerConfiguration RegisterInstance(Type type, string name, object instance, LifetimePolicy lifetime = LifetimePolicy.Singleton)
            {
                container.Register(type, name, new Registration { Lifetime = lifetime, HasInstance = true, Instance = instance });
                return this;
            }

            public IContainerConfiguration RegisterType(Type typeFrom, Type typeTo, string name, LifetimePolicy lifetime, params CtorParameterOverride[] ctorParams)
            {
                if (!typeFrom.IsAssignableFrom(typeTo))
                    throw new ArgumentException($"{typeTo.FullName} is not a {typeFrom.FullName}.", nameof(typeTo));
                container.Register(typeFrom, name, new Registration
                {
                    TypeTo = typeTo,
                    Lifetime = lifetime,
                    CtorParams = ctorParams ?? Array.Empty<CtorParameterOverride>()
                });
                return this;
            }
        }
    }
}
