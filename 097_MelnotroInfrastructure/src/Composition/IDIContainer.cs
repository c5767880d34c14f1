using System;
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Composition
{
    /// <summary>
    /// A dependency-injection container: registrations by type and optional name, objects made
    /// through their constructors, child containers that see their parents' registrations.
    /// Disposing a container disposes the objects it owns.
    /// </summary>
    public interface IDIContainer : IDisposable
    {
        /// <summary>
        /// The container implementation behind this interface.
        /// </summary>
        object Engine { get; }

        void Configure(Action<IContainerConfiguration> configuration);

        IDIContainer CreateChildContainer();

        /// <summary>
        /// Throws when the type can not be resolved; TryResolve returns null instead.
        /// </summary>
        object Resolve(Type type, params CtorParameterOverride[] ctorParams);

        object TryResolve(Type type, params CtorParameterOverride[] ctorParams);

        object Resolve(Type type, string name, params CtorParameterOverride[] ctorParams);

        object TryResolve(Type type, string name, params CtorParameterOverride[] ctorParams);

        /// <summary>
        /// The objects of every named registration of the type.
        /// </summary>
        IEnumerable ResolveAll(Type type, params CtorParameterOverride[] ctorParams);

        bool IsRegistered(Type type);

        bool IsRegistered(Type type, string name);

        T Resolve<T>(params CtorParameterOverride[] ctorParams);

        T TryResolve<T>(params CtorParameterOverride[] ctorParams);

        T Resolve<T>(string name, params CtorParameterOverride[] ctorParams);

        T TryResolve<T>(string name, params CtorParameterOverride[] ctorParams);

        /// <summary>
        /// The objects of every named registration of T, and of the default one too when
        /// includeDefault is true.
        /// </summary>
        IEnumerable<T> ResolveAll<T>(bool includeDefault = false, params CtorParameterOverride[] ctorParams);

        bool IsRegistered<T>();

        bool IsRegistered<T>(string name);
    }
}
