/*
 * Registrations are keyed by service type plus name, where a null and an empty name both mean the
 * default entry. Each public Resolve starts a fresh per-call dictionary and hands it down the
 * whole recursive build. As a result, PerResolve services are shared within one top-level call but
 * not across calls, while Singleton services are cached in their registration for the container's
 * life. A concrete type that is not registered is built directly. The sync lock guards only the
 * dictionary; creating a singleton locks that registration instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Melnotro.Vcs.Git.InversionOfControl
{
    /// <summary>
    /// Maps service types (optionally named) to implementations or instances and builds them by
    /// their widest constructor whose parameters it can resolve. Registrations chain fluently.
    /// A <c>Func&lt;T&gt;</c> that is not registered resolves to a factory that resolves T.
    /// </summary>
    public class DependencyContainer
    {
        /// <summary>
        /// Exactly one of Implementation and Factory is set; Instance and HasInstance are used only
        /// by the Singleton lifetime.
        /// </summary>
        private sealed class Registration
        {
            public Type Implementation;
            public Func<object> Factory;
            public Lifetime Lifetime;
            public object Instance;
            public bool HasInstance;
        }

        /// <summary>
        /// Add writes by key, so a second registration for the same type and name replaces the
        /// first.
        /// </summary>
        private readonly Dictionary<(Type, string), Registration> registrations = new Dictionary<(Type, string), Registration>();
        private readonly object sync = new object();

        public DependencyContainer Register<TInterface, TImplementation>(Lifetime lifetime = Lifetime.PerDependency, string name = null)
            where TImplementation : TInterface
        {
            return Add(typeof(TInterface), name, new Registration { Implementation = typeof(TImplementation), Lifetime = lifetime });
        }

        /// <summary>
        /// Implementation equals the service here, so Create builds the type directly instead of
        /// resolving it again.
        /// </summary>
        public DependencyContainer Register<TImplementation>(Lifetime lifetime = Lifetime.PerDependency)
        {
            return Register<TImplementation, TImplementation>(lifetime);
        }

        /// <summary>
        /// Registers an object made already: every resolve of T returns this value.
        /// </summary>
        public DependencyContainer RegisterInstanceFactoryMethodFor<T>(T instance, Lifetime lifetime = Lifetime.PerDependency)
        {
            // This always registers under the default name. Since the factory returns the same
            // captured object, every lifetime yields that one instance.
            return Add(typeof(T), null, new Registration { Factory = () => instance, Lifetime = lifetime });
        }

        public T Resolve<T>(string name = null)
        {
            return (T)Resolve(typeof(T), name, new Dictionary<Type, object>());
        }

        private DependencyContainer Add(Type service, string name, Registration registration)
        {
            lock (sync)
            {
                registrations[(service, Key(name))] = registration;
            }
            return this;
        }

        /// <summary>
        /// Folding null into the empty string makes Resolve&lt;T&gt;(null) and Resolve&lt;T&gt;("")
        /// find the same registration.
        /// </summary>
        private static string Key(string name) => string.IsNullOrEmpty(name) ? string.Empty : name;

        private object Resolve(Type type, string name, Dictionary<Type, object> perResolve)
        {
            Registration registration;
            lock (sync)
            {
                registrations.TryGetValue((type, Key(name)), out registration);
            }
            // A named lookup does not fall back to the default registration. Resolving an
            // interface under a name that was never registered throws, even if a default one
            // exists.
            if (registration == null)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Func<>))
                {
                    // The returned Func<T> resolves T under the default name each time it is
                    // invoked, with its own fresh per-call dictionary.
                    return MakeFactory(type.GetGenericArguments()[0]);
                }
                if (type.IsInterface || type.IsAbstract)
                {
                    throw new InvalidOperationException($"No registration for {type.FullName}.");
                }
                // Unregistered concrete types are built anew on every request.
                return Build(type, perResolve);
            }
            switch (registration.Lifetime)
            {
                case Lifetime.Singleton:
                    // Checking HasInstance inside the lock lets only one thread create the
                    // singleton; the others wait and get the same instance.
                    lock (registration)
                    {
                        if (!registration.HasInstance)
                        {
                            registration.Instance = Create(type, registration, perResolve);
                            registration.HasInstance = true;
                        }
                        return registration.Instance;
                    }
                case Lifetime.PerResolve:
                    // The first instance created during this top-level Resolve is stored by type
                    // and reused for every later dependency of that type in the same call.
                    if (!perResolve.TryGetValue(type, out var shared))
                    {
                        shared = Create(type, registration, perResolve);
                        perResolve[type] = shared;
                    }
                    return shared;
                default:
                    return Create(type, registration, perResolve);
            }
        }

        private object Create(Type service, Registration registration, Dictionary<Type, object> perResolve)
        {
            if (registration.Factory != null)
            {
                return registration.Factory();
            }
            // When the implementation differs from the service, it is resolved as a type of its
            // own. An interface mapped to a registered class therefore takes on that class's
            // registration and lifetime.
            return registration.Implementation == service
                ? Build(service, perResolve)
                : Resolve(registration.Implementation, perResolve);
        }

        /// <summary>
        /// An implementation type that is itself registered (a Func mapped to a Func) resolves
        /// through that registration; otherwise it is built.
        /// </summary>
        private object Resolve(Type implementation, Dictionary<Type, object> perResolve)
        {
            bool registered;
            lock (sync)
            {
                registered = registrations.ContainsKey((implementation, string.Empty));
            }
            if (registered || (implementation.IsGenericType && implementation.GetGenericTypeDefinition() == typeof(Func<>)))
            {
                return Resolve(implementation, null, perResolve);
            }
            return Build(implementation, perResolve);
        }

        private Delegate MakeFactory(Type resultType)
        {
            var method = typeof(DependencyContainer).GetMethod(nameof(ResolveAs), BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(resultType);
            return Delegate.CreateDelegate(typeof(Func<>).MakeGenericType(resultType), this, method);
        }

        private T ResolveAs<T>() => Resolve<T>();

        private object Build(Type type, Dictionary<Type, object> perResolve)
        {
            // Public constructors are tried widest first. Constructors with the same parameter
            // count keep the order reflection returns them in.
            var constructors = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                // CanResolve only checks each parameter's type. If a resolve below still throws,
                // the exception propagates and narrower constructors are not tried.
                if (parameters.All(p => CanResolve(p)))
                {
                    // A defaulted parameter gets its default unless its type is registered under
                    // the default name. For example, a constructor (ILogger log = null) with
                    // ILogger unregistered receives null.
                    var arguments = parameters.Select(p => p.HasDefaultValue && !IsKnown(p.ParameterType)
                        ? p.DefaultValue
                        : Resolve(p.ParameterType, null, perResolve)).ToArray();
                    return constructor.Invoke(arguments);
                }
            }
            throw new InvalidOperationException($"No constructor of {type.FullName} can be satisfied.");
        }

        private bool IsKnown(Type type)
        {
            lock (sync)
            {
                return registrations.ContainsKey((type, string.Empty));
            }
        }

        private bool CanResolve(ParameterInfo parameter)
        {
            var type = parameter.ParameterType;
            // Any concrete class other than string counts as resolvable, because Build may
            // construct it. Structs, primitives, interfaces and strings need a default-name
            // registration or a default value; a registration made only under a name does not
            // count.
            return IsKnown(type) || parameter.HasDefaultValue
                || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Func<>))
                || (type.IsClass && !type.IsAbstract && type != typeof(string) && !type.IsPrimitive);
        }
    }
}
