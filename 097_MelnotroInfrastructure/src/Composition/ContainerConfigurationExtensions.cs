/*
 * Generic shortcuts over IContainerConfiguration. Each RegisterType overload passes the two types,
 * the name (null when none is given) and the lifetime on to the non-generic RegisterType. The TTo
 * : TFrom constraint makes a mismatched pair a compile error.
 */
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Composition
{
    /// <summary>
    /// The typed forms of the registrations. A type registered without a lifetime is Transient.
    /// </summary>
    public static class ContainerConfigurationExtensions
    {
        public static IContainerConfiguration RegisterType<TFrom, TTo>(this IContainerConfiguration config,
            params CtorParameterOverride[] ctorParams) where TTo : TFrom =>
            config.RegisterType(typeof(TFrom), typeof(TTo), null, LifetimePolicy.Transient, ctorParams);

        public static IContainerConfiguration RegisterType<TFrom, TTo>(this IContainerConfiguration config,
            LifetimePolicy lifetime, params CtorParameterOverride[] ctorParams) where TTo : TFrom =>
            config.RegisterType(typeof(TFrom), typeof(TTo), null, lifetime, ctorParams);

        public static IContainerConfiguration RegisterType<TFrom, TTo>(this IContainerConfiguration config,
            string name, params CtorParameterOverride[] ctorParams) where TTo : TFrom =>
            config.RegisterType(typeof(TFrom), typeof(TTo), name, LifetimePolicy.Transient, ctorParams);

        public static IContainerConfiguration RegisterType<TFrom, TTo>(this IContainerConfiguration config,
            string name, LifetimePolicy lifetime, params CtorParameterOverride[] ctorParams) where TTo : TFrom =>
            config.RegisterType(typeof(TFrom), typeof(TTo), name, lifetime, ctorParams);

        /// <summary>
        /// The instance is registered under T as written at the call, not under its runtime type,
        /// so RegisterInstance&lt;IFoo&gt;(foo) registers IFoo; without a lifetime it is Singleton.
        /// </summary>
        public static IContainerConfiguration RegisterInstance<T>(this IContainerConfiguration config, T instance,
            LifetimePolicy lifetime = LifetimePolicy.Singleton) =>
            config.RegisterInstance(typeof(T), null, instance, lifetime);
    }

    /// <summary>
    /// Its ResolveAll forwards to the container's own ResolveAll, with false as the first argument
    /// and the same overrides.
    /// </summary>
    public static class DIContainerExtensions
    {
        /// <summary>
        /// The objects of every named registration of T, made with the overrides.
        /// </summary>
        public static IEnumerable<T> ResolveAll<T>(this IDIContainer container, params CtorParameterOverride[] ctorParams) =>
            container.ResolveAll<T>(false, ctorParams);
    }
}
