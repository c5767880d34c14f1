/*
 * Registrations are keyed by service type alone, with no names. Resolve builds an unregistered
 * concrete type directly. A PerDependency registration without a stored instance is created on
 * every request, while any other lifetime creates once and caches the instance in its
 * registration. The sync lock guards the dictionary, while first creation locks the registration
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.VersionControl.InversionOfControl
{
    /// <summary>
    /// Maps service types to implementations or instances and builds implementations through their
    /// widest constructor whose parameters it can resolve. Registrations chain fluently; a later
    /// registration of a type replaces the earlier one.
    /// </summary>
    public class DependencyContainer
    {
        private sealed class Registration
        {
            public Type Implementation;
            public Func<object> Factory;
            public Lifetime Lifetime;
            public bool HasInstance;
            public object Instance;
        }

        private readonly Dictionary<Type, Registration> registrations = new Dictionary<Type, Registration>();
        private readonly object sync = new object();

        public DependencyContainer Register<TInterface, TImplementation>(Lifetime lifetime = Lifetime.PerDependency)
            where TImplementation : TInterface
        {
            return Add(typeof(TInterface), new Registration { Implementation = typeof(TImplementation), Lifetime = lifetime });
        }

        /// <summary>
        /// Registers an object made already: every resolve of T returns it.
        /// </summary>
        public DependencyContainer RegisterInstanceFactoryMethodFor<T>(T instance, Lifetime lifetime = Lifetime.PerDependency)
        {
            // With PerDependency the factory runs on each request, but it always returns the same
            // captured object.
            return Add(typeof(T), new Registration { Factory = () => instance, Lifetime = lifetime });
        }

        public DependencyContainer RegisterInstance<T>(T instance, Lifetime lifetime = Lifetime.Container)
        {
            // HasInstance is set at once, so Resolve returns this object without creating
            // anything, whatever lifetime is given.
            return Add(typeof(T), new Registration { HasInstance = true, Instance = instance, Lifetime = lifetime });
        }

        public T Resolve<T>()
        {
            return (T)Resolve(typeof(T));
        }

        public object Resolve(Type type)
        {
            Registration registration;
            lock (sync)
            {
                registrations.TryGetValue(type, out registration);
            }
            if (registration == null)
            {
                if (type.IsInterface || type.IsAbstract)
                {
                    throw new InvalidOperationException($"No registration for {type.FullName}.");
                }
                return Build(type);
            }
            // For example, Register<IFoo, Foo>() builds a new Foo on every Resolve<IFoo>(). The
            // same registration with another lifetime builds one Foo and returns it every time
            // after.
            if (registration.Lifetime == Lifetime.PerDependency && !registration.HasInstance)
            {
                return Create(registration);
            }
            // Testing HasInstance inside the lock makes only the first thread create the instance;
            // the others wait and get it.
            lock (registration)
            {
                if (!registration.HasInstance)
                {
                    registration.Instance = Create(registration);
                    registration.HasInstance = true;
                }
                return registration.Instance;
            }
        }

        private DependencyContainer Add(Type service, Registration registration)
        {
            lock (sync)
            {
                registrations[service] = registration;
            }
            return this;
        }

        private object Create(Registration registration)
        {
            // The Factory wins when set. Otherwise the registered implementation type is built,
            // not resolved again through its own registration.
            return registration.Factory != null ? registration.Factory() : Build(registration.Implementation);
        }

        private bool IsRegistered(Type type)
        {
            lock (sync)
            {
                return registrations.ContainsKey(type);
            }
        }

        private object Build(Type type)
        {
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = constructor.GetParameters();
                // Only registered types or defaulted parameters qualify, so a constructor taking
                // an unregistered concrete class is skipped. For example, (Foo foo) with Foo
                // unregistered is never chosen.
                if (parameters.All(p => IsRegistered(p.ParameterType) || p.HasDefaultValue))
                {
                    // A registered type is resolved even where the parameter also has a default;
                    // unregistered ones get their default.
                    return constructor.Invoke(parameters.Select(p => IsRegistered(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue).ToArray());
                }
            }
            throw new InvalidOperationException($"No constructor of {type.FullName} can be satisfied.");
        }
    }
}
