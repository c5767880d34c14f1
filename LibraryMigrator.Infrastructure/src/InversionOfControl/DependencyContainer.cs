/*
 * Resolve first answers requests for the container itself and for Func<T>, then looks up the
 * registration dictionary. An unregistered concrete type is built directly, while an unregistered
 * interface or abstract type fails. PerDependency registrations are created on every resolve, and
 * any other lifetime is created once per registration and cached on it. Build chooses constructors
 * by reflection and resolves each registered argument recursively. One lock guards the dictionary
 * and the disposal list, and each registration's own lock serialises its one-time creation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LibraryMigrator.Infrastructure.InversionOfControl
{
    /// <summary>
    /// Maps service types to implementations or instances and builds implementations through their
    /// widest constructor whose parameters it can resolve or that a resolve names (the container
    /// itself and factories of registered types included). Registrations chain;
    /// a later registration of a type replaces the earlier one. Disposing the container disposes the
    /// singletons it made.
    /// </summary>
    public class DependencyContainer : IDisposable
    {
        /// <summary>
        /// Holds either an implementation type to build or a factory to call, never both as set by
        /// the Register methods.
        /// </summary>
        private sealed class Registration
        {
            public Type Implementation;
            public Func<object> Factory;
            public Lifetime Lifetime;
            /// <summary>
            /// Needed apart from Instance because a factory may legitimately return null, and that
            /// null must still count as created.
            /// </summary>
            public bool HasInstance;
            public object Instance;
        }

        private readonly Dictionary<Type, Registration> registrations = new Dictionary<Type, Registration>();
        /// <summary>
        /// Lists only singletons the container built itself, in creation order.
        /// </summary>
        private readonly List<IDisposable> made = new List<IDisposable>();
        private readonly object sync = new object();

        /// <summary>
        /// Returns the container so that registrations can be chained.
        /// </summary>
        public DependencyContainer Register<TInterface, TImplementation>(Lifetime lifetime = Lifetime.PerDependency)
            where TImplementation : TInterface
        {
            return Add(typeof(TInterface), new Registration { Implementation = typeof(TImplementation), Lifetime = lifetime });
        }

        public DependencyContainer Register<TImplementation>(Lifetime lifetime = Lifetime.PerDependency)
        {
            return Add(typeof(TImplementation), new Registration { Implementation = typeof(TImplementation), Lifetime = lifetime });
        }

        /// <summary>
        /// Registers an object made already: every resolve of T returns it.
        /// </summary>
        public DependencyContainer RegisterInstanceFactoryMethodFor<T>(T instance, Lifetime lifetime = Lifetime.PerDependency)
        {
            // The instance is captured in the factory. Because the factory exists, Resolve never
            // adds the instance to the disposal list, so the container never disposes it.
            return Add(typeof(T), new Registration { Factory = () => instance, Lifetime = lifetime });
        }

        public T Resolve<T>(params NameValueParameter[] parameters)
        {
            return (T)Resolve(typeof(T), parameters);
        }

        public object Resolve(Type type, params NameValueParameter[] parameters)
        {
            // The container resolves to itself without a registration, so a constructor can take
            // it as a parameter.
            if (type == typeof(DependencyContainer))
            {
                return this;
            }
            if (IsFactory(type))
            {
                // Func<T> is answered with a delegate that resolves T at each call, not with T
                // itself.
                return MakeFactory(type.GetGenericArguments()[0]);
            }

            Registration registration;
            lock (sync)
            {
                registrations.TryGetValue(type, out registration);
            }
            if (registration == null)
            {
                // Only a concrete type can be built without a registration.
                if (type.IsInterface || type.IsAbstract)
                {
                    throw new InvalidOperationException($"No registration for {type.FullName}.");
                }
                // Named parameters reach only this top-level build; arguments resolved inside
                // Build get none.
                return Build(type, parameters);
            }
            if (registration.Lifetime == Lifetime.PerDependency)
            {
                return Create(registration, parameters);
            }
            // Locking the registration, not the container, lets different singletons be created at
            // the same time while one registration is created only once.
            lock (registration)
            {
                if (!registration.HasInstance)
                {
                    registration.Instance = Create(registration, parameters);
                    registration.HasInstance = true;
                    // Factory-made instances are skipped, so the container disposes only what it
                    // constructed itself.
                    if (registration.Factory == null && registration.Instance is IDisposable disposable)
                    {
                        lock (sync) { made.Add(disposable); }
                    }
                }
                return registration.Instance;
            }
        }

        public void Dispose()
        {
            List<IDisposable> toDispose;
            lock (sync)
            {
                toDispose = made.ToList();
                made.Clear();
                // Clearing the registrations means that after disposal an interface resolve
                // throws, while a concrete type is still built anew.
                registrations.Clear();
            }
            // Disposal runs in reverse creation order, so a singleton built from another singleton
            // is disposed before the one it depends on.
            toDispose.Reverse();
            toDispose.ForEach(d => d.Dispose());
        }

        private DependencyContainer Add(Type service, Registration registration)
        {
            lock (sync)
            {
                // The indexer overwrites, so the last registration for a type wins; a singleton
                // cached on the replaced registration is no longer returned.
                registrations[service] = registration;
            }
            return this;
        }

        private object Create(Registration registration, NameValueParameter[] parameters)
        {
            // The factory is preferred when present; otherwise the implementation type is built
            // with the given named parameters.
            return registration.Factory != null ? registration.Factory() : Build(registration.Implementation, parameters);
        }

        /// <summary>
        /// What a constructor's parameter can be given: a registered type, the container itself, or
        /// a factory (Func&lt;T&gt;) of a registered type that resolves it at each call.
        /// </summary>
        private bool IsRegistered(Type type)
        {
            if (type == typeof(DependencyContainer))
            {
                return true;
            }
            if (IsFactory(type))
            {
                return IsRegistered(type.GetGenericArguments()[0]);
            }
            lock (sync)
            {
                return registrations.ContainsKey(type);
            }
        }

        /// <summary>
        /// Matches only the closed single-argument Func&lt;T&gt;, never Func&lt;T1, TResult&gt; or
        /// other delegates.
        /// </summary>
        private static bool IsFactory(Type type) => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Func<>);

        private object MakeFactory(Type resultType)
        {
            // Reflection is needed because the result type is known only at run time, so ResolveOf
            // must be made generic for it before it can be invoked.
            var resolve = typeof(DependencyContainer).GetMethod(nameof(ResolveOf), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).MakeGenericMethod(resultType);
            return resolve.Invoke(this, null);
        }

        private Func<T> ResolveOf<T>() => () => Resolve<T>();

        private object Build(Type type, NameValueParameter[] named)
        {
            // A null array is treated as no named parameters.
            named = named ?? new NameValueParameter[0];
            // Tries the constructor with most parameters first. Constructors with equal counts
            // keep the order reflection returns them in, because the sort is stable.
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = constructor.GetParameters();
                // A parameter counts as satisfiable when it is named, registered (the container
                // itself and Func of a registered type included) or optional. An unregistered
                // concrete parameter type does not count here, even though Resolve could build it.
                if (parameters.All(p => named.Any(n => n.Name == p.Name) || IsRegistered(p.ParameterType) || p.HasDefaultValue))
                {
                    // Each argument comes from the matching named parameter, then from a recursive
                    // resolve, and last from the default value. For example, with A registered, a
                    // constructor (A a, int x = 5) receives the resolved A and 5.
                    return constructor.Invoke(parameters.Select(p =>
                        named.FirstOrDefault(n => n.Name == p.Name) is NameValueParameter n ? n.Value
                        : IsRegistered(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue).ToArray());
                }
            }
            // Reached only when no public constructor qualifies, including when the type has no
            // public constructor at all.
            throw new InvalidOperationException($"No constructor of {type.FullName} can be satisfied.");
        }
    }
}
