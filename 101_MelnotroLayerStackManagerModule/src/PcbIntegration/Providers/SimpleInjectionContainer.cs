/*
 * A minimal IDIContainer that maps each Type to a list of registered objects and never constructs
 * anything while resolving. Registrations append, so one type can hold several instances; Resolve
 * returns the first one registered, and ResolveAll returns the whole list. Every overload accepts
 * but ignores names, constructor overrides and includeDefault, and named calls forward to the
 * unnamed ones. Configure passes a SimpleContainerConfiguration over this container to the
 * caller's callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.LayerStackManager.Module.PcbIntegration.Providers
{
    public class SimpleInjectionContainer : IDIContainer, IDisposable
    {
        /// <summary>
        /// Lookups match only the exact registered Type. An instance registered under an interface
        /// resolves through that interface and nothing else.
        /// </summary>
        private readonly Dictionary<Type, List<object>> registeredTypes = new Dictionary<Type, List<object>>();

        /// <summary>
        /// Only the references are dropped; the registered instances are not disposed.
        /// </summary>
        public void Dispose()
        {
            registeredTypes.Clear();
        }

        public object Engine
        {
            get { return this; }
        }

        /// <summary>
        /// Duplicates are kept: registering the same type twice leaves two entries, and resolving
        /// still returns the first.
        /// </summary>
        public void RegisterType(Type type, object instance)
        {
            if (!registeredTypes.ContainsKey(type))
            {
                registeredTypes.Add(type, new List<object>());
            }

            registeredTypes[type].Add(instance);
        }

        public void Configure(Action<IContainerConfiguration> configuration)
        {
            configuration(new SimpleContainerConfiguration(this));
        }

        /// <summary>
        /// The child gets new lists holding the same instance objects, so later registrations in
        /// either container do not show up in the other.
        /// </summary>
        public IDIContainer CreateChildContainer()
        {
            var newContainer = new SimpleInjectionContainer();
            foreach (var type in registeredTypes)
            {
                foreach (var instance in type.Value)
                {
                    newContainer.RegisterType(type.Key, instance);
                }
            }

            return newContainer;
        }

        /// <summary>
        /// Throws for an unregistered type; a registered type whose first entry is null resolves to
        /// null.
        /// </summary>
        public object Resolve(Type type, params CtorParameterOverride[] ctorParams)
        {
            if (registeredTypes.ContainsKey(type))
                return registeredTypes[type].FirstOrDefault();
            else
                throw new Exception("Dependency can't be resolved");
        }

        /// <summary>
        /// Returns null instead of throwing when the type is unknown.
        /// </summary>
        public object TryResolve(Type type, params CtorParameterOverride[] ctorParams)
        {
            return registeredTypes.ContainsKey(type) ? registeredTypes[type].FirstOrDefault() : default(object);
        }

        public object Resolve(Type type, string name, params CtorParameterOverride[] ctorParams)
        {
            return Resolve(type, ctorParams);
        }

        public object TryResolve(Type type, string name, params CtorParameterOverride[] ctorParams)
        {
            return TryResolve(type, ctorParams);
        }

        /// <summary>
        /// Returns the stored list itself rather than a copy, or an empty array for an unknown
        /// type.
        /// </summary>
        public IEnumerable ResolveAll(Type type, params CtorParameterOverride[] ctorParams)
        {
            //Our impelmentation tends to register only known types, rather than match patterns.
            return registeredTypes.ContainsKey(type) ? registeredTypes[type] : new object[0];
        }

        public bool IsRegistered(Type type)
        {
            //Our impelmentation tends to register only known types, rather than match patterns.
            return registeredTypes.ContainsKey(type);
        }

        public bool IsRegistered(Type type, string name)
        {
            //Our impelmentation tends to register only known types, rather than match patterns.
            return registeredTypes.ContainsKey(type);
        }

        /// <summary>
        /// OfType&lt;T&gt; skips entries that are null or not assignable to T, so a registered type
        /// can still resolve to default(T) here.
        /// </summary>
        public T Resolve<T>(params CtorParameterOverride[] ctorParams)
        {
            if (registeredTypes.ContainsKey(typeof(T)))
                return registeredTypes[typeof(T)].OfType<T>().FirstOrDefault();
            else
                throw new Exception("Dependency can't be resolved");
        }

        public T TryResolve<T>(params CtorParameterOverride[] ctorParams)
        {
            if (registeredTypes.ContainsKey(typeof(T)))
                return registeredTypes[typeof(T)].OfType<T>().FirstOrDefault();
            else
                return default(T);
        }

        public T Resolve<T>(string name, params CtorParameterOverride[] ctorParams)
        {
            return Resolve<T>(ctorParams);
        }

        public T TryResolve<T>(string name, params CtorParameterOverride[] ctorParams)
        {
            return TryResolve<T>(ctorParams);
        }

        public IEnumerable<T> ResolveAll<T>(bool includeDefault = false, params CtorParameterOverride[] ctorParams)
        {
            //Our impelmentation tends to register only known types, rather than match patterns.
            return ResolveAll(typeof(T)).OfType<T>();
        }

        public bool IsRegistered<T>()
        {
            //Our impelmentation tends to register only known types, rather than match patterns.
            return registeredTypes.ContainsKey(typeof(T));
        }

        public bool IsRegistered<T>(string name)
        {
            //Our impelmentation tends to register only known types, rather than match patterns.
            return IsRegistered<T>();
        }
    }
}
